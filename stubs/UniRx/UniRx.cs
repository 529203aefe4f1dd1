// Stand-in for UniRx (Reactive Extensions for Unity): the observables the game uses, driven by the
// engine stand-in's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public interface IObserver<T>
    {
        void OnNext(T value);
        void OnError(Exception error);
        void OnCompleted();
    }

    public interface IObservable<T>
    {
        IDisposable Subscribe(IObserver<T> observer);
    }

    public struct Unit { }

    public enum FrameCountType { Update, FixedUpdate, EndOfFrame }

    class ActionObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        public ActionObserver(Action<T> onNext) { this.onNext = onNext; }
        public void OnNext(T value) { onNext(value); }
        /// <summary>
        /// An error with no handler is only logged here, while UniRx's Subscribe with only onNext
        /// rethrows it.
        /// </summary>
        public void OnError(Exception error) { Debug.LogException(error); }
        public void OnCompleted() { }
    }

    class Subscription : IDisposable
    {
        public bool disposed;
        public Action onDispose;
        public void Dispose() { if (!disposed && onDispose != null) onDispose(); disposed = true; }
    }

    /// <summary>An observable whose source starts when subscribed, ticking once a frame until it returns false.</summary>
    class FrameObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, Subscription, Func<bool>> start;
        public FrameObservable(Func<IObserver<T>, Subscription, Func<bool>> start) { this.start = start; }
        public IDisposable Subscribe(IObserver<T> observer)
        {
            var sub = new Subscription();
            Func<bool> tick = start(observer, sub);
            if (tick != null) Engine.tickers.Add(() => !sub.disposed && tick());
            return sub;
        }
    }

    class CoroutineRunner : MonoBehaviour { }

    public static class Observable
    {
        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, IEnumerator> coroutine)
        {
            return new FrameObservable<T>((observer, sub) =>
            {
                var runner = new GameObject("MainThreadDispatcher").AddComponent<CoroutineRunner>();
                runner.StartCoroutine(coroutine(observer));
                sub.onDispose = () => UnityEngine.Object.Destroy(runner.gameObject);
                return null;
            });
        }

        /// <summary>
        /// frameCountType is ignored, so every interval is counted in the tickers pass that runs
        /// after all Updates.
        /// </summary>
        public static IObservable<long> IntervalFrame(int intervalFrameCount, FrameCountType frameCountType = FrameCountType.Update)
        {
            return new FrameObservable<long>((observer, sub) =>
            {
                long frames = 0, count = 0;
                return () =>
                {
                    if (++frames % intervalFrameCount == 0) observer.OnNext(count++);
                    return true;
                };
            });
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }

        public static IObservable<TProperty> ObserveEveryValueChanged<TSource, TProperty>(this TSource source, Func<TSource, TProperty> propertySelector)
            where TSource : class
        {
            return new FrameObservable<TProperty>((observer, sub) =>
            {
                TProperty last = propertySelector(source);
                observer.OnNext(last);
                return () =>
                {
                    UnityEngine.Object owner = source as UnityEngine.Object;
                    // A destroyed source ends the ticks without calling OnCompleted, which UniRx
                    // sends in this case.
                    if (!ReferenceEquals(owner, null) && owner == null) return false;
                    TProperty now = propertySelector(source);
                    if (!EqualityComparer<TProperty>.Default.Equals(now, last)) { last = now; observer.OnNext(now); }
                    return true;
                };
            });
        }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            // Disposal waits for the tickers pass of a frame after the component is gone, while
            // UniRx disposes at the object's OnDestroy.
            Engine.tickers.Add(() =>
            {
                if (component != null) return true;
                disposable.Dispose();
                return false;
            });
            return disposable;
        }
    }
}

namespace UniRx.Triggers
{
    public static class ObservableTriggerExtensions
    {
        public static IObservable<Unit> UpdateAsObservable(this Component component)
        {
            return new FrameObservable<Unit>((observer, sub) => () =>
            {
                if (component == null) return false;
                if (component.gameObject.activeInHierarchy) observer.OnNext(new Unit());
                return true;
            });
        }
    }
}
