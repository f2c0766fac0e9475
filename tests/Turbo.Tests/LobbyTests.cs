/*
 * Tests onboarding, the Schedule lobby and the settings menu of the running app against the game
 * server. Shows and Front build the conditions that TapUntil waits on, and LastSentIntent gives
 * the last sent intent or null. JoinTheLiveGame goes from the lobby to the live game's draft. The
 * end-of-season test marks both seeded game tables done in the store and always sets them back in
 * a finally block, because the other tests expect live games.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using Android.Content;
using Turbo.Database;
using Turbo.Droid;
using Xunit;

namespace Turbo.Tests
{
    /// <summary>Onboarding, HowTo, the lobby (Schedule) and the settings menu, from the program's start.</summary>
    public class LobbyTests : AppTests
    {
        public LobbyTests(GameServerFixture server) : base(server)
        {
        }

        static Func<bool> Shows(string id, string text)
        {
            // Texts are (id, text) pairs, so the text must match exactly.
            return () => Texts().Contains((id, text));
        }

        static Func<bool> Front<T>()
        {
            return () => Android.App.AndroidHost.FrontActivity is T;
        }

        static Intent LastSentIntent()
        {
            // LastOrDefault gives null when nothing has been sent, so it can serve as a wait
            // condition before the first send.
            return Android.App.AndroidHost.SentIntents.LastOrDefault();
        }

        /// <summary>The player joins the live game from the lobby and comes to Draft.</summary>
        static void JoinTheLiveGame()
        {
            // The lobby header reading "live now" shows the live game's card is the one in view.
            TapUntil(Resource.Id.play, Shows("header_next_up", "live now"));
            TapUntil(Resource.Id.fullgame_button_text, Front<AudioSyncActivity>());
            // Draft asks for the microphone first; the player says not now.
            TapUntil(Resource.Id.notNowBtn, Front<Draft>());
        }

        void SetGamesDone(bool done)
        {
            foreach (int id in new[] { 1, 2 })
            {
                // Each table gets an update with a done flag, in the same shape as a pushed
                // update, applied through ApplyPushedUpdate.
                Store().ApplyPushedUpdate("game_tables:" + id, new JsonObject { ["updates"] = new JsonArray(new JsonObject { ["path"] = "/game_tables/" + id, ["body"] = new JsonObject { ["done"] = done } }) });
            }
        }

        [Fact]
        public void NoGames_TheLobbyShowsTheEndOfSeasonMessage_AndSeeAllGamesOpensTheSchedulePage()
        {
            SetGamesDone(true);
            try
            {
                LaunchNewPlayer();
                TapUntil(Resource.Id.play, Shows("endOfSeasonMessage", "The season is over. See you next season!"));
                Assert.Contains(("endOfSeasonMessage", "The season is over. See you next season!"), Texts());

                // The button sends a view intent, so the wait ends as soon as any intent has been
                // sent.
                TapUntil(Resource.Id.seeAllGames, () => LastSentIntent() != null);
                Assert.Equal(Intent.ActionView, LastSentIntent().Action);
                Assert.Equal("https://schedule.example/gameschedule", LastSentIntent().Data.ToString());
            }
            finally
            {
                // The flag is set back even when an assertion fails, so the games are live again
                // for the tests that follow.
                SetGamesDone(false);
            }
        }

        [Fact]
        public void Lobby_HeaderShowsTheLiveGame_AndPagingMovesItAndTheDotsToTheNextCard()
        {
            LaunchNewPlayer();
            TapUntil(Resource.Id.play, Shows("header_next_up", "live now"));

            // The live game's score in the header: 48 for the home team, 45 for the away team.
            Assert.Contains(("header_home_team_score", "48"), Texts());
            Assert.Contains(("header_away_team_score", "45"), Texts());
            var dots = (Android.Widget.LinearLayout)Find(Resource.Id.dotcontainer);
            // There is one dot per game card, and the first dot is fully opaque while its card is
            // in view.
            Assert.Equal(2, dots.ChildCount);
            Assert.Equal(1f, dots.GetChildAt(0).Alpha);

            // A swipe to the second card, as the recycler view reports it to the lobby's scroll listener.
            var schedule = (Schedule)Android.App.AndroidHost.FrontActivity;
            var pager = schedule.scheduleRecyclerView;
            var swipe = new ScheduleScrollListener(schedule);
            pager.ScrollToPosition(1);
            // A swipe cannot be made on the host, so the listener is called directly with a scroll
            // of one screen width and then an idle state.
            swipe.OnScrolled(pager, schedule.Resources.DisplayMetrics.WidthPixels, 0);
            swipe.OnScrollStateChanged(pager, Android.Support.V7.Widget.RecyclerView.ScrollStateIdle);

            Assert.Contains(("header_next_up", "Next up"), Texts());
            Assert.Contains(Texts(), t => t.Id == "header_clock" && t.Text.StartsWith("Game starts in"));
            // The dot of the card left behind fades to 0.5 and the new card's dot goes to 1.
            Assert.Equal(0.5f, dots.GetChildAt(0).Alpha);
            Assert.Equal(1f, dots.GetChildAt(1).Alpha);

            TapUntil(Resource.Id.fullgame_button_text, Front<AudioSyncActivity>());
            // Joining from the second card stores an entry for that card's game.
            Assert.Equal("0021900102", (string)Store().FindEntryByToken(DatabaseInterface.GetAuthToken())["external_game_id"]);
        }

        [Fact]
        public void SettingsMenu_OpensFromTheLobby_AndItsHowToItemOpensHowTo()
        {
            LaunchNewPlayer();
            TapUntil(Resource.Id.play, Shows("header_next_up", "live now"));

            TapUntil(Resource.Id.settings, Shows("settings_item_how_to", "How to play"));
            TapUntil(Resource.Id.settings_item_how_to, Front<HowTo>());

            Assert.Contains(("howToTitleText", "Draft your lineup"), Texts());
        }

        [Fact]
        public void LegalLink_OnOnboarding_ConfirmedOpensThePageInTheBrowser()
        {
            LaunchNewPlayer();

            Tap(Resource.Id.tosLink);
            // The terms link first asks for confirmation, and the browser opens only after yes.
            Tap(Resource.Id.btn_modal_YES);

            Assert.Equal(Intent.ActionView, LastSentIntent().Action);
            Assert.Equal("https://turbo.example/terms", LastSentIntent().Data.ToString());
        }

        [Fact]
        public void LeaveGame_FromTheSettingsMenu_ComesBackToTheLobby()
        {
            LaunchNewPlayer();
            JoinTheLiveGame();
            string token = DatabaseInterface.GetAuthToken();

            // Inside Draft the menu button opens the settings menu, which shows a leave item.
            TapUntil(Resource.Id.Menu, Shows("settings_item_log_out", "Leave game"));
            TapUntil(Resource.Id.settings_item_log_out, Shows("btn_modal_YES", "Ok"));
            TapUntil(Resource.Id.btn_modal_YES, Front<Schedule>());

            Assert.Null(DatabaseInterface.GetAuthToken());
            // Leaving clears the auth token but keeps it as the rejoin record.
            Assert.Equal(token, DatabaseInterface.GetRejoinGame().Token);
        }

        [Fact]
        public void NextStart_AfterLeaving_OffersTheGame_AndRejoiningComesBackToDraft()
        {
            LaunchNewPlayer();
            JoinTheLiveGame();
            string token = DatabaseInterface.GetAuthToken();
            // Starting a new game also leaves the current one.
            TapUntil(Resource.Id.Menu, Shows("settings_item_switch_games", "Start a new game"));
            TapUntil(Resource.Id.settings_item_switch_games, Shows("btn_modal_YES", "Ok"));
            TapUntil(Resource.Id.btn_modal_YES, Front<Schedule>());

            // Launching again with no new home means the stored rejoin record is offered in a
            // modal at start.
            Launch("--server", server.Address);
            Assert.Contains(("modal_error_body", "Would you like to rejoin the Harbor City Gulls - Bay Valley Redwoods game?"), Texts());
            TapUntil(Resource.Id.btn_modal_YES, Front<AudioSyncActivity>());

            Assert.Contains(Android.App.AndroidHost.Activities, activity => activity is Draft);
            // Rejoining restores the token that was in use before leaving.
            Assert.Equal(token, DatabaseInterface.GetAuthToken());
        }

        [Fact]
        public void PrivateLeaderboard_FromTheSettingsMenu_ReachesTheChooserWithItsLink()
        {
            // The seeded player allowed to create private leaderboards, on a new device.
            var home = DroidRulesTests.TemporaryHome();
            // Writing the seeded id makes this new device the seeded player, who may create
            // private leaderboards.
            File.WriteAllText(Path.Combine(home, "Documents", ".advertising_id"), "seed-device-1");
            Launch("--server", server.Address);
            JoinTheLiveGame();

            TapUntil(Resource.Id.Menu, Shows("settings_private", "Private leaderboard"));
            TapUntil(Resource.Id.settings_private, () => LastSentIntent() != null);

            // Sharing the private leaderboard leaves a code on the stored entry.
            string code = (string)Store().FindEntryByToken(DatabaseInterface.GetAuthToken())["private_leaderboard_code"];
            Assert.NotNull(code);
            Assert.Equal(Intent.ActionChooser, LastSentIntent().Action);
            // The chooser wraps the share intent, whose text carries the invite link for the game
            // with that code.
            var share = (Intent)LastSentIntent().GetParcelableExtra(Intent.ExtraIntent);
            Assert.Contains("https://turbo.example/invite/1/game/0021900101/private_leaderboard/" + code, share.GetStringExtra(Intent.ExtraText));
        }
    }
}
