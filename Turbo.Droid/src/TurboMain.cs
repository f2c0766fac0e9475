using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using Firebase.Iid;
using Newtonsoft.Json.Linq;
using PubSubLib;
using Turbo.Database;
using Xamarin.Facebook;

namespace Turbo.Droid
{
    /// <summary>
    /// The launcher screen. It stays at the bottom of the stack for the whole session, owns the
    /// websocket transport and the audio sync manager, which other screens reach through
    /// DeviceState._turboMain, and handles the app-wide events that no single screen owns.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurboMain : FullscreenActivity
    {
        public WebSocketInterface webSocket;
        public AudioSyncManager audioSyncManager;
        CriticalConditionsShared criticalConditions;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TurboMainLayout);

            DeviceState._turboMain = this;
            // Screens started from here read currentActivity before the first OnResume.
            DeviceState.currentActivity = this;

            SubscribeToAppEvents();

            // The advertising id is the device id the server knows this player by; the rest of the
            // start waits for it.
            Helpers.BindDeviceId(this, id => RunOnUiThread(() => Start(id)));
        }

        async void Start(string deviceId)
        {
            TurboState state = ApplicationState.TurboState;
            state.DeviceId = deviceId;

            webSocket = new WebSocketInterface();
            audioSyncManager = new AudioSyncManager(this);
            // Applied after the sync manager exists, so its debug flags reach it too.
            DebugOptions.SetDebugParameters();

            var deviceProperties = new Dictionary<string, object>();
            Helpers.ObtainNetworkInfo(deviceProperties);
            state.InitAmplitude(deviceProperties);
            AmplitudeEventProperties.SetAndroidGoogleAdID(deviceId);

            if (!await MainShared.IsValidMinimumAppVersion("android", PackageManager.GetPackageInfo(PackageName, 0).VersionName))
            {
                ModalDialog.ShowInformation(AndroidLocalizer.StringForKey(StringKey.dialog_title_default), AndroidLocalizer.StringForKey(StringKey.modal_update_meltania_inplay));
                return;
            }
            criticalConditions = new CriticalConditionsShared();

            if (await UserShared.GetUser(FirebaseInstanceId.Instance.Token) != null)
            {
                webSocket.AddChannelSubscriber(new UserChannelSubscriber(webSocket));
            }

            // A player who left a game is offered to go back to it, once the landing screen is up.
            var view = await ViewManager.LoadView();
            var rejoin = DatabaseInterface.GetRejoinGame();
            if (view == ViewManagerShared.DelegateView.Onboarding && rejoin != null)
            {
                new Handler(Looper.MainLooper).Post(() => ModalDialog.ShowRejoinModal(new JObject { { "homeTeam", rejoin.HomeTeam }, { "awayTeam", rejoin.AwayTeam } }));
            }
        }

        /// <summary>
        /// A TurboMain made again (the app started anew in the same process) subscribes again, so
        /// the one that ends drops its subscriptions.
        /// </summary>
        protected override void OnDestroy()
        {
            PubSub.Unsubscribe(this);
            base.OnDestroy();
        }

        /// <summary>
        /// Events published by the shared code and by screens, for the whole app; each runs on the
        /// main thread, except SaveAccessToken.
        /// </summary>
        void SubscribeToAppEvents()
        {
            PubSub.SubscribeOnMainThread(this, "show_error_message", ModalDialog.ShowErrorModal);
            PubSub.SubscribeOnMainThread(this, "show_modal", obj => ModalDialog.ShowModal(ModalContent.Localize(obj, AndroidLocalizer.StringForKey)));
            PubSub.SubscribeOnMainThread(this, "show_deeplink_modal", obj => ModalDialog.ShowModal(ModalContent.Localize(obj, AndroidLocalizer.StringForKey)));
            PubSub.SubscribeOnMainThread(this, "critical_condition", obj => {
                if (obj.SelectToken("critical_condition.message") != null)
                {
                    ModalDialog.ShowInformation(AndroidLocalizer.StringForKey(StringKey.critical_condition_header), (string)obj.SelectToken("critical_condition.message"));
                }
            });
            // Stored as it is published, so the caller that made the entry goes on with its token.
            PubSub.Subscribe(this, "SaveAccessToken", obj => DatabaseInterface.UpdateAuthToken((string)obj["token"]));
            PubSub.SubscribeOnMainThread(this, "rejoin_game", async obj => await ViewManager.RejoinGame());
            PubSub.SubscribeOnMainThread(this, "LeaveGame", async obj => await ViewManager.LeaveGame());
            // The settings menu's leave and switch confirmations publish under their localized titles.
            PubSub.SubscribeOnMainThread(this, AndroidLocalizer.StringForKey(StringKey.leave_game), async obj => await ViewManager.LeaveGame());
            PubSub.SubscribeOnMainThread(this, AndroidLocalizer.StringForKey(StringKey.menu_start_new_game), async obj => await ViewManager.LeaveGame());
            // The legal pages open in the browser.
            PubSub.SubscribeOnMainThread(this, "TermsOfUse", obj => OpenWebPage(StringKey.terms_of_use_url));
            PubSub.SubscribeOnMainThread(this, "PrivacyPolicy", obj => OpenWebPage(StringKey.privacy_policy_url));
            PubSub.SubscribeOnMainThread(this, "show_user_profile", async obj => await ViewManager.ShowUserProfile(obj));
            PubSub.SubscribeOnMainThread(this, "go_to_schedule", obj => DeviceState.currentActivity.StartActivity(typeof(Schedule)));
            PubSub.SubscribeOnMainThread(this, "showTweakTool", obj => DeviceState.currentActivity.StartActivity(typeof(TweakTool)));
            // A new user on a device that still holds a Facebook token: FacebookLogin connects it at once.
            PubSub.SubscribeOnMainThread(this, "CheckFacebookAccount", obj => {
                if (AccessToken.CurrentAccessToken != null)
                {
                    var intent = new Intent(DeviceState.currentActivity, typeof(FacebookLogin));
                    intent.PutExtra("preload", true);
                    DeviceState.currentActivity.StartActivity(intent);
                }
            });
            PubSub.SubscribeOnMainThread(this, "updateNewLevel", LevelUpFragment.ShowLevelUp);
            // A link to the game and leaderboard the player is in already: the app's current screen comes to the front.
            PubSub.SubscribeOnMainThread(this, "bring_android_app_to_front", obj => {
                var current = DeviceState.currentActivity;
                current.StartActivity(new Intent(current, current.GetType()).AddFlags(ActivityFlags.ReorderToFront));
            });
            PubSub.SubscribeOnMainThread(this, "SubscribeGameWebsocketChannels", obj => {
                webSocket.AddChannelSubscriber(new GameEntryChannelSubscriber(webSocket));
                webSocket.AddChannelSubscriber(new GameTableChannelSubscriber(webSocket));
            });
        }

        /// <summary>
        /// Opens the page whose address is the string of the key.
        /// </summary>
        static void OpenWebPage(StringKey address)
        {
            DeviceState.currentActivity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(AndroidLocalizer.StringForKey(address))));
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
