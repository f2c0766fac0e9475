/*
 * Drives the tournament and prize screens of the running app as the seeded player, against the
 * shared game server. OpenSettings gives the app a new home, writes the device id into it and then
 * launches to the lobby's settings dialog. OpenTournaments goes on from there to the tournaments
 * list, where each test taps rows and buttons and reads the texts on screen. Browser openings are
 * checked through the last intent the host recorded, so LastBrowsed is read right after the tap
 * that sent it.
 */
using System;
using System.IO;
using System.Linq;
using Android.Content;
using Turbo.Droid;
using Xunit;

namespace Turbo.Tests
{
    /// <summary>
    /// Tournaments and prizes from the lobby's settings menu, as the seeded player (seed-device-1)
    /// who played two games of the season's tournament and won a prize in a finished game and in
    /// the finished tournament.
    /// </summary>
    public class ContestsTests : AppTests
    {
        /// <summary>
        /// The fixture goes to AppTests, whose server field gives the address that OpenSettings
        /// passes to Launch.
        /// </summary>
        public ContestsTests(GameServerFixture server) : base(server)
        {
        }

        /// <summary>
        /// The lobby and the settings menu over it, as the seeded player. While the lobby shows, its
        /// clock ticks every second, so the looper is run until what is awaited is there.
        /// </summary>
        void OpenSettings()
        {
            // The id file goes into the new home's Documents folder before Launch, so the app
            // starts as the seeded player rather than as a new one.
            var home = DroidRulesTests.TemporaryHome();
            File.WriteAllText(Path.Combine(home, "Documents", ".advertising_id"), "seed-device-1");
            Launch("--server", server.Address);
            // A condition, not a fixed wait, ends each step: play must bring Schedule to the
            // front, and settings must put up a dialog.
            TapUntil(Resource.Id.play, () => Android.App.AndroidHost.FrontActivity is Schedule);
            TapUntil(Resource.Id.settings, () => Android.App.AndroidHost.Dialogs.Count > 0);
        }

        void OpenTournaments()
        {
            OpenSettings();
            // A single tap is enough here, because the tournaments activity is asserted to be in
            // front right after it.
            Tap(Resource.Id.settings_item_long_term);
            Assert.IsType<LTContests>(Android.App.AndroidHost.FrontActivity);
        }

        static string LastBrowsed()
        {
            // The latest sent intent must be a view action, and its data is the address it opens.
            // Last throws if nothing has been sent yet.
            var intent = Android.App.AndroidHost.SentIntents.Last();
            Assert.Equal(Intent.ActionView, intent.Action);
            return intent.Data.ToString();
        }

        [Fact]
        public void SeededContest_IsListedWithItsRankAndScore_AndItsRulesOpenInTheBrowser()
        {
            OpenTournaments();
            // Only section titles and detail lines are kept, in screen order, so the expected
            // array mixes the headings Tournaments and Prizes with the rows under them.
            var rows = Texts().Where(t => t.Id == "contests_title" || t.Id == "long_term_list_detail").Select(t => t.Text);
            Assert.Equal(new[] { "Tournaments", "Season Showdown", "Ongoing", "Opening Night", "Winner", "Prizes", "$50 gift card" }, rows);

            // A row is found by its title text. The ongoing tournament opens the Contests screen
            // with the player at rank 2 of 3.
            TapRow(Resource.Id.contests_list, Resource.Id.contests_title, "Season Showdown");

            Assert.IsType<Contests>(Android.App.AndroidHost.FrontActivity);
            Assert.Contains(("contests_title", "Showdown"), Texts());
            Assert.Contains(("user_rank", "RANK 2"), Texts());
            // 99.50 is the sum of the two games that ContestPoints lists: 61.00 + 38.50.
            Assert.Contains(("user_score", "99.50"), Texts());
            Assert.Contains(("total_ranks", "3 Participants"), Texts());
            // Prize rows read in pairs: a rank or rank range, then its prize.
            Assert.Equal(new[] { "RANK 1", "$500 gift card", "RANK 2-3", "$250 gift card" },
                Texts().Where(t => t.Id.StartsWith("contests_list_row_")).Select(t => t.Text));
            // The tournament is still ongoing, so there is nothing to redeem.
            Assert.DoesNotContain(Texts(), t => t.Id == "contest_prize_redeem_btn");

            Tap(Resource.Id.see_contest_rules_btn);
            Assert.Equal("https://rebrand.ly/contestrules", LastBrowsed());
        }

        [Fact]
        public void ContestPoints_ShowTheGamesThatScored()
        {
            OpenTournaments();
            TapRow(Resource.Id.contests_list, Resource.Id.contests_title, "Season Showdown");

            // The ranks button leads from the tournament to its per-game points.
            Tap(Resource.Id.contests_seeRanks_btn);

            Assert.IsType<ContestPoints>(Android.App.AndroidHost.FrontActivity);
            Assert.Equal(new[] { "1st", "61.00", "2nd", "38.50" },
                Texts().Where(t => t.Id == "contest_points_list_row_fcpgame_no" || t.Id == "contest_points_list_row_score").Select(t => t.Text));
            // The last text pair is the total row: "-" stands where a game ordinal would be, and
            // 99.50 matches user_score on the Contests screen.
            Assert.Equal(("-", "99.50"), Texts().Last());
        }

        [Fact]
        public void Prize_ShowsItsDetails_AndRedeemOpensItsAddress()
        {
            OpenTournaments();

            // Prizes sit in the same list as tournaments, so the same TapRow call finds the prize
            // by its title.
            TapRow(Resource.Id.contests_list, Resource.Id.contests_title, "$50 gift card");

            Assert.IsType<Prizes>(Android.App.AndroidHost.FrontActivity);
            Assert.Contains(("prize_detail_header", "Sunport Flares vs. Harbor City Gulls"), Texts());
            Assert.Contains(("prize_detail_subheader", "Game Tournament"), Texts());
            Assert.Contains(("contests_list_row_title", "$50 gift card"), Texts());
            Tap(Resource.Id.contest_prize_redeem_btn);
            Assert.Equal("https://prizes.example/redeem", LastBrowsed());
        }

        [Fact]
        public void FinishedContest_ShowsThePrizeWon_AndRedeemOpensItsAddress()
        {
            OpenTournaments();

            TapRow(Resource.Id.contests_list, Resource.Id.contests_title, "Opening Night");

            // The message text holds an embedded newline, so the match has to be exact.
            Assert.Contains(("contest_prize", "You won a prize! \nPlease redeem your $50 gift card by tapping Redeem."), Texts());
            Tap(Resource.Id.contest_prize_redeem_btn);
            Assert.Equal("https://prizes.example/redeem", LastBrowsed());
        }

        [Fact]
        public void SettingsBadge_CountsThePrizesNotYetSeen()
        {
            OpenSettings();
            // The badge appears only after the prizes come back from the server, so the test polls
            // for it.
            RunUntil(() => Texts().Contains(("new_awards_badge", "1")));

            // Visiting the tournaments screen is what the test expects to clear the unseen count.
            Tap(Resource.Id.settings_item_long_term);
            TapUntil(Resource.Id.back_button, () => Android.App.AndroidHost.FrontActivity is Schedule);
            // The dialog is closed and opened again so the settings menu is built anew after the
            // visit.
            TapUntil(Resource.Id.settings_close_button, () => Android.App.AndroidHost.Dialogs.Count == 0);
            TapUntil(Resource.Id.settings, () => Android.App.AndroidHost.Dialogs.Count > 0);
            // The badge is set, if at all, once the prizes are back from the server.
            AndroidHost.Launcher.RunLooper(TimeSpan.FromSeconds(5));

            // The item itself must still be shown, so a missing badge cannot come from a missing
            // menu.
            Assert.Contains(Texts(), t => t.Id == "settings_item_long_term");
            Assert.DoesNotContain(Texts(), t => t.Id == "new_awards_badge");
        }
    }
}
