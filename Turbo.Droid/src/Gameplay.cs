using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using PubSubLib;
using Turbo.Droid.Extensions;

namespace Turbo.Droid
{
    /// <summary>
    /// The live-game screen: one horizontal strip, scrolled sideways, holding from left to right
    /// the side stats, the turbo panel with its button, and the leaderboard, over the paralax
    /// stripe, with the rank slider and the audio sync panel on top. The panels place themselves
    /// relative to each other through the ids handed out here.
    /// </summary>
    [Activity(Label = "Gameplay", ScreenOrientation = ScreenOrientation.Portrait)]
    public class Gameplay : FullscreenActivity
    {
        int statsLayoutId;
        int turboLayoutId;
        int lbLayoutId;

        TurboParalax turboParalax;
        TurboSideStats turboSideStats;
        Turbo turbo;
        TurboButtonView turboButtonView;
        Leaderboard leaderboard;
        TurboRankSlider turboRankSlider;
        AudioSyncContainer audioSyncContainer;
        QuickPlayGame quickPlayGame;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.GameplayLayout);

            statsLayoutId = View.GenerateViewId();
            turboLayoutId = View.GenerateViewId();
            lbLayoutId = View.GenerateViewId();

            var layoutMetrics = Resources.DisplayMetrics;
            HorizontalScrollView gameplayScrollView = FindViewById<HorizontalScrollView>(Resource.Id.gameplayScrollview);
            RelativeLayout layout = FindViewById<RelativeLayout>(Resource.Id.relativeLayoutMain);

            turboParalax = new TurboParalax(this);
            turboSideStats = new TurboSideStats(this);
            turbo = new Turbo(this);
            turboButtonView = new TurboButtonView(this, this);
            leaderboard = new Leaderboard(this);
            turboRankSlider = new TurboRankSlider(this);
            audioSyncContainer = new AudioSyncContainer(this, this);

            // Added in drawing order: the stripe at the back, the sync panel in front. The side
            // stats come before the panels placed to their right.
            turboParalax.InflateToLayout(layout, layoutMetrics);
            turboSideStats.InflateToLayout(layout, layoutMetrics);
            turbo.InflateToLayout(layout, layoutMetrics);
            turboButtonView.InflateToLayout(layout, layoutMetrics);
            leaderboard.InflateToLayout(layout, layoutMetrics);
            turboRankSlider.InflateToLayout(layout, layoutMetrics);
            audioSyncContainer.InflateToLayout(layout, layoutMetrics);

            turboParalax.PageLoader();
            turboSideStats.PageLoader();
            turbo.PageLoader();
            turboButtonView.PageLoader();
            leaderboard.PageLoader();
            turboRankSlider.PageLoader();
            audioSyncContainer.PageLoader();

            SubscribeToGameEvents();

            // Gameplay can be reached without the draft (a rejoin), so the sync is started here
            // too; the sync panel connects to the game once it succeeds, or at once with the
            // debug bypass.
            var audioSync = DeviceState._turboMain.audioSyncManager.audioSyncShared;
            if (!audioSync.ReceivedValidAudioSync() && !audioSync.BypassAudioSyncForDebug())
            {
                DeviceState._turboMain.audioSyncManager.StartAxe(this);
            }

            // The strip opens on the turbo panel, just right of the side stats.
            float statsWidth = layoutMetrics.Density * 65;
            gameplayScrollView.Post(() => gameplayScrollView.ScrollTo((int)statsWidth, 0));
            TurboParalax.ShowSneakPeak(this, gameplayScrollView, statsWidth);
        }

        /// <summary>
        /// The live game data reaches the panels through these events, published as the websocket
        /// updates are released by the audio sync.
        /// </summary>
        void SubscribeToGameEvents()
        {
            PubSub.SubscribeOnMainThread(this, "gametableGameDataUpdate", obj => turbo.AutoUpdateGameTable());
            PubSub.SubscribeOnMainThread(this, "gametableNewPeriodUpdate", obj => {
                turbo.AutoUpdateNewPeriod();
                leaderboard.AutoUpdateNewPeriod();
                turboRankSlider.AutoUpdateNewPeriod();
            });
            PubSub.SubscribeOnMainThread(this, "setOnFire", obj => turbo.AutoSetOnFire());
            // The scoring athlete's action image is loaded before the on-fire animation shows it.
            PubSub.SubscribeOnMainThread(this, "preloadAthleteActionImage", obj => {
                if (obj != null)
                {
                    FFImageExtensions.PreloadAthleteAction(obj.SelectToken("external_team_id").ToString(), obj.SelectToken("external_athlete_id").ToString());
                }
            });
            PubSub.SubscribeOnMainThread(this, "updatePoints", obj => leaderboard.AutoUpdatePoints());
            PubSub.SubscribeOnMainThread(this, "athletesGameDataUpdate", obj => turboSideStats.AutoUpdateAthleteStats());
            PubSub.SubscribeOnMainThread(this, "updateTopLeaderboard", obj => leaderboard.AutoUpdateTopLeaderboardItems((JArray)obj["leaderboard"]));
            PubSub.SubscribeOnMainThread(this, "updateMyLeaderboard", obj => {
                var items = (JArray)obj["leaderboard"];
                leaderboard.AutoUpdateMyLeaderboardItems(items);
                leaderboard.AutoUpdateRank(items);
                turboRankSlider.AutoUpdateRankSlider(items);
            });
            PubSub.SubscribeOnMainThread(this, "updateFollowingLeaderboard", obj => leaderboard.AutoUpdateFollowingLeaderboardItems((JArray)obj["leaderboard"]));
            PubSub.SubscribeOnMainThread(this, "updateTopPrivateLeaderboard", obj => leaderboard.AutoUpdateTopPrivateLeaderboardItems((JArray)obj["leaderboard"]));
            PubSub.SubscribeOnMainThread(this, "updateMyPrivateLeaderboard", obj => leaderboard.AutoUpdateMyPrivateLeaderboardItems((JArray)obj["leaderboard"]));
            PubSub.SubscribeOnMainThread(this, "show_refreshed_leaderboard", obj => leaderboard.Reload());
            PubSub.SubscribeOnMainThread(this, "QuickPlayCountdownClock", turbo.AutoUpdateQuickPlayClock);
            // A quick-play round counts the points scored once the game is joined, so it starts then.
            PubSub.SubscribeOnMainThread(this, "SubscribeGameWebsocketChannels", obj => {
                if (ApplicationState.TurboState.entriesGameData.IsQuickPlayGame() && quickPlayGame == null)
                {
                    quickPlayGame = new QuickPlayGame();
                    quickPlayGame.StartQuickplayGame();
                }
            });
            PubSub.SubscribeOnMainThread(this, "QuickPlayGameOver", obj => QuickPlayGameOver.ShowGameOver(quickPlayGame));
            PubSub.SubscribeOnMainThread(this, "showQuarterlyStats", obj => {
                if (ApplicationState.TurboState.gametableGameData.GetIsGameOver())
                {
                    turbo.GameOver();
                }
                else
                {
                    turbo.QuarterOver();
                }
            });
        }

        protected override void OnResume()
        {
            base.OnResume();
            quickPlayGame?.GameplayDidResume();
        }

        /// <summary>Leaving the live game is confirmed first; the modal publishes "LeaveGame".</summary>
        public override void OnBackPressed()
        {
            ModalDialog.ShowLeaveGameModal(AndroidLocalizer.StringForKey(StringKey.leave_game), AndroidLocalizer.StringForKey(StringKey.leave_game_message), "LeaveGame");
        }

        protected override void OnDestroy()
        {
            quickPlayGame?.StopQuickplayGame();
            PubSub.Unsubscribe(this);
            turboButtonView.UnsubscribeAll();
            // The sync panel drops its subscription only after a success.
            PubSub.Unsubscribe(audioSyncContainer);
            base.OnDestroy();
        }

        public int GetStatsLayoutId()
        {
            return statsLayoutId;
        }

        public int GetTurboLayoutId()
        {
            return turboLayoutId;
        }

        public int GetLBLayoutId()
        {
            return lbLayoutId;
        }

        public Turbo GetTurboCls()
        {
            return turbo;
        }
    }
}
