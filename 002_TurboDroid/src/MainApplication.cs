using System;
using Android.App;
using Android.Runtime;
using PubSubLib;
using Turbo.Database;

namespace Turbo.Droid
{
    /// <summary>
    /// The app's process-wide start: sets up the shared state and the hooks 003 calls through,
    /// before the first activity is created.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            DatabaseInterface.createDatabase();

            ApplicationState.TurboState = new TurboState();
            PubSub.MainThreadDispatcher = new MainThreadDispatcher();
            ErrorHandling.LocalizerFunc = AndroidLocalizer.StringForKey;
            Log.Install(new DroidLogger("Turbo"));

            RegisterActivityLifecycleCallbacks(new CurrentActivityLifecycleCallbacks());
        }
    }
}
