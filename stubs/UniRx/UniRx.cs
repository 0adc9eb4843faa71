// Replacement for UniRx: operators hand on to System.Reactive; the frame- and time-based sources
// run on the Unity stand-in's frame loop (scaled time), on the game's one thread.
using System;
using System.Reactive.Disposables;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public enum FrameCountType { Update, FixedUpdate, EndOfFrame }

    public static class Observable
    {
        // Emits what next() returns each frame (or fixed step) until it returns false or the
        // subscription ends.
        static IObservable<long> EveryFrame(FrameCountType type, Func<IObserver<long>, bool> next)
        {
            return Rx.Create<long>(observer =>
            {
                bool stopped = false;
                Func<bool> tick = () => !stopped && next(observer);
                // EndOfFrame is served like Update here, after each Update, not at the end of the
                // frame as in UniRx.
                if (type == FrameCountType.FixedUpdate) Host.EveryFixedUpdate(tick); else Host.EveryUpdate(tick);
                return Disposable.Create(() => stopped = true);
            });
        }

        public static IObservable<long> TimerFrame(int dueTimeFrameCount, FrameCountType frameCountType = FrameCountType.Update)
        {
            return Rx.Defer(() =>
            {
                int frames = 0;
                return EveryFrame(frameCountType, o =>
                {
                    if (++frames < dueTimeFrameCount) return true;
                    o.OnNext(0); o.OnCompleted();
                    return false;
                });
            });
        }

        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return Rx.Defer(() =>
            {
                var due = Time.time + (float)dueTime.TotalSeconds;
                return EveryFrame(FrameCountType.Update, o =>
                {
                    if (Time.time + 1e-5f < due) return true;
                    o.OnNext(0); o.OnCompleted();
                    return false;
                });
            });
        }

        public static IObservable<long> Interval(TimeSpan period)
        {
            return Rx.Defer(() =>
            {
                var next = Time.time + (float)period.TotalSeconds;
                long count = 0;
                return EveryFrame(FrameCountType.Update, o =>
                {
                    if (Time.time + 1e-5f >= next) { o.OnNext(count++); next += (float)period.TotalSeconds; }
                    return true;
                });
            });
        }

        public static IObservable<long> EveryFixedUpdate()
        {
            return Rx.Defer(() =>
            {
                long count = 0;
                return EveryFrame(FrameCountType.FixedUpdate, o => { o.OnNext(count++); return true; });
            });
        }

        /// <summary>
        /// This is plain Repeat. Unlike UniRx, it does not stop when the source completes again
        /// without emitting, so a source that completes at once resubscribes forever.
        /// </summary>
        public static IObservable<T> RepeatSafe<T>(this IObservable<T> source) { return Rx.Repeat(source); }

        // Repeats until the object is destroyed.
        public static IObservable<T> RepeatUntilDestroy<T>(this IObservable<T> source, GameObject target)
        {
            // Destruction is noticed only when this check runs after a frame's Update, not at once
            // as with UniRx's destroy trigger.
            var destroyed = EveryFrame(FrameCountType.Update, o =>
            {
                if (target != null) return true;
                o.OnNext(0);
                return false;
            });
            return Rx.TakeUntil(Rx.Repeat(source), destroyed);
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) { return Rx.Where(source, predicate); }
        public static IObservable<TResult> Select<T, TResult>(this IObservable<T> source, Func<T, TResult> selector) { return Rx.Select(source, selector); }
        public static IObservable<T> Take<T>(this IObservable<T> source, int count) { return Rx.Take(source, count); }
        public static IObservable<T> TakeWhile<T>(this IObservable<T> source, Func<T, bool> predicate) { return Rx.TakeWhile(source, predicate); }
        public static IObservable<T> Skip<T>(this IObservable<T> source, int count) { return Rx.Skip(source, count); }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source) { return System.ObservableExtensions.Subscribe(source); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) { return System.ObservableExtensions.Subscribe(source, onNext); }
    }
}
