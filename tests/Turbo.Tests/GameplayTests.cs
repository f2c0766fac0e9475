/*
 * Tests the live game screen, using pushes sent through the server's control endpoint as input.
 * LaunchOnEntry puts game table 1 back into its second period, stores an entry with one athlete
 * drafted for that period, and launches with audio sync bypassed until Gameplay is in front. Each
 * test then pushes updates on the entry's, game table's or user's topic and reads the views. Push
 * runs the looper for ten seconds after posting, so the app has handled the update before any
 * assertion. The quick-play test drives its round with a clock the test sets.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Host = Android.App.AndroidHost;
using Newtonsoft.Json.Linq;
using NodaTime;
using Turbo.Database;
using Xunit;
using R = Turbo.Droid.Resource;

namespace Turbo.Tests
{
    /// <summary>The live game from the program's start, with the server stand-in's pushes as its input.</summary>
    public class GameplayTests : AppTests
    {
        public GameplayTests(GameServerFixture server) : base(server)
        {
        }

        /// <summary>
        /// A stored entry in the game in play, the debug record's audio sync bypass set, the app
        /// started on it: a quick-play entry comes straight to Gameplay, a full-game one through
        /// the draft's play button, past the microphone screen.
        /// </summary>
        async Task<JObject> LaunchOnEntry(bool quickPlay)
        {
            // The game runs in its second period, whatever an earlier test pushed.
            Store().ApplyPushedUpdate("game_tables:1", (System.Text.Json.Nodes.JsonObject)System.Text.Json.Nodes.JsonNode.Parse(
                "{\"updates\":[{\"path\":\"/game_tables/1\",\"body\":{\"current_period\":2,\"current_clock\":431.0,\"clock_ticking\":true}}]}"));
            // The entry is stored under a new temporary home for game 0021900101 and comes back as
            // JSON with access_token, id and game_table_id.
            var entry = await StoreEntry(DroidRulesTests.TemporaryHome(), "0021900101", quickPlay);
            // Marcus Vale (101, on court) drafted for the second period.
            await RestInterface.UpdateEntry((string)entry["access_token"], JArray.Parse("[null,101,null,null]"));
            Launch("--server", server.Address, "--bypass-audio-sync", "--seconds", "10");
            if (!quickPlay)
            {
                // The draft asks for the microphone first; its clock ticks, so the looper is only pumped.
                Find(R.Id.notNowBtn).PerformClick();
                Android.OS.Looper.MainLooper.Pump();
                Tap(R.Id.gameplay);
            }
            Assert.IsType<Turbo.Droid.Gameplay>(Host.FrontActivity);
            return entry;
        }

        /// <summary>Posts an update to the server's control endpoint; gives how many sockets it reached.</summary>
        int Push(string topic, string updates)
        {
            // The updates string is spliced in as the inside of a JSON array, so it can hold
            // several comma-separated objects. An empty string gives an empty array, which the
            // first test uses only to count the sockets reached.
            var body = "{\"topic\":\"" + topic + "\",\"payload\":{\"updates\":[" + updates + "]}}";
            // delivered is the number of sockets the server sent the push to.
            var delivered = (int)Call(HttpMethod.Post, "/control/push", null, JObject.Parse(body))["delivered"];
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(10));
            return delivered;
        }

        static string Text(int id)
        {
            return ((Android.Widget.TextView)Find(id)).Text;
        }

        static int LightsOn()
        {
            // Five lights are lit at the start and one goes dark for each turbo spent.
            return new[] { R.Id.light0, R.Id.light1, R.Id.light2, R.Id.light3, R.Id.light4 }
                .Count(id => ((Android.Widget.ImageView)Find(id)).ImageResource == R.Drawable.turbo_small_light);
        }

        [Fact]
        public async Task Bypass_EntryInPlayOpensGameplay_AndJoinsBothChannels()
        {
            var entry = await LaunchOnEntry(false);

            // A delivery count of 1 on each topic shows the app has joined both the entry channel
            // and the game table channel.
            Assert.Equal(1, Push("entries:" + entry["id"], ""));
            Assert.Equal(1, Push("game_tables:" + entry["game_table_id"], ""));
        }

        [Fact]
        public async Task PushedScore_ChangesThePeriodScoreAndTheClock()
        {
            var entry = await LaunchOnEntry(false);
            Assert.Equal("0.0", Text(R.Id.turbo_period_score));
            Assert.Equal("ON COURT", Text(R.Id.turbo_on_court_player_label));
            Assert.Equal("#3 Vale", Text(R.Id.gameplay_player_name));

            // His two points: the athlete's stats, the entry's score and the score message.
            Push("entries:" + entry["id"],
                "{\"path\":\"/athletes/101\",\"body\":{\"turbo_scoring\":[{\"point\":[{\"points\":2}],\"assist\":[{}]}]}}," +
                "{\"path\":\"/entries/" + entry["id"] + "\",\"body\":{\"score\":{\"total_score\":6.5,\"period_scores\":[0.0,6.5,0.0,0.0]}}}," +
                "{\"path\":\"/messages\",\"body\":{\"type\":\"score\",\"data\":{\"id\":\"m1\",\"wall_clock\":" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() * 1000 +
                ",\"type\":\"point\",\"total_points\":6.5,\"athlete_id\":\"101\",\"extra\":{},\"bonuses\":[]}}}");
            // A game clock of 300.0 seconds is shown as 05:00.
            Push("game_tables:" + entry["game_table_id"], "{\"path\":\"/game_tables/" + entry["game_table_id"] + "\",\"body\":{\"current_clock\":300.0}}");

            Assert.Equal("6.5", Text(R.Id.turbo_period_score));
            Assert.Equal("+6.5 field goal : Vale", Text(R.Id.turbo_scoring_action_message_label));
            // The points and assists shown come from the athlete's scoring: 2 points and 1 assist.
            Assert.Equal("2", Text(R.Id.gameplayHudStatsPoints));
            Assert.Equal("1", Text(R.Id.gameplayHudStatsAssists));
            Assert.Equal("05:00", Text(R.Id.turbo_clock));
        }

        /// <summary>A score message for Marcus Vale (101), sent now.</summary>
        static string ScoreMessage(string id, string type, double points)
        {
            // The points are formatted with the invariant culture, so a comma decimal separator
            // cannot break the JSON.
            return "{\"path\":\"/messages\",\"body\":{\"type\":\"score\",\"data\":{\"id\":\"" + id + "\",\"wall_clock\":" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() * 1000 +
                ",\"type\":\"" + type + "\",\"total_points\":" + points.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",\"athlete_id\":\"101\",\"extra\":{},\"bonuses\":[]}}}";
        }

        [Fact]
        public async Task PushedTurnover_IsShown_AndTheNextScoreStillPlaysOut()
        {
            var entry = await LaunchOnEntry(false);

            // The turnover is shown with its negative value; the score pushed after it has to wait
            // until the turnover's display ends.
            Push("entries:" + entry["id"], ScoreMessage("t1", "turnover", -1.0));
            RunUntil(() => Text(R.Id.turbo_scoring_action_message_label) == "-1.0 turnover : Vale");
            Push("entries:" + entry["id"], ScoreMessage("p1", "point", 2.0));

            // The turnover's celebration ends and the score queued behind it is shown.
            RunUntil(() => Text(R.Id.turbo_scoring_action_message_label) == "+2.0 field goal : Vale");
        }

        [Fact]
        public async Task TurboButton_SpendsOneTurbo_OnTheServerAndOnScreen()
        {
            var entry = await LaunchOnEntry(false);
            Assert.Equal(5, LightsOn());

            Tap(R.Id.turboButton);

            // One tap lowers the entry's team turbos from 5 to 4 in the store, and one light goes
            // dark on screen.
            Assert.Equal(4, (int)Store().FindEntryByToken((string)entry["access_token"])["remaining_turbos"]["team"]);
            Assert.Equal(4, LightsOn());
            Assert.Contains(Texts(), t => t.Id == "turboMultiplier" && t.Text.EndsWith("x"));
        }

        [Fact]
        public async Task TurboButton_WithTheClockStoppedOrNoneLeft_SpendsNothingAndSaysWhy()
        {
            var entry = await LaunchOnEntry(false);
            // Stopping the game clock makes the next turbo tap spend nothing.
            Push("game_tables:" + entry["game_table_id"], "{\"path\":\"/game_tables/" + entry["game_table_id"] + "\",\"body\":{\"clock_ticking\":false}}");

            Tap(R.Id.turboButton);
            Assert.Equal(5, (int)Store().FindEntryByToken((string)entry["access_token"])["remaining_turbos"]["team"]);
            Assert.Equal("CLOCK STOPPED", Text(R.Id.turbo_clock_state));

            // With the clock unchanged from the previous push and team turbos pushed down to 0,
            // the tap shows the no-turbos message.
            Push("entries:" + entry["id"], "{\"path\":\"/entries/" + entry["id"] + "\",\"body\":{\"remaining_turbos\":{\"team\":0}}}");
            Tap(R.Id.turboButton);
            Assert.Equal("You have no turbos left.", Text(R.Id.turbo_scoring_action_message_label));
        }

        [Fact]
        public async Task PushedEndOfGame_ShowsTheEndGameStats()
        {
            var entry = await LaunchOnEntry(false);

            // Period 4 with the clock at 0 and not ticking is the end of the game, which shows the
            // header and the next-game button.
            Push("game_tables:" + entry["game_table_id"], "{\"path\":\"/game_tables/" + entry["game_table_id"] + "\",\"body\":{\"current_period\":4,\"current_clock\":0.0,\"clock_ticking\":false,\"extra\":{\"home_points\":101,\"visitor_points\":97}}}");

            Assert.Equal("END OF GAME", Text(R.Id.headerLbl));
            Assert.Equal(Android.Views.ViewStates.Visible, Find(R.Id.nextGameBtn).Visibility);
        }

        [Fact]
        public async Task Back_AsksThroughTheLeaveGameModal_ThenLeaves()
        {
            await LaunchOnEntry(false);

            Host.FrontActivity.OnBackPressed();
            // The leave-game modal shows only after the looper has run.
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(5));
            Assert.Contains(("modal_error_body", "Do you want to leave this game?"), Texts());

            Tap(R.Id.btn_modal_YES);
            Assert.IsType<Turbo.Droid.Schedule>(Host.FrontActivity);
            // Leaving clears the stored auth token and returns to the lobby.
            Assert.Null(DatabaseInterface.GetAuthToken());
        }

        /// <summary>A clock the test sets.</summary>
        sealed class SetClock : IClock
        {
            /// <summary>
            /// Now starts at the real current time and is moved forward only by the test.
            /// </summary>
            public Instant Now = SystemClock.Instance.GetCurrentInstant();

            public Instant GetCurrentInstant()
            {
                return Now;
            }
        }

        [Fact]
        public async Task QuickPlayRoundEnd_OffersToPlayAgain()
        {
            await LaunchOnEntry(true);
            // The countdown ticks on the round's own timer, which the looper doesn't see.
            RunUntil(() => Text(R.Id.turbo_clock_state) == "Quick Play");
            var clock = new SetClock();
            // A separate round is started on the settable clock; the test expects 180 seconds to
            // take it past its end.
            var round = new QuickPlayGame(clock);
            round.StartQuickplayGame();

            clock.Now += Duration.FromSeconds(180);

            // The round checks its clock on a timer of its own, which the looper doesn't see.
            RunUntil(() => Texts().Contains(("end_game_msg", "You earned 0.0 FP! Want to play again?")));
            Tap(R.Id.button_yes);
            Assert.Empty(Host.Dialogs);
        }

        [Fact]
        public async Task LevelUpMessage_ShowsTheNewLevel()
        {
            await LaunchOnEntry(false);
            // The user's id names the topic that level-up awards are pushed on.
            string userId = UserShared.GetMyUserId();

            // The award carries new level 4, 150 XP since the prior level and an unlocked frame
            // named All-Star, which the three labels below show.
            Push("users:" + userId, "{\"path\":\"/users/" + userId + "\",\"body\":{\"type\":\"xp_award\",\"data\":{\"level_up\":{\"new_level\":4,\"regular_xp_since_prior_level\":150,\"base_soft_currency\":20,\"unlocked_frame_props\":{\"name\":\"All-Star\"}}}}}");

            Assert.Equal("4", Text(R.Id.level));
            Assert.Equal("XP earned 150 XP", Text(R.Id.xpEarnedMessage));
            Assert.Equal("You unlocked All-Star", Text(R.Id.frameUnlockedMessage));
        }
    }
}
