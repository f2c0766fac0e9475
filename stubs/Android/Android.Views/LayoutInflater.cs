// Plain stand-in for Android's android.view.LayoutInflater, written from its callers in 002.
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.Views
{
    [Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public class LayoutInflater : Java.Lang.Object
    {
        internal LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        /// <summary>
        /// Layouts are not read yet: the view made for a layout is an empty frame, attached to the root when asked.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = new FrameLayout(Context);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }
    }
}
