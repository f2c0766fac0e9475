// Plain stand-in for Android's android.os.Handler, written from its callers in 002: it queues work on the main looper.
using System;
using Android.Runtime;
using Java.Lang;

namespace Android.OS
{
    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;

        /// <summary>There is one looper: a handler made without one posts to the main looper too.</summary>
        public Handler() : this(Looper.MainLooper) { }

        public Handler(Looper looper) { this.looper = looper; }

        public bool Post(Action action) => PostDelayed(action, 0);

        public bool Post(IRunnable r) => PostDelayed(r, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Enqueue(this, action, action, delayMillis);
            return true;
        }

        public bool PostDelayed(IRunnable r, long delayMillis)
        {
            looper.Enqueue(this, r, r.Run, delayMillis);
            return true;
        }

        public void RemoveCallbacks(IRunnable r) => looper.Remove(this, r);

            }
}
