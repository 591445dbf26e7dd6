// Stand-in for UniRx (Reactive Extensions for Unity): the subjects, operators, disposables and triggers the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UniRx
{
    [Serializable]
    public struct Unit : IEquatable<Unit>
    {
        public static Unit Default { get { return default(Unit); } }
        public bool Equals(Unit other) { return true; }
        public override bool Equals(object obj) { return obj is Unit; }
        public override int GetHashCode() { return 0; }
        public override string ToString() { return "()"; }
    }

    [Serializable]
    public struct Tuple<T1, T2> : IEquatable<Tuple<T1, T2>>
    {
        public Tuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }

        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }

        public bool Equals(Tuple<T1, T2> other)
        {
            return EqualityComparer<T1>.Default.Equals(Item1, other.Item1) &&
                EqualityComparer<T2>.Default.Equals(Item2, other.Item2);
        }

        public override bool Equals(object obj) { return obj is Tuple<T1, T2> && Equals((Tuple<T1, T2>)obj); }

        public override int GetHashCode()
        {
            return EqualityComparer<T1>.Default.GetHashCode(Item1) * 31 + EqualityComparer<T2>.Default.GetHashCode(Item2);
        }

        public override string ToString() { return "(" + Item1 + ", " + Item2 + ")"; }
    }

    public static class Tuple
    {
        public static Tuple<T1, T2> Create<T1, T2>(T1 item1, T2 item2) { return new Tuple<T1, T2>(item1, item2); }
    }

    public static class Disposable
    {
        private sealed class AnonymousDisposable : IDisposable
        {
            private Action dispose;

            public AnonymousDisposable(Action dispose)
            {
                this.dispose = dispose;
            }

            public void Dispose()
            {
                var d = dispose;
                dispose = null;
                if (d != null)
                    d();
            }
        }

        public static readonly IDisposable Empty = new AnonymousDisposable(null);

        public static IDisposable Create(Action dispose) { return new AnonymousDisposable(dispose); }
    }

    // Disposes what it holds when disposed; anything added afterwards is disposed at once.
    public sealed class CompositeDisposable : ICollection<IDisposable>, IDisposable
    {
        private readonly List<IDisposable> items = new List<IDisposable>();

        public bool IsDisposed { get; private set; }
        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }

        public void Add(IDisposable item)
        {
            if (IsDisposed)
                item.Dispose();
            else
                items.Add(item);
        }

        public bool Remove(IDisposable item)
        {
            if (!items.Remove(item))
                return false;
            item.Dispose();
            return true;
        }

        public void Clear()
        {
            var old = items.ToArray();
            items.Clear();
            foreach (var d in old)
                d.Dispose();
        }

        public void Dispose()
        {
            IsDisposed = true;
            Clear();
        }

        public bool Contains(IDisposable item) { return items.Contains(item); }
        public void CopyTo(IDisposable[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
        public IEnumerator<IDisposable> GetEnumerator() { return items.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }
    }

    public sealed class Subject<T> : IObservable<T>, IObserver<T>, IDisposable
    {
        private readonly List<IObserver<T>> observers = new List<IObserver<T>>();
        private bool stopped;

        public bool HasObservers { get { return observers.Count > 0; } }

        public void OnNext(T value)
        {
            foreach (var o in observers.ToArray())
                o.OnNext(value);
        }

        public void OnError(Exception error)
        {
            stopped = true;
            foreach (var o in observers.ToArray())
                o.OnError(error);
            observers.Clear();
        }

        public void OnCompleted()
        {
            stopped = true;
            foreach (var o in observers.ToArray())
                o.OnCompleted();
            observers.Clear();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (stopped)
            {
                observer.OnCompleted();
                return Disposable.Empty;
            }
            observers.Add(observer);
            return Disposable.Create(() => observers.Remove(observer));
        }

        public void Dispose()
        {
            observers.Clear();
        }
    }

    public static class Observer
    {
        private sealed class AnonymousObserver<T> : IObserver<T>
        {
            private readonly Action<T> onNext;
            private readonly Action<Exception> onError;
            private readonly Action onCompleted;

            public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
            {
                this.onNext = onNext;
                this.onError = onError;
                this.onCompleted = onCompleted;
            }

            public void OnNext(T value) { onNext(value); }
            public void OnError(Exception error) { onError(error); }
            public void OnCompleted() { onCompleted(); }
        }

        public static IObserver<T> Create<T>(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return new AnonymousObserver<T>(onNext, onError, onCompleted);
        }
    }

    public static class ObservableExtensions
    {
        // Like UniRx, an error nobody handles is thrown.
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(Observer.Create(onNext, e => { throw e; }, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return source.Subscribe(Observer.Create(onNext, onError, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return source.Subscribe(Observer.Create(onNext, e => { throw e; }, onCompleted));
        }
    }

    public static class Observable
    {
        private sealed class Operator<TIn, TOut> : IObservable<TOut>
        {
            private readonly IObservable<TIn> source;
            private readonly Func<IObserver<TOut>, IObserver<TIn>> wrap;

            public Operator(IObservable<TIn> source, Func<IObserver<TOut>, IObserver<TIn>> wrap)
            {
                this.source = source;
                this.wrap = wrap;
            }

            public IDisposable Subscribe(IObserver<TOut> observer) { return source.Subscribe(wrap(observer)); }
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return new Operator<T, T>(source, o => Observer.Create<T>(x =>
            {
                if (predicate(x))
                    o.OnNext(x);
            }, o.OnError, o.OnCompleted));
        }

        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector)
        {
            return new Operator<T, TR>(source, o => Observer.Create<T>(x => o.OnNext(selector(x)), o.OnError, o.OnCompleted));
        }
    }
}

namespace UniRx.Triggers
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    // Completes its streams when its object is destroyed.
    public abstract class ObservableTriggerBase : MonoBehaviour
    {
        private Subject<Unit> onDestroy;

        public IObservable<Unit> OnDestroyAsObservable()
        {
            return onDestroy ?? (onDestroy = new Subject<Unit>());
        }

        private void OnDestroy()
        {
            if (onDestroy != null)
            {
                onDestroy.OnNext(Unit.Default);
                onDestroy.OnCompleted();
            }
            RaiseOnCompletedOnDestroy();
        }

        protected abstract void RaiseOnCompletedOnDestroy();
    }

    [DisallowMultipleComponent]
    public class ObservablePointerClickTrigger : ObservableTriggerBase, IPointerClickHandler
    {
        private Subject<PointerEventData> onPointerClick;

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            if (onPointerClick != null)
                onPointerClick.OnNext(eventData);
        }

        public IObservable<PointerEventData> OnPointerClickAsObservable()
        {
            return onPointerClick ?? (onPointerClick = new Subject<PointerEventData>());
        }

        protected override void RaiseOnCompletedOnDestroy()
        {
            if (onPointerClick != null)
                onPointerClick.OnCompleted();
        }
    }

    // Unity sends OnMouseUpAsButton when a click is released over the object's collider; the stand-in's
    // input sends none, so a test sends the message itself (SendMessage("OnMouseUpAsButton")).
    [DisallowMultipleComponent]
    public class ObservableMouseTrigger : ObservableTriggerBase
    {
        private Subject<Unit> onMouseUpAsButton;

        private void OnMouseUpAsButton()
        {
            if (onMouseUpAsButton != null)
                onMouseUpAsButton.OnNext(Unit.Default);
        }

        public IObservable<Unit> OnMouseUpAsButtonAsObservable()
        {
            return onMouseUpAsButton ?? (onMouseUpAsButton = new Subject<Unit>());
        }

        protected override void RaiseOnCompletedOnDestroy()
        {
            if (onMouseUpAsButton != null)
                onMouseUpAsButton.OnCompleted();
        }
    }
}
