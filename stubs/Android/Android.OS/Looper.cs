// Plain stand-in for Android's android.os.Looper and its message queue, written from its callers in 002 (Handler(Looper.MainLooper)).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.Runtime;

namespace Android.OS
{
    /// <summary>
    /// The one main looper: a queue of work, each item due at an uptime in milliseconds. Nothing runs it on its own:
    /// the host (the launcher or a test) calls <see cref="Pump"/> or <see cref="RunUntilIdle"/> on the thread it
    /// treats as the main thread. Work may be posted from any thread. While an item runs, the synchronization context
    /// is the looper's (as Xamarin's on Android's main thread), so an await in it comes back on the looper.
    /// </summary>
    [Register("android/os/Looper", DoNotGenerateAcw = true)]
    public sealed class Looper : Java.Lang.Object
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        readonly object gate = new object();
        readonly List<(long due, long seq, object owner, object key, Action work)> queue = new List<(long, long, object, object, Action)>();
        long seq;

        Looper() { context = new LooperSynchronizationContext(this); }

        readonly LooperSynchronizationContext context;

        public static Looper MainLooper { get; } = new Looper();

        /// <summary>Milliseconds since this process started, the clock that delayed work is due by (SystemClock.uptimeMillis).</summary>
        public static long UptimeMillis => clock.ElapsedMilliseconds;

        /// <summary>Queues work of an owner (a handler or view), under a key (its runnable) that removal can name.</summary>
        internal void Enqueue(object owner, object key, Action work, long delayMillis)
        {
            lock (gate)
                queue.Add((UptimeMillis + Math.Max(0, delayMillis), seq++, owner, key, work));
        }

        /// <summary>Drops the owner's work under the key, or all its work when the key is null.</summary>
        internal void Remove(object owner, object key)
        {
            lock (gate)
                queue.RemoveAll(item => item.owner == owner && (key == null || item.key == key));
        }

        /// <summary>Host call: how many items wait, due or not.</summary>
        public int Pending { get { lock (gate) return queue.Count; } }

        /// <summary>Host call: milliseconds until the earliest item is due (0 if one is due now), or -1 when the queue is empty.</summary>
        public long NextDueIn
        {
            get
            {
                lock (gate)
                {
                    if (queue.Count == 0)
                        return -1;
                    long first = long.MaxValue;
                    foreach (var item in queue)
                        first = Math.Min(first, item.due);
                    return Math.Max(0, first - UptimeMillis);
                }
            }
        }

        /// <summary>Host call: runs the earliest item that is due, in posting order among equals. False when none is due.</summary>
        public bool RunOne()
        {
            Action work;
            lock (gate)
            {
                int best = -1;
                long now = UptimeMillis;
                for (int i = 0; i < queue.Count; i++)
                    if (queue[i].due <= now && (best < 0 || queue[i].due < queue[best].due || (queue[i].due == queue[best].due && queue[i].seq < queue[best].seq)))
                        best = i;
                if (best < 0)
                    return false;
                work = queue[best].work;
                queue.RemoveAt(best);
            }
            var outer = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                work();
            }
            catch (Exception e)
            {
                // Uncaught on the main thread: the app's crash handlers hear of it, then it ends the run.
                AndroidEnvironment.RaiseUnhandled(e);
                throw;
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(outer);
            }
            return true;
        }

        /// <summary>Host call: drops every item that waits (for a host that starts the app again).</summary>
        public void Clear()
        {
            lock (gate)
                queue.Clear();
        }

        /// <summary>Posts to the looper: what an await on the main thread resumes through.</summary>
        sealed class LooperSynchronizationContext : System.Threading.SynchronizationContext
        {
            readonly Looper looper;

            public LooperSynchronizationContext(Looper looper) { this.looper = looper; }

            public override void Post(System.Threading.SendOrPostCallback d, object state) => looper.Enqueue(looper, d, () => d(state), 0);

            /// <summary>Runs at once when called from work of the looper, else waits until the looper has run it.</summary>
            public override void Send(System.Threading.SendOrPostCallback d, object state)
            {
                if (Current == this)
                {
                    d(state);
                    return;
                }
                using var done = new System.Threading.ManualResetEventSlim();
                looper.Enqueue(looper, d, () => { try { d(state); } finally { done.Set(); } }, 0);
                done.Wait();
            }

            public override System.Threading.SynchronizationContext CreateCopy() => this;
        }

        /// <summary>Host call: runs the items that are due now, and those they post that are due at once. Returns how many ran.</summary>
        public int Pump()
        {
            int ran = 0;
            while (RunOne())
                ran++;
            return ran;
        }

        /// <summary>
        /// Host call: pumps, waiting for delayed items that fall due within <paramref name="maxWait"/> (none by default),
        /// until nothing more is due in that time. Returns how many ran.
        /// </summary>
        public int RunUntilIdle(TimeSpan maxWait = default)
        {
            var until = UptimeMillis + (long) maxWait.TotalMilliseconds;
            int ran = Pump();
            for (long next = NextDueIn; next >= 0 && UptimeMillis + next <= until; next = NextDueIn)
            {
                if (next > 0)
                    System.Threading.Thread.Sleep((int) next);
                ran += Pump();
            }
            return ran;
        }
    }
}
