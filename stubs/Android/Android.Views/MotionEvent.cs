// Plain stand-in for Android's android.view.MotionEvent and android.view.DragEvent, written from their callers in 002: events that a host or test makes and hands to a view.
using Android.Runtime;

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    [Register("android/view/MotionEvent", DoNotGenerateAcw = true)]
    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;

        MotionEvent(long eventTime, MotionEventActions action, float x, float y)
        {
            EventTime = eventTime;
            Action = action;
            this.x = x;
            this.y = y;
        }

        /// <summary>A one-pointer event, as Android's MotionEvent.obtain makes it.</summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent(eventTime, action, x, y);

        /// <summary>When the event happened, in uptime milliseconds.</summary>
        public long EventTime { get; }

        public MotionEventActions Action { get; }

        public int ActionIndex => 0;

        public int GetPointerId(int pointerIndex) => 0;

        public float GetX() => x;

        public float GetY() => y;
    }

    public enum DragAction
    {
        Started = 1,
        Location = 2,
        Drop = 3,
        Ended = 4,
        Entered = 5,
        Exited = 6
    }

    [Register("android/view/DragEvent", DoNotGenerateAcw = true)]
    public sealed class DragEvent : Java.Lang.Object
    {
        readonly float x, y;

        /// <summary>Host call: a drag event as the system would hand it to a view.</summary>
        public DragEvent(DragAction action, float x, float y, Java.Lang.Object localState)
        {
            Action = action;
            this.x = x;
            this.y = y;
            LocalState = localState;
        }

        public DragAction Action { get; }

        public Java.Lang.Object LocalState { get; }

        public float GetX() => x;

        public float GetY() => y;
    }
}
