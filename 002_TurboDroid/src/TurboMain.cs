using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using static Turbo.ViewManagerShared;

namespace Turbo.Droid
{
    /// <summary>
    /// The launcher screen. It stays at the bottom of the stack for the whole session and owns the
    /// websocket transport and the audio sync manager, which other screens reach through
    /// DeviceState._turboMain.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurboMain : FullscreenActivity
    {
        public WebSocketInterface webSocket;
        public AudioSyncManager audioSyncManager;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TurboMainLayout);

            DeviceState._turboMain = this;
            // Screens started from here read currentActivity before the first OnResume.
            DeviceState.currentActivity = this;

            // Runs before the sync manager exists; the manager reads the same debug record itself.
            DebugOptions.SetDebugParameters();

            webSocket = new WebSocketInterface();
            audioSyncManager = new AudioSyncManager(this);

            // LoadView starts Draft and Gameplay itself; Onboarding and Lobby are started here.
            DelegateView view = await ViewManager.LoadView();
            switch (view)
            {
                case DelegateView.Onboarding:
                    StartActivity(typeof(Onboarding));
                    break;
                case DelegateView.Lobby:
                    StartActivity(typeof(Schedule));
                    break;
            }
        }

        /// <summary>
        /// True when the app may record audio, which the audio sync listens through.
        /// </summary>
        public bool CheckForAudioPermission(Activity activity)
        {
            return ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.RecordAudio) == Permission.Granted;
        }
    }
}
