// Stand-in for Android's main looper: one UI thread with a message queue and a SynchronizationContext,
// so RunOnUiThread, await continuations and WebClient completion events come back on it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.Host
{
    public sealed class Looper : SynchronizationContext
    {
        readonly object gate = new object();
        readonly Queue<Action> queue = new Queue<Action>();
        readonly List<(DateTime due, Action action)> delayed = new List<(DateTime, Action)>();
        int outstanding;
        public Thread Thread { get; } = Thread.CurrentThread;

        public bool IsCurrent => Thread.CurrentThread == Thread;

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        // WebClient and other event-based async operations tell the context when they start and end:
        // an operation under way keeps the queue from being idle.
        public override void OperationStarted() { lock (gate) outstanding++; }
        public override void OperationCompleted() { lock (gate) { outstanding--; Monitor.PulseAll(gate); } }

        public void Enqueue(Action action)
        {
            lock (gate) { queue.Enqueue(action); Monitor.PulseAll(gate); }
        }

        public void PostDelayed(Action action, int milliseconds)
        {
            lock (gate) { delayed.Add((DateTime.UtcNow.AddMilliseconds(milliseconds), action)); Monitor.PulseAll(gate); }
        }

        Action Next(DateTime until, bool stopWhenIdle)
        {
            lock (gate)
            {
                while (true)
                {
                    var now = DateTime.UtcNow;
                    for (int i = 0; i < delayed.Count; i++)
                        if (delayed[i].due <= now) { var a = delayed[i].action; delayed.RemoveAt(i); return a; }
                    if (queue.Count > 0) return queue.Dequeue();
                    if (stopWhenIdle && outstanding <= 0) return null;
                    if (now >= until) return null;
                    var wait = until - now;
                    foreach (var d in delayed) if (d.due - now < wait) wait = d.due - now;
                    Monitor.Wait(gate, wait < TimeSpan.Zero ? TimeSpan.Zero : wait);
                }
            }
        }

        /// <summary>Runs queued messages until nothing is queued and no network operation is under way
        /// (delayed messages that are not due yet do not count).</summary>
        public void RunUntilIdle(double timeoutSeconds = 30) => Run(DateTime.UtcNow.AddSeconds(timeoutSeconds), true);

        /// <summary>Runs the queue, timers included, for the given time.</summary>
        public void RunFor(double seconds) => Run(DateTime.UtcNow.AddSeconds(seconds), false);

        void Run(DateTime until, bool stopWhenIdle)
        {
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                Action action;
                while ((action = Next(until, stopWhenIdle)) != null) action();
            }
            finally { SetSynchronizationContext(previous); }
        }
    }
}
