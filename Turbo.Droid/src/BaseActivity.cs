using Android.App;
using Android.OS;
using Android.Views;

namespace Turbo.Droid
{
    /// <summary>
    /// Base of every screen of the app: no title bar, and the window covers the status bar.
    /// </summary>
    public abstract class BaseActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Window features must be requested before any content is set.
            RequestWindowFeature(WindowFeatures.NoTitle);
            Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
            base.OnCreate(savedInstanceState);
        }
    }
}
