// Plain stand-in for Android's android.widget FrameLayout, RelativeLayout, LinearLayout, ScrollView and HorizontalScrollView with their LayoutParams, written from their callers in 002: layouts keep their children and settings; nothing is measured.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public enum LayoutRules
    {
        RightOf = 1,
        AlignParentLeft = 9,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterHorizontal = 14,
        CenterVertical = 15
    }

    [Register("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        /// <summary>
        /// Only the bits of GravityFlags.Right are cleared before the argument is or'ed in whole;
        /// Android clears its full relative horizontal mask and keeps just the horizontal bits of
        /// the argument.
        /// </summary>
        public void SetHorizontalGravity(GravityFlags horizontalGravity) => Gravity = (Gravity & ~GravityFlags.Right) | horizontalGravity;

        [Register("android/widget/RelativeLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();

            public LayoutParams(int w, int h) : base(w, h) { }

            /// <summary>
            /// A RelativeLayout.LayoutParams given here loses its rules, as this is the only
            /// copying constructor; Android's binding also has one for that type, which copies
            /// them.
            /// </summary>
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }

            /// <summary>The rules added: for each verb its anchor view id (-1, Android's TRUE, for a rule without one).</summary>
            public IReadOnlyDictionary<LayoutRules, int> Rules => rules;

            public void AddRule(LayoutRules verb) => rules[verb] = -1;

            public void AddRule(LayoutRules verb, int subject) => rules[verb] = subject;
        }
    }

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    [Register("android/widget/LinearLayout", DoNotGenerateAcw = true)]
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Orientation Orientation { get; set; }

        [Register("android/widget/LinearLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }

            public float Weight { get; set; }
        }
    }

    [Register("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }

        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    [Register("android/widget/ScrollView", DoNotGenerateAcw = true)]
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
