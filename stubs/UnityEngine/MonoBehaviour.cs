// A plain stand-in for the Unity engine's MonoBehaviour and coroutines, stepped by UnityHost.Frame.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Run(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        /// <summary>
        /// Starts the named method of this behaviour, handing it value when it takes a parameter.
        /// </summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
            return Run((IEnumerator)method.Invoke(this, args), methodName);
        }

        /// <summary>
        /// Stops the coroutines of this behaviour that were started by that method name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in UnityHost.coroutines.FindAll(c => c.owner == this && c.methodName == methodName))
                c.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in UnityHost.coroutines.FindAll(c => c.owner == this))
                c.Stop();
        }

        private Coroutine Run(IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine(this, routine, methodName);
            // Runs to its first yield at once; only one still running is stepped by later frames.
            c.Step();
            if (!c.finished)
                UnityHost.coroutines.Add(c);
            return c;
        }
    }

    /// <summary>
    /// A running routine: yielding null waits a frame, yielding a Coroutine waits until it ends.
    /// One waiting on a coroutine that was stopped is never resumed.
    /// </summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        private readonly IEnumerator routine;
        private Coroutine waitingOn;
        internal bool finished;
        private bool stopped;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }

        internal void Step()
        {
            if (stopped || (waitingOn != null && !waitingOn.finished))
                return;
            if (routine.MoveNext())
            {
                waitingOn = routine.Current as Coroutine;
                return;
            }
            finished = true;
            UnityHost.coroutines.Remove(this);
        }

        internal void Stop()
        {
            stopped = true;
            UnityHost.coroutines.Remove(this);
        }
    }
}
