// Plain stand-in for Android's android.view.ViewPropertyAnimator, written from its callers in 002: the view takes the end values at once and the end action is queued on the main looper.
using Android.Animation;
using Android.OS;
using Android.Runtime;
using Java.Lang;

namespace Android.Views
{
    [Register("android/view/ViewPropertyAnimator", DoNotGenerateAcw = true)]
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;

        internal ViewPropertyAnimator(View view) { this.view = view; }

        public long Duration { get; private set; } = 300;

        public long StartDelay { get; private set; }

        public ViewPropertyAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public ViewPropertyAnimator SetStartDelay(long startDelay)
        {
            StartDelay = startDelay;
            return this;
        }

        public ViewPropertyAnimator SetInterpolator(ITimeInterpolator interpolator) => this;

        public ViewPropertyAnimator Alpha(float value)
        {
            view.Alpha = value;
            return this;
        }

        public ViewPropertyAnimator ScaleX(float value)
        {
            view.ScaleX = value;
            return this;
        }

        public ViewPropertyAnimator ScaleY(float value)
        {
            view.ScaleY = value;
            return this;
        }

        public ViewPropertyAnimator TranslationX(float value)
        {
            view.TranslationX = value;
            return this;
        }

        public ViewPropertyAnimator Rotation(float value)
        {
            view.Rotation = value;
            return this;
        }

        public ViewPropertyAnimator TranslationY(float value)
        {
            view.TranslationY = value;
            return this;
        }

        public ViewPropertyAnimator X(float value)
        {
            view.SetX(value);
            return this;
        }

        public ViewPropertyAnimator XBy(float value)
        {
            view.SetX(view.GetX() + value);
            return this;
        }

        public ViewPropertyAnimator Y(float value)
        {
            view.SetY(value);
            return this;
        }

        /// <summary>The animation has ended already: the action runs when the main looper is next pumped.</summary>
        public ViewPropertyAnimator WithEndAction(IRunnable runnable)
        {
            Looper.MainLooper.Enqueue(this, runnable, runnable.Run, 0);
            return this;
        }

        public void Start() { }

        /// <summary>Drops the end actions not yet run.</summary>
        public void Cancel() => Looper.MainLooper.Remove(this, null);
    }
}
