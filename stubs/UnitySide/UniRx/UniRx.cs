// Stand-in for UniRx (Reactive Extensions for Unity): the subjects, operators, disposables and triggers the scripts call.
using System;
using System.Collections.Generic;

namespace UniRx
{
    [Serializable]
    public struct Unit
    {
    }

    [Serializable]
    public struct Tuple<T1, T2>
    {
        public Tuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }

        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
    }

    public static class Tuple
    {
        public static Tuple<T1, T2> Create<T1, T2>(T1 item1, T2 item2) { return new Tuple<T1, T2>(item1, item2); }
    }

    // The scripts make one and dispose it; nothing is added to it.
    public sealed class CompositeDisposable : IDisposable
    {
        public void Dispose()
        {
        }
    }

    // Stands in for UniRx's IObservable<T> too: the scripts subscribe to a trigger's stream and filter it.
    public sealed class Subject<T>
    {
        private readonly List<Action<T>> observers = new List<Action<T>>();

        public void OnNext(T value)
        {
            foreach (var o in observers.ToArray())
                o(value);
        }

        public void Subscribe(Action<T> onNext)
        {
            observers.Add(onNext);
        }

        public Subject<T> Where(Func<T, bool> predicate)
        {
            var filtered = new Subject<T>();
            Subscribe(x =>
            {
                if (predicate(x))
                    filtered.OnNext(x);
            });
            return filtered;
        }
    }
}

namespace UniRx.Triggers
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    [DisallowMultipleComponent]
    public class ObservablePointerClickTrigger : MonoBehaviour, IPointerClickHandler
    {
        private Subject<PointerEventData> onPointerClick;

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            if (onPointerClick != null)
                onPointerClick.OnNext(eventData);
        }

        public Subject<PointerEventData> OnPointerClickAsObservable()
        {
            return onPointerClick ?? (onPointerClick = new Subject<PointerEventData>());
        }
    }

    // Unity sends OnMouseUpAsButton when a click is released over the object's collider; the stand-in's
    // input sends none, so a test sends the message itself (SendMessage("OnMouseUpAsButton")).
    [DisallowMultipleComponent]
    public class ObservableMouseTrigger : MonoBehaviour
    {
        private Subject<Unit> onMouseUpAsButton;

        private void OnMouseUpAsButton()
        {
            if (onMouseUpAsButton != null)
                onMouseUpAsButton.OnNext(default(Unit));
        }

        public Subject<Unit> OnMouseUpAsButtonAsObservable()
        {
            return onMouseUpAsButton ?? (onMouseUpAsButton = new Subject<Unit>());
        }
    }
}
