using System;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;
using Com.Adjust.Sdk;
using Turbo.Droid.Extensions;
using FFImageLoading;
using FFImageLoading.Config;
using Plugin.InAppBilling;
using PubSubLib;
using Turbo.Database;
using Uniforms.Amplitude;
using Uniforms.Amplitude.Droid;

namespace Turbo.Droid
{
    /// <summary>
    /// The app's process-wide start: sets up the shared state and the hooks 003 calls through,
    /// before the first activity is created. The device id comes later, from TurboMain.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        /// <summary>
        /// The production game server. A tester points the app elsewhere through the Debug Options
        /// screen, whose stored record DebugOptions.SetDebugParameters applies on top of these.
        /// </summary>
        const string ProductionServer = "https://api.turbo.example";
        const string ProductionSocket = "wss://api.turbo.example/api/v1/socket/websocket";

        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            DatabaseInterface.createDatabase();

            var state = new TurboState();
            state.deviceOs = "android";
            state.server_address = ProductionServer;
            state.wssUrl = ProductionSocket;
            ApplicationState.TurboState = state;

            PubSub.MainThreadDispatcher = new MainThreadDispatcher();
            ErrorHandling.LocalizerFunc = AndroidLocalizer.StringForKey;
            Log.Install(new DroidLogger("Turbo"));
            // The breadcrumbs are the description of every crash report.
            var breadcrumbs = new EventBreadcrumbs();
            Log.Install(breadcrumbs);
            new AndroidCrashHandler(this, breadcrumbs.Description);

            Amplitude.Instance = new AmplitudeDroid(this);
            InAppPurchasesShared.Billing = CrossInAppBilling.Current;
            InAppPurchasesShared.VerifyPurchase = new DroidVerifyPurchase(new GooglePlayVerifyPurchase());
            ImageService.Instance.Initialize(new Configuration { Logger = new FFImageCustomLogger() });

            var adjustConfig = new AdjustConfig(this, AdjustConstants.APIToken(), AdjustConfig.EnvironmentProduction);
            adjustConfig.SetOnAttributionChangedListener(new AdjustAttributionChangedListener());
            adjustConfig.SetOnDeeplinkResponseListener(new AdjustDeepLinkResponseListener());
            Adjust.OnCreate(adjustConfig);
            Adjust.TrackEvent(new AdjustEvent(AdjustConstants.AppLaunch()));

            RegisterActivityLifecycleCallbacks(new CurrentActivityLifecycleCallbacks());
            RegisterActivityLifecycleCallbacks(new AdjustLifecycleCallbacks());
        }
    }
}
