// Plain stand-in for Android's android.view.animation Animation, AnimationUtils and the interpolators, written from their callers in 002: an animation ends at once, its AnimationEnd is queued on the main looper.
using System;
using Android.Animation;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Views.Animations
{
    [Register("android/view/animation/Interpolator", DoNotGenerateAcw = true)]
    public interface IInterpolator : ITimeInterpolator
    {
    }

    [Register("android/view/animation/Animation", DoNotGenerateAcw = true)]
    public abstract class Animation : Java.Lang.Object
    {
        protected Animation() { }

        /// <summary>The anim resource it was loaded from.</summary>
        public int ResourceId { get; internal set; }

        /// <summary>
        /// Only the end event exists; Android also raises AnimationStart and AnimationRepeat.
        /// </summary>
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        internal void Finish(View view) =>
            Looper.MainLooper.Enqueue(view, this, () => AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this)), 0);

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) { Animation = animation; }

            public Animation Animation { get; }
        }
    }

    [Register("android/view/animation/AnimationSet", DoNotGenerateAcw = true)]
    public class AnimationSet : Animation
    {
        /// <summary>
        /// shareInterpolator is ignored and the set holds no child animations.
        /// </summary>
        public AnimationSet(bool shareInterpolator) { }
    }

    [Register("android/view/animation/AnimationUtils", DoNotGenerateAcw = true)]
    public class AnimationUtils : Java.Lang.Object
    {
        AnimationUtils() { }

        /// <summary>Animation XML is not read: the animation only remembers its resource.</summary>
        public static Animation LoadAnimation(Context context, int id) => new AnimationSet(true) { ResourceId = id };
    }

    [Register("android/view/animation/AccelerateDecelerateInterpolator", DoNotGenerateAcw = true)]
    public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public AccelerateDecelerateInterpolator() { }
    }

    [Register("android/view/animation/AccelerateInterpolator", DoNotGenerateAcw = true)]
    public class AccelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public AccelerateInterpolator() { }

        /// <summary>
        /// The factor is ignored.
        /// </summary>
        public AccelerateInterpolator(float factor) { }
    }

    [Register("android/view/animation/DecelerateInterpolator", DoNotGenerateAcw = true)]
    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public DecelerateInterpolator() { }

        /// <summary>
        /// The factor is ignored.
        /// </summary>
        public DecelerateInterpolator(float factor) { }
    }

    [Register("android/view/animation/LinearInterpolator", DoNotGenerateAcw = true)]
    public class LinearInterpolator : Java.Lang.Object, IInterpolator
    {
        public LinearInterpolator() { }
    }
}
