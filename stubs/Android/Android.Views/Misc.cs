// Plain stand-in for Android's android.view.MenuItem, ViewTreeObserver and VelocityTracker, written from their callers in 002.
using System;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/MenuItem", DoNotGenerateAcw = true)]
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
    }

    [Register("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        internal ViewTreeObserver() { }

        public event EventHandler GlobalLayout;

        /// <summary>From the host, after a layout pass of the window: raises GlobalLayout.</summary>
        internal void DispatchOnGlobalLayout() => GlobalLayout?.Invoke(this, EventArgs.Empty);

    }

    /// <summary>Keeps the last two movements and gives the speed between them, by their event times.</summary>
    [Register("android/view/VelocityTracker", DoNotGenerateAcw = true)]
    public sealed class VelocityTracker : Java.Lang.Object
    {
        (float x, float y, long time)? previous, last;
        float xVelocity, yVelocity;

        VelocityTracker() { }

        public static VelocityTracker Obtain() => new VelocityTracker();

        public void Clear() => previous = last = null;

        public void AddMovement(MotionEvent e)
        {
            previous = last;
            last = (e.GetX(), e.GetY(), e.EventTime);
        }

        public void ComputeCurrentVelocity(int units)
        {
            xVelocity = yVelocity = 0;
            if (previous is { } p && last is { } l && l.time > p.time)
            {
                xVelocity = (l.x - p.x) * units / (l.time - p.time);
                yVelocity = (l.y - p.y) * units / (l.time - p.time);
            }
        }

        public float GetXVelocity(int id) => xVelocity;

        public float GetYVelocity(int id) => yVelocity;
    }
}
