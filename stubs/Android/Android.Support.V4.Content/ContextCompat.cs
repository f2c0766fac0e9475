// Plain stand-in for the support library's android.support.v4.content.ContextCompat, written from its callers in 002.
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Support.V4.Content
{
    [Register("android/support/v4/content/ContextCompat", DoNotGenerateAcw = true)]
    public class ContextCompat : Java.Lang.Object
    {
        protected ContextCompat() { }

        public static int GetColor(Context context, int id) => context.Resources.ColorOf(id);

        public static ColorStateList GetColorStateList(Context context, int id) => ColorStateList.ValueOf(GetColor(context, id));

        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id, null);

        /// <summary>This machine grants no dangerous permission (it has no microphone for the app).</summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Denied;
    }
}
