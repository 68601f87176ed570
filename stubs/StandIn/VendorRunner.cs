// Stands in for the vendor SDKs' own update loops: a hidden object that runs their callbacks on later frames and ticks their tweens.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
	/// <summary>
	/// One hidden DontDestroyOnLoad object, made when first needed. Actions queued with Later run on a
	/// frame after the one they were queued in; tick functions run every frame until they return false.
	/// When the object is destroyed (Player.Reset), everything still queued is dropped.
	/// </summary>
	internal class VendorRunner : MonoBehaviour
	{
		static VendorRunner runner;
		static readonly List<KeyValuePair<int, Action>> later = new List<KeyValuePair<int, Action>>();
		static readonly List<Func<bool>> ticks = new List<Func<bool>>();

		static void Ensure()
		{
			if (runner != null) return;
			later.Clear();
			ticks.Clear();
			GameObject go = new GameObject("[VendorRunner]");
			go.hideFlags = HideFlags.HideAndDontSave;
			DontDestroyOnLoad(go);
			runner = go.AddComponent<VendorRunner>();
		}

		/// <summary>Runs the action on a later frame than this one.</summary>
		internal static void Later(Action action)
		{
			Ensure();
			later.Add(new KeyValuePair<int, Action>(Time.frameCount, action));
		}

		/// <summary>Calls tick once a frame, from the next frame on, until it returns false.</summary>
		internal static void Tick(Func<bool> tick)
		{
			Ensure();
			ticks.Add(tick);
		}

		void Update()
		{
			int frame = Time.frameCount;
			List<Action> due = new List<Action>();
			for (int i = 0; i < later.Count; i++)
			{
				if (later[i].Key < frame)
				{
					due.Add(later[i].Value);
					later.RemoveAt(i);
					i--;
				}
			}
			foreach (Action a in due)
			{
				try { a(); }
				catch (Exception e) { Console.WriteLine("EXCEPTION: " + e.GetType().FullName + ": " + e.Message); Console.WriteLine(e.StackTrace); }
			}
			foreach (Func<bool> t in ticks.ToArray())
			{
				bool keep;
				try { keep = t(); }
				catch (Exception e) { keep = false; Console.WriteLine("EXCEPTION: " + e.GetType().FullName + ": " + e.Message); Console.WriteLine(e.StackTrace); }
				if (!keep) ticks.Remove(t);
			}
		}

		void OnDestroy()
		{
			if (runner != this) return;
			runner = null;
			later.Clear();
			ticks.Clear();
		}
	}
}
