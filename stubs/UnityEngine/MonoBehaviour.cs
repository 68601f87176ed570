// Stands in for UnityEngine.MonoBehaviour: coroutines (StartCoroutine/StopCoroutine) and Invoke by name.
using System;
using System.Collections;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableCalled;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Runtime.FindMethod(GetType(), methodName, value == null ? -1 : 1);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { value };
			IEnumerator routine;
			try { routine = (IEnumerator)m.Invoke(this, args); }
			catch (TargetInvocationException e) { Runtime.PrintException(e.InnerException); return null; }
			return Runtime.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine) { Runtime.StopCoroutines(this, c => c.root == routine); }
		public void StopCoroutine(Coroutine routine) { Runtime.StopCoroutines(this, c => c == routine); }
		public void StopCoroutine(string methodName) { Runtime.StopCoroutines(this, c => c.methodName == methodName); }
		public void StopAllCoroutines() { Runtime.StopCoroutines(this, c => true); }

		public void Invoke(string methodName, float time) { Runtime.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Runtime.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Runtime.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Runtime.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking() { return Runtime.invokes.Exists(i => i.owner == this); }
		public bool IsInvoking(string methodName) { return Runtime.invokes.Exists(i => i.owner == this && i.method == methodName); }
	}
}
