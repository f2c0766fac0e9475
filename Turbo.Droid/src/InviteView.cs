using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Turbo.Droid
{
    /// <summary>
    /// Plain RelativeLayout that carries the ticket and slot indices read by the adapter's
    /// shared click handler.
    /// </summary>
    public class InviteView : RelativeLayout
    {
        public int ticketIndex { get; set; }
        public int inviteIndex { get; set; }

        public InviteView(Context context) : base(context)
        {
        }

        public InviteView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The three base constructors are kept so the view can be created from code and inflated
        /// from XML layouts.
        /// </summary>
        public InviteView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
    }
}
