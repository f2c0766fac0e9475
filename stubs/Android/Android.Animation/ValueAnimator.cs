// Plain stand-in for Android's android.animation Animator, ValueAnimator and ObjectAnimator, written from their callers in 002: an animation ends at once, its last update and its end are queued on the main looper.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Animation
{
    [Register("android/animation/TimeInterpolator", DoNotGenerateAcw = true)]
    public interface ITimeInterpolator : IJavaObject
    {
    }

    [Register("android/animation/Animator", DoNotGenerateAcw = true)]
    public abstract class Animator : Java.Lang.Object
    {
        protected Animator() { }

        public long StartDelay { get; set; }

        public event EventHandler AnimationEnd;

        public virtual void SetInterpolator(ITimeInterpolator value) { }

        /// <summary>Queues the end on the main looper.</summary>
        public virtual void Start() => Looper.MainLooper.Enqueue(this, null, End, 0);

        /// <summary>Drops the end not yet run.</summary>
        public virtual void Cancel() => Looper.MainLooper.Remove(this, null);

        protected virtual void End() => AnimationEnd?.Invoke(this, EventArgs.Empty);
    }

    [Register("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
    public class ValueAnimator : Animator
    {
        private protected object[] values;

        public ValueAnimator() { }

        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator { values = Array.ConvertAll(values, v => (object) v) };

        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { values = Array.ConvertAll(values, v => (object) v) };

        /// <summary>The value of the animation now: the last one, once it has ended (a boxed int or float, as the animator was made).</summary>
        public object AnimatedValue { get; private set; }

        public long Duration { get; private set; } = 300;

        public virtual ValueAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        /// <summary>Jumps to the last value: one Update, then the end.</summary>
        protected override void End()
        {
            AnimatedValue = values != null && values.Length > 0 ? values[values.Length - 1] : null;
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
            base.End();
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }

            public ValueAnimator Animation { get; }
        }
    }

    [Register("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
    public sealed class ObjectAnimator : ValueAnimator
    {
        ObjectAnimator() { }

        Java.Lang.Object target;
        string propertyName;

        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values) =>
            new ObjectAnimator { target = target, propertyName = propertyName, values = Array.ConvertAll(values, v => (object) v) };

        /// <summary>The target's property ("scrollX" is the property ScrollX) takes the last value, then the animation ends.</summary>
        protected override void End()
        {
            var name = char.ToUpperInvariant(propertyName[0]) + propertyName.Substring(1);
            var property = target.GetType().GetProperty(name);
            if (values.Length > 0 && property != null && property.CanWrite)
                property.SetValue(target, values[values.Length - 1]);
            base.End();
        }
    }
}
