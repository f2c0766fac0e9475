/*
 * Shifts the baseline of spanned text by a fixed pixel amount, applied in both measurement and
 * drawing so that layout and rendering agree.
 */
using Android.Text.Style;
using Android.Text;

namespace Turbo.Droid
{
	public class BaselineOffsetSpan : MetricAffectingSpan
	{
		private int offset;
		public BaselineOffsetSpan() : base()
		{
		}

		public BaselineOffsetSpan(int offset) : this()
		{
			this.offset = offset;
		}

		public override void UpdateDrawState(TextPaint tp)
		{
			tp.BaselineShift += offset;
		}

		public override void UpdateMeasureState(TextPaint tp)
		{
			tp.BaselineShift += offset;
		}
	}
}
