// Stand-in for Unity's UnityEngine.Events: listener lists that Invoke calls in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> listeners = new List<Delegate>();

        // The calls a prefab's inspector holds (a prefab description's "onClick"); copied with the object.
        [SerializeField] internal List<PersistentCall> persistentCalls = new List<PersistentCall>();

        protected void InvokePersistent()
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
                if (call.target != null) call.target.GetType().GetMethod(call.method).Invoke(call.target, null);
        }

        public void RemoveAllListeners() { listeners.Clear(); }

        public int GetListenerCount() { return listeners.Count; }

        protected void Add(Delegate call) { if (call != null) listeners.Add(call); }

        protected void Remove(Delegate call)
        {
            // Removes only the last matching listener; Unity's RemoveListener removes every copy
            // of it.
            int i = listeners.LastIndexOf(call);
            if (i >= 0) listeners.RemoveAt(i);
        }

        /// <summary>A copy, so listeners may add or remove listeners while being called.</summary>
        protected Delegate[] Snapshot() { return listeners.ToArray(); }
    }

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string method;
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (Delegate d in Snapshot()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }

        public void Invoke(T0 arg0)
        {
            // Persistent calls are skipped here, unlike the parameterless Invoke and unlike Unity,
            // which calls them for events with an argument too.
            foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
