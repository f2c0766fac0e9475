// Plain stand-in for Android's android.view.Window and WindowManager.LayoutParams, written from their callers in 002: a window keeps its content view and its settings.
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.Views
{
    [Register("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        internal Window(Context context) { DecorView = new FrameLayout(context); }

        /// <summary>The top view: the content view set on the activity or dialog is its child.</summary>
        public View DecorView { get; }

        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

        public View FindViewById(int id) => DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => DecorView.FindViewById<T>(id);

        public void SetLayout(int width, int height)
        {
            Attributes.Width = width;
            Attributes.Height = height;
        }

        public void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;

        public void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);

        public WindowFeatures Features { get; private set; }

        internal bool RequestFeature(WindowFeatures featureId)
        {
            Features |= featureId;
            return true;
        }

        public void SetBackgroundDrawableResource(int resId) => DecorView.SetBackgroundResource(resId);

        /// <summary>The view fills the window unless it has layout params of its own.</summary>
        internal void SetContentView(View view)
        {
            var decor = (ViewGroup) DecorView;
            decor.RemoveAllViews();
            view.LayoutParameters ??= new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            decor.AddView(view);
        }
    }

    [Register("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }

        public int WindowAnimations { get; set; }

        public GravityFlags Gravity { get; set; }

        public WindowManagerFlags Flags { get; set; }
    }
}
