// Stands in for UnityEngine.Animator and RuntimeAnimatorController: remembers the last state played and the triggers and bools set.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		private string m_State;
		private readonly HashSet<string> m_Triggers = new HashSet<string>();
		private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public void Play(string stateName)
		{
			m_State = stateName;
		}

		public void SetTrigger(string name)
		{
			m_Triggers.Add(name);
		}

		public void SetBool(string name, bool value)
		{
			m_Bools[name] = value;
		}

		// Returns the Animator to its default state: no state played, no trigger pending.
		public void Rebind()
		{
			m_State = null;
			m_Triggers.Clear();
			m_Bools.Clear();
		}
	}
}
