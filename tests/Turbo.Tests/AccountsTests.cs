/*
 * Drives the app through its account flows by tapping views and checking the texts shown, the
 * device's user row in Store() and the state the stubs record: Facebook sign-in from a token left
 * on the device, league login and logout, help and legal links, push token and topic, and crash
 * reports. Every test first starts a new player through LaunchNewPlayer, and several then reach
 * the lobby's settings menu with TapUntil. The Facebook token, the Firebase token and the crash
 * reports are static, so Dispose logs out, the push test resets its token in a finally block and
 * the crash test counts only reports added after its start.
 */
using System;
using System.IO;
using System.Linq;
using Android.Widget;
using Firebase.Iid;
using Firebase.Messaging;
using HockeyApp.Android;
using Turbo.Database;
using Turbo.Droid;
using Xamarin.Facebook;
using Xunit;

namespace Turbo.Tests
{
    /// <summary>The league and Facebook accounts, push and crash reports, from the program's start.</summary>
    public class AccountsTests : AppTests
    {
        public AccountsTests(GameServerFixture server) : base(server)
        {
        }

        /// <summary>
        /// The device id is the vendor id by which the tests find this device's user row in the
        /// server's store.
        /// </summary>
        static string DeviceId => ApplicationState.TurboState.DeviceId;

        /// <summary>
        /// Stop condition for TapUntil: the lobby counts as reached once the Schedule activity is
        /// in front.
        /// </summary>
        static bool OnLobby() => Android.App.AndroidHost.FrontActivity is Schedule;

        /// <summary>
        /// Any open dialog counts as the settings menu being open.
        /// </summary>
        static bool MenuOpen() => Android.App.AndroidHost.Dialogs.Count > 0;

        /// <summary>A new player on a device that still holds this Facebook token, on the lobby's settings menu.</summary>
        string NewPlayerWithFacebookToken(string token, string facebookId)
        {
            // The token must be on the device before launch: the stub's login then answers OK with
            // it, instead of cancelling.
            AccessToken.CurrentAccessToken = new AccessToken(token, facebookId);
            // The launch output is returned so that callers can check which activities were
            // started.
            var output = LaunchNewPlayer();
            TapUntil(Resource.Id.play, OnLobby);
            TapUntil(Resource.Id.settings, MenuOpen);
            return output;
        }

        /// <summary>
        /// Fills in both fields of the league login form; nothing is sent until the login button is
        /// tapped.
        /// </summary>
        static void TypeCredentials(string principal, string credential)
        {
            ((EditText)Find(Resource.Id.meltania_login_username_edittext)).Text = principal;
            ((EditText)Find(Resource.Id.meltania_login_password_edittext)).Text = credential;
        }

        [Fact]
        public void FacebookTokenOnDevice_ConnectsTheNewPlayer_AndDisconnectClearsIt()
        {
            var output = NewPlayerWithFacebookToken("fb-token-sam", "10002");

            Assert.Contains("activity: FacebookLogin", output);
            Assert.Equal("fb-token-sam", (string)Store().FindUserByVendorId(DeviceId)["facebook_access_token"]);
            Assert.Contains(("progress_text_view", "Logged in"), Texts());
            Assert.Contains(("profile_name", "Sam Lee"), Texts());

            Tap(Resource.Id.settings_login_pro_fb_account);
            Assert.Contains(("facebook_login", "Log out"), Texts());
            Tap(Resource.Id.facebook_privacy);
            Assert.Contains(("modal_error_body", "https://turbo.example/privacy"), Texts());
            Tap(Resource.Id.btn_close_modal_error);
            // While signed in, the same Facebook button logs out, which sends the app back to the
            // lobby.
            TapUntil(Resource.Id.facebook_login, OnLobby);

            // Only LoginManager.LogOut sets the token to null here, so a null token shows the app
            // logged out.
            Assert.Null(AccessToken.CurrentAccessToken);
            Assert.Null(Store().FindUserByVendorId(DeviceId)["facebook_id"]);
            TapUntil(Resource.Id.settings, MenuOpen);
            Assert.Contains(("progress_text_view", "Not logged in"), Texts());
        }

        [Fact]
        public void FacebookAccountInUse_OffersToRetrieveIt()
        {
            // The expected prompt shows that the server already ties this Facebook id to an
            // existing account.
            AccessToken.CurrentAccessToken = new AccessToken("fb-token-ava", "10001");
            LaunchNewPlayer();

            Assert.Contains(("modal_error_body", "Played before?"), Texts());
            Tap(Resource.Id.btn_modal_YES);

            // Answering YES switches the device to user 1, both in the server's row and in the
            // app's own state.
            Assert.Equal(1, (int)Store().FindUserByVendorId(DeviceId)["id"]);
            Assert.Equal(1, (int)ApplicationState.TurboState.userInfo["id"]);
        }

        [Fact]
        public void LeagueLogin_ShowsTheErrorForABadPassword_LogsInWithTheSeededAccount_AndLogsOut()
        {
            NewPlayerWithFacebookToken("fb-token-kai", "10003");
            Tap(Resource.Id.settings_login_pro_account);

            // A wrong password comes first, and its error modal must be closed before the form can
            // be used again.
            TypeCredentials("fan@league.example", "wrong");
            Tap(Resource.Id.meltania_login_button);
            Assert.Contains(("modal_error_body", "Invalid email or password"), Texts());
            Tap(Resource.Id.btn_close_modal_error);

            TypeCredentials("fan@league.example", "courtside-1");
            TapUntil(Resource.Id.meltania_login_button, OnLobby);
            Assert.NotNull(Store().FindUserByVendorId(DeviceId)["auth_token"]);
            TapUntil(Resource.Id.settings, MenuOpen);
            Assert.Contains(("progress_text_view", "Logged in"), Texts());

            Tap(Resource.Id.settings_login_pro_account);
            Assert.Contains(("meltania_login_title_text", "You are logged in with your league account."), Texts());
            // Once logged in, the login button logs out, and the auth token is cleared from the
            // row.
            TapUntil(Resource.Id.meltania_login_button, OnLobby);
            Assert.Null(Store().FindUserByVendorId(DeviceId)["auth_token"]);
            TapUntil(Resource.Id.settings, MenuOpen);
            Assert.Contains(("progress_text_view", "Not logged in"), Texts());
        }

        [Fact]
        public void LeagueLoginLinks_OpenTheirPages_AndTheLegalLinksPublishWhatTheirLabelsSay()
        {
            NewPlayerWithFacebookToken("fb-token-kai", "10003");
            Tap(Resource.Id.settings_login_pro_account);

            Tap(Resource.Id.forgot_password_text);
            Tap(Resource.Id.register_text);
            // This compares every ActionView intent sent so far, in order, so any earlier view
            // intent in the test would break it.
            Assert.Equal(new[] { "https://membership.example/user/forgotpassword/", "https://membership.example/user/register" },
                Android.App.AndroidHost.SentIntents.Where(i => i.Action == Android.Content.Intent.ActionView).Select(i => i.Data.ToString()));

            using (var published = new Published("PrivacyPolicy", "TermsOfUse"))
            {
                Tap(Resource.Id.privacy_policy_link);
                Tap(Resource.Id.btn_modal_YES);
                // Each link asks for confirmation first; one event in total shows that only the
                // confirmed link published anything.
                Assert.Single(published.Events);
                Assert.Single(published.Of("PrivacyPolicy"));

                Tap(Resource.Id.term_of_use_link);
                Tap(Resource.Id.btn_modal_YES);
                Assert.Single(published.Of("TermsOfUse"));
            }
        }

        [Fact]
        public void RefreshedPushToken_IsSentToTheServer()
        {
            var output = LaunchNewPlayer();
            // No Facebook token on the device: the new user's CheckFacebookAccount opens nothing.
            Assert.DoesNotContain("activity: FacebookLogin", output);

            try
            {
                // Refresh calls the app's token service on this thread, and RunUntil then waits
                // for the server's row to hold the new token.
                FirebaseInstanceId.Instance.Refresh("push-token-1");
                RunUntil(() => (string)Store().FindUserByVendorId(DeviceId)["push_token"] == "push-token-1");
            }
            finally
            {
                // Clears the static token so later tests start without one; this calls the app's
                // token service once more, with null.
                FirebaseInstanceId.Instance.Refresh(null);
            }
        }

        [Fact]
        public void JoiningAGame_SubscribesItsTopic_AndAPushMessageShowsItsToast()
        {
            LaunchNewPlayer();
            Tap(Resource.Id.play);
            // The tap is repeated until a Draft activity exists, which shows the game was joined.
            TapUntil(Resource.Id.fullgame_button_text, () => Android.App.AndroidHost.Activities.Any(activity => activity is Draft));
            // The topic is "game_" followed by the joined entry's external game id; the entry is
            // found by the app's auth token.
            var entry = Store().FindEntryByToken(DatabaseInterface.GetAuthToken());
            Assert.Contains("game_" + entry["external_game_id"], FirebaseMessaging.Instance.Topics);

            var log = new StringWriter();
            // Log output is captured because the toast can only be seen in the log; the message
            // arrives on this thread and the toast appears once the looper runs.
            Android.Util.Log.Output = log;
            FirebaseMessaging.Instance.Deliver(new RemoteMessage("Your game starts soon"));
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(5));
            Assert.Contains("I/Toast: Your game starts soon", log.ToString());
        }

        [Fact]
        public void CrashTest_ReachesTheCrashHandler_WithTheBreadcrumbs()
        {
            LaunchNewPlayer();
            Assert.Equal(Android.App.Application.Context.GetString(Resource.String.hockeyid), CrashManager.AppIdentifier);
            Assert.IsType<AndroidCrashHandler>(CrashManager.Listener);
            // Reports is static and grows across tests, so only the reports added after this count
            // are checked.
            int before = CrashManager.Reports.Count;

            // The debug options' fragment, as its screen hosts it.
            var debugOptions = new DebugOptionsFragment();
            // Commit does not add the fragment at once; running the looper attaches it before its
            // preference is looked up.
            Android.App.AndroidHost.FrontActivity.FragmentManager.BeginTransaction().Add(debugOptions, "debug").Commit();
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(5));
            debugOptions.FindPreference("crash").PerformClick();

            // The crash happens when the looper runs, and RunLooper throws it out to the test; by
            // then the handler registered with CrashManager has saved a report.
            Assert.Throws<DivideByZeroException>(() => AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10)));
            var report = CrashManager.Reports.Skip(before).Single();
            Assert.Contains("DivideByZeroException", report.StackTrace);
            // The report's description is the listener's text at the moment of the crash, which
            // includes the published events.
            Assert.Contains("PubSub Event:", report.Description);
        }

        public override void Dispose()
        {
            // The token on the device is static, so it is cleared here to keep the next test from
            // signing in with it.
            Xamarin.Facebook.Login.LoginManager.Instance.LogOut();
            base.Dispose();
        }
    }
}
