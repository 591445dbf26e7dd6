// Stand-in for the Unity engine (UnityEngine.dll): UnityEvent and UnityAction.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    public enum UnityEventCallState { Off, EditorAndRuntime, RuntimeOnly }

    // Persistent listeners are the ones wired in Unity's inspector; here a scene builder adds them with
    // AddPersistentListener. RemoveAllListeners leaves them, as in Unity.
    [Serializable]
    public abstract class UnityEventBase
    {
        [Serializable]
        private class PersistentCall
        {
            public Delegate Call;
            public UnityEventCallState State = UnityEventCallState.RuntimeOnly;
        }

        private List<PersistentCall> persistent = new List<PersistentCall>();
        [NonSerialized] private List<Delegate> listeners = new List<Delegate>();

        protected void AddCall(Delegate call)
        {
            listeners.Add(call);
        }

        protected void RemoveCall(Delegate call)
        {
            // List.Remove drops only the first equal delegate, so a listener added twice is still
            // called once after a single RemoveListener; Unity's RemoveListener drops every
            // runtime call with that target and method.
            listeners.Remove(call);
        }

        protected void AddPersistentCall(Delegate call)
        {
            persistent.Add(new PersistentCall { Call = call });
        }

        // The calls an Invoke makes, in Unity's order: persistent ones that are on, then runtime ones.
        protected IEnumerable<T> Calls<T>() where T : class
        {
            return persistent.Where(p => p.State != UnityEventCallState.Off).Select(p => p.Call)
                .Concat(listeners).ToArray().Cast<T>();
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void SetPersistentListenerState(int index, UnityEventCallState state)
        {
            if (index >= 0 && index < persistent.Count)
                persistent[index].State = state;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }
        public void AddPersistentListener(UnityAction call) { AddPersistentCall(call); }

        public void Invoke()
        {
            foreach (var call in Calls<UnityAction>())
                call();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
        public void AddPersistentListener(UnityAction<T0> call) { AddPersistentCall(call); }

        public void Invoke(T0 arg0)
        {
            foreach (var call in Calls<UnityAction<T0>>())
                call(arg0);
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }
        public void AddPersistentListener(UnityAction<T0, T1> call) { AddPersistentCall(call); }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (var call in Calls<UnityAction<T0, T1>>())
                call(arg0, arg1);
        }
    }
}
