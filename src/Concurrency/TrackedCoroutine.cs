using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace LanleVan.Framework.Concurrency{
	/// <summary>
	/// Wraps one running coroutine so it can be listed; routine-based entries carry the caller's
	/// name, string-based entries carry the function name and a shared reference count.
	/// </summary>
	public class TrackedCoroutine
	{
		public int refCount;
		public string callerName;
		public MonoBehaviour caller;
		public IEnumerator routine;
		public string functionName;

		public TrackedCoroutine(MonoBehaviour caller, IEnumerator routine)
		{
			this.caller = caller;
			this.routine = routine;
			this.callerName = caller.name;
		}
		public TrackedCoroutine(MonoBehaviour caller, string name)
		{
			this.caller = caller;
			this.functionName = name;
		}
		public static List<TrackedCoroutine> routines = new List<TrackedCoroutine>();

		/// <summary>
		/// Per caller, one entry per running coroutine name; repeated starts of the same name reuse that
		/// entry and raise its refCount.
		/// </summary>
		public static Dictionary<MonoBehaviour, Dictionary<string, TrackedCoroutine>> stringCalls = new Dictionary<MonoBehaviour, Dictionary<string, TrackedCoroutine>>();

		public static void StopAllTrackedCoroutines(MonoBehaviour caller)
		{
			// Drops every entry of this caller from the list before stopping, since the stopped
			// wrappers never reach their own removal.
			stringCalls.Remove(caller);
			routines.RemoveAll(tc => tc.caller == caller);
			
			caller.StopAllCoroutines();
		}
		public static void StopTrackedCoroutine(MonoBehaviour caller, string name)
		{
			if(stringCalls.ContainsKey(caller) && stringCalls[caller].ContainsKey(name))
			{
				TrackedCoroutine tc = stringCalls[caller][name];
				// Every start of the name is stopped, so every listing of its entry goes.
				routines.RemoveAll(r => r == tc);
				tc.refCount = 0;
				ForgetNamedCall(tc);
			}
			
			// Stops by name even when no tracked entry exists, so untracked coroutines of that
			// name stop too.
			caller.StopCoroutine(name);
		}

		public static Coroutine StartTrackedCoroutine(MonoBehaviour caller, string name)
		{
			return caller.StartCoroutine(InternalRoutine(caller, name));
		}
		public static Coroutine StartTrackedCoroutine(MonoBehaviour caller, string name, object value)
		{
			return caller.StartCoroutine(InternalRoutine(caller, name, value));
		}
		public static Coroutine StartTrackedCoroutine(MonoBehaviour caller, IEnumerator routine)
		{
			return caller.StartCoroutine(InternalRoutine(caller,routine));
		}

		//Startup
		private static IEnumerator InternalRoutine(MonoBehaviour caller, IEnumerator routine)
		{
			TrackedCoroutine tc = new TrackedCoroutine (caller, routine);
			routines.Add (tc);

			// Waiting on the inner coroutine keeps the entry listed until the routine finishes.
			yield return caller.StartCoroutine (routine);

			routines.Remove (tc);
		}
		private static IEnumerator InternalRoutine(MonoBehaviour caller, string name)
		{
			TrackedCoroutine tc = LogNamedCall (caller, name);

			yield return caller.StartCoroutine (name);

			ClearNamedCall (tc);
		}
		private static IEnumerator InternalRoutine(MonoBehaviour caller, string name, object value)
		{
			TrackedCoroutine tc = LogNamedCall (caller, name);

			yield return caller.StartCoroutine (name, value);

			ClearNamedCall (tc);
		}
		/// <summary>
		/// Returns the shared entry for this caller and name, creating it on first use; each start
		/// adds it to the list again, so one entry can appear there several times.
		/// </summary>
		private static TrackedCoroutine LogNamedCall(MonoBehaviour caller, string name)
		{
			if(!stringCalls.ContainsKey(caller))
				stringCalls.Add(caller, new Dictionary<string, TrackedCoroutine>());

			TrackedCoroutine tc = new TrackedCoroutine(caller, name);
			// A fresh entry is built first but discarded when one already exists for this name.
			if(stringCalls[caller].ContainsKey(name))
				tc = stringCalls[caller][name];

			tc.refCount++;

			if(!stringCalls[caller].ContainsKey(name))
				stringCalls[caller].Add(name,tc);
			
			routines.Add (tc);

			return tc;
		}
		private static void ClearNamedCall(TrackedCoroutine tc)
		{
			routines.Remove (tc);

			// The entry leaves stringCalls when refCount falls to zero, so no finished caller is held.
			if(--tc.refCount == 0)
				ForgetNamedCall(tc);
		}
		private static void ForgetNamedCall(TrackedCoroutine tc)
		{
			stringCalls[tc.caller].Remove(tc.functionName);
			if(stringCalls[tc.caller].Count == 0)
				stringCalls.Remove(tc.caller);
		}
	}
}
