// Stands in for UnityEngine's coroutine and yield types: Coroutine, YieldInstruction, WaitFor*, WaitUntil/WaitWhile, CustomYieldInstruction, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;   // the current yield value
		internal float resumeAt;      // for the timed waits
		internal int resumeFrame;     // frame number from which a plain yield may go on
		internal bool done;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float waitUntil = -1f;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (waitUntil < 0f) waitUntil = Time.realtimeSinceStartup + waitTime;
				if (Time.realtimeSinceStartup < waitUntil - 1e-5f) return true;
				waitUntil = -1f;
				return false;
			}
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal float progressValue;
		internal bool activation = true;
		public bool isDone { get { Poll(); return done; } }
		internal virtual void Poll() { }
		public float progress { get { Poll(); return progressValue; } }
		public bool allowSceneActivation { get { return activation; } set { activation = value; } }
		/// <summary>
		/// This is a plain event, so a handler added after Complete is never called; Unity calls a
		/// handler registered after completion at once.
		/// </summary>
		public event Action<AsyncOperation> completed;

		internal void Complete()
		{
			done = true;
			progressValue = 1f;
			if (completed != null) completed(this);
		}
	}
}
