using Android.Content;
using Android.Util;
using Android.Widget;

namespace Turbo.Droid
{
    /// <summary>
    /// A TextView without the extra font padding above and below the text, so numbers set side
    /// by side in different sizes line up.
    /// </summary>
    public class TextViewNoPadding : TextView
    {
        public TextViewNoPadding(Context context) : base(context)
        {
            Initialize();
        }

        public TextViewNoPadding(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public TextViewNoPadding(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            SetIncludeFontPadding(false);
        }
    }
}
