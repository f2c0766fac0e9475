// Plain stand-in for the HockeyApp component's crash reporting (HockeyApp.Android.CrashManager, CrashManagerListener), written from its callers in 002.
// No crash service is reached: registering keeps the listener, and nothing is uploaded.
namespace HockeyApp.Android
{
    public abstract class CrashManagerListener : Java.Lang.Object
    {
        protected CrashManagerListener() { }

        public virtual bool ShouldAutoUploadCrashes() => false;

        public virtual string Description => null;
    }

    public static class CrashManager
    {
        /// <summary>The app id and listener registered last.</summary>
        public static string AppIdentifier { get; private set; }

        public static CrashManagerListener Listener { get; private set; }

        public static void Register(global::Android.Content.Context context, string appIdentifier, CrashManagerListener listener)
        {
            AppIdentifier = appIdentifier;
            Listener = listener;
        }
    }
}
