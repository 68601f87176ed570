// Stands in for UnityEngine.Events: UnityAction delegates and UnityEvent with run-time listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase
	{
		internal List<Delegate> listeners = new List<Delegate>();

		/// <summary>
		/// The copy keeps run-time listeners, which Unity's Instantiate does not carry over, as it
		/// copies only persistent listeners.
		/// </summary>
		internal UnityEventBase CloneEvent()
		{
			UnityEventBase copy = (UnityEventBase)MemberwiseClone();
			copy.listeners = new List<Delegate>(listeners);
			return copy;
		}

		public void RemoveAllListeners() { listeners.Clear(); }
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void Invoke() { foreach (Delegate d in listeners.ToArray()) ((UnityAction)d)(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
		public void Invoke(T0 arg0) { foreach (Delegate d in listeners.ToArray()) ((UnityAction<T0>)d)(arg0); }
	}
}
