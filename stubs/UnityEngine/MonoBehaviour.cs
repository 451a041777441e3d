// Stand-in for the Unity engine (the host program): MonoBehaviour, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// Unity resumes a coroutine that yields this after the next FixedUpdate. Here Step stores it
    /// as an unknown yield, so Ready resumes it on the first frame whose time has moved past the
    /// yield.
    /// </summary>
    public class WaitForFixedUpdate : YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal float resumeAt;
        internal bool endOfFrame, done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            this.owner = owner;
            this.method = method;
            stack.Push(routine);
        }

        internal bool Ready(bool atEndOfFrame)
        {
            if (done) return false;
            if (endOfFrame) return atEndOfFrame;
            if (atEndOfFrame) return false;
            if (waitingFor is Coroutine) return ((Coroutine)waitingFor).done;
            if (waitingFor is AsyncOperation) return ((AsyncOperation)waitingFor).isDone;
            if (waitingFor is WWW) return ((WWW)waitingFor).Wait();
            return Time.time >= resumeAt;
        }

        // Runs the routine until its next yield; a yielded IEnumerator runs nested, as in Unity.
        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                waitingFor = null; endOfFrame = false; resumeAt = Time.time + 1e-6f;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)y).seconds - 1e-4f;
                else if (y is WaitForEndOfFrame) endOfFrame = true;
                else waitingFor = y;
                return;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal override void ResetState()
        {
            base.ResetState();
            coroutines = new List<Coroutine>();
        }

        public bool useGUILayout;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

        public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }

        public Coroutine StartCoroutine(string method, object value)
        {
            IEnumerator routine = Engine.Invoke(this, method, value) as IEnumerator;
            if (routine == null) { Debug.LogError("Coroutine '" + method + "' couldn't be started"); return null; }
            return StartCoroutine(routine, method);
        }

        internal Coroutine StartCoroutine(IEnumerator routine, string method)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, method);
            coroutines.Add(c);
            c.Step();
            if (c.done) coroutines.Remove(c);
            return c;
        }

        public void StopCoroutine(string method)
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.method == method) c.done = true;
            coroutines.RemoveAll(c => c.done);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.stack.Contains(routine)) c.done = true;
            coroutines.RemoveAll(c => c.done);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            coroutines.Remove(routine);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines) c.done = true;
            coroutines.Clear();
        }

        public void Invoke(string method, float delay) { Engine.AddInvoke(this, method, delay, -1f); }
        public void InvokeRepeating(string method, float delay, float rate) { Engine.AddInvoke(this, method, delay, rate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string method) { Engine.CancelInvoke(this, method); }
        public bool IsInvoking(string method) { return Engine.IsInvoking(this, method); }
    }
}
