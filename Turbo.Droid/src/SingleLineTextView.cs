/*
 * Shows text on one line ending in an ellipsis, and at each measure pass shrinks it one pixel at a
 * time until nothing is cut off or the size reaches 1 pixel. Two fields carry state between
 * passes, so each pass restarts from the last size set from outside and text can grow back.
 */
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Widget;

namespace Turbo.Droid
{
    public class SingleLineTextView : TextView
    {
        private float defaultTextSize;
        /// <summary>
        /// Size left by the last measure pass; starting at -1 makes the first pass always take
        /// TextSize as the default.
        /// </summary>
        private float shrunkTextSize = -1f;

        public SingleLineTextView(Context context) : base(context)
        {
            Initialize();
        }

        public SingleLineTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public SingleLineTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            SetSingleLine();
            Ellipsize = TextUtils.TruncateAt.End;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // A size other than the one applied here was set from outside; keep it as the default.
            if (TextSize != shrunkTextSize)
                defaultTextSize = TextSize;
            else if (shrunkTextSize != defaultTextSize)
                SetTextSize(ComplexUnitType.Px, defaultTextSize);

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            var layout = Layout;

            if (layout != null)
            {
                var lines = layout.LineCount;

                if (lines > 0)
                {
                    var ellipsisCount = layout.GetEllipsisCount(lines - 1);

                    // Example: 20px text still ellipsized at 18px but not at 17px ends at 17px
                    // after three remeasures; the 1px floor stops text that never fits.
                    while (ellipsisCount > 0 && TextSize > 1f)
                    {
                        var textSize = TextSize;
                        // Reduce the text size slightly so more of the text is visible.
                        SetTextSize(ComplexUnitType.Px, textSize - 1f);
                        // Remeasure.
                        base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
                        layout = Layout;
                        if (layout == null || layout.LineCount == 0)
                            break;
                        ellipsisCount = layout.GetEllipsisCount(layout.LineCount - 1);
                    }
                }
            }

            // Compared with TextSize on the next pass to tell this shrink from an outside change.
            shrunkTextSize = TextSize;
        }
    }
}
