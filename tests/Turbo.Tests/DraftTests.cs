/*
 * Exercises the draft screen of the seed's first game as a new player. JoinTheDraft goes from the
 * lobby through the game choice and the microphone screen to Draft, and waits until the athlete
 * list has rows. The read helpers walk the athlete and lineup recycler views by child index, so
 * they see only the rows that are attached. Draft moves a card by sending touch events, then a
 * drag and a drop through the host, and waits until both lists show the change. SavedLineup reads
 * the lineup that the store keeps for the app's auth token, so the screen and the saved entry can
 * be checked against each other.
 */
using System;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Turbo.Database;
using Turbo.Droid;
using Xunit;
using Host = Android.App.AndroidHost;

namespace Turbo.Tests
{
    /// <summary>The draft of a game a new player joins from the lobby (game table 1 of the seed, in its 2nd quarter).</summary>
    public class DraftTests : AppTests
    {
        public DraftTests(GameServerFixture server) : base(server)
        {
        }

        /// <summary>A new player joins the lobby's first game and answers the microphone screen with the button.</summary>
        void JoinTheDraft(int microphoneAnswer)
        {
            LaunchNewPlayer();
            Tap(Resource.Id.play);
            TapUntil(Resource.Id.fullgame_button_text, () => Host.FrontActivity is AudioSyncActivity);
            // Waiting on Athletes().Length, and not only on Draft being in front, makes sure the
            // roster has loaded before any test reads it.
            TapUntil(microphoneAnswer, () => Host.FrontActivity is Draft && Athletes().Length > 0);
        }

        static RecyclerView List(int id) => (RecyclerView)Find(id);

        static View[] Athletes()
        {
            var list = List(Resource.Id.athleteRecyclerView);
            // ChildCount counts only attached children, so a long list would be seen only as far
            // as it is laid out.
            return Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt).ToArray();
        }

        static string[] Names(int listId, int nameId)
        {
            var list = List(listId);
            // Each row's text view is looked up by nameId, so both lists can be read with one
            // helper using different view ids.
            return Enumerable.Range(0, list.ChildCount).Select(i => list.GetChildAt(i).FindViewById<TextView>(nameId).Text).ToArray();
        }

        static string[] AthleteNames() => Names(Resource.Id.athleteRecyclerView, Resource.Id.athlete_Name);

        static string[] Lineup() => Names(Resource.Id.lineup_recyclerView, Resource.Id.opp_game_list_item_abbrev);

        /// <summary>
        /// Single throws when no card, or more than one card, shows that last name.
        /// </summary>
        static View Card(string lastName) => Athletes().Single(c => c.FindViewById<TextView>(Resource.Id.athlete_Name).Text == lastName);

        /// <summary>Swipes the athlete's card up out of the list and lets go of it over the quarter's slot.</summary>
        static void Draft(string lastName, int quarter)
        {
            var card = Card(lastName);
            // A down at (100,300) and a move to (100,200) 50 ms later make a 100-pixel upward
            // swipe, which is what starts the card's drag.
            card.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 100, 300, 0));
            card.DispatchTouchEvent(MotionEvent.Obtain(0, 50, MotionEventActions.Move, 100, 200, 0));
            // Pumping once lets the drag begin before the host moves and drops it.
            Android.OS.Looper.MainLooper.Pump();
            var slot = new Android.Graphics.Rect();
            // The drop target is the center of the lineup row at index quarter, where 0 is the 1st
            // quarter.
            List(Resource.Id.lineup_recyclerView).GetChildAt(quarter).GetHitRect(slot);
            Host.DragTo(slot.CenterX(), slot.CenterY());
            Host.Drop(slot.CenterX(), slot.CenterY());
            // The drop is done once the slot shows the name and the roster no longer lists it.
            RunUntil(() => Lineup()[quarter] == lastName && !AthleteNames().Contains(lastName));
        }

        string SavedLineup() => Store().FindEntryByToken(DatabaseInterface.GetAuthToken())["athlete_ids"].ToJsonString();

        [Fact]
        public void Draft_ListsTheRoster_AndShowsTheChosenAthlete()
        {
            // soundsGood answers yes on the microphone screen, whereas the other tests use
            // notNowBtn.
            JoinTheDraft(Resource.Id.soundsGood);

            // The seeded roster of both teams, best average first.
            Assert.Equal(new[] { "Fisk", "Vale", "Holloway", "Brandt", "Achterberg", "Lindqvist", "Okafor", "Moreno" }, AthleteNames());
            Assert.Contains(("athlete_score", "31.2"), Texts());
            Assert.Contains(("athlete_inactiveReason", "Ankle"), Texts());
            // The lineup rows are labeled by quarter and start empty.
            Assert.Equal(new[] { "1st", "2nd", "3rd", "4th" }, Names(Resource.Id.lineup_recyclerView, Resource.Id.opp_game_list_item_status));
            // The draft is open: no countdown over the list.
            RunUntil(() => ((TextView)Find(Resource.Id.draftCompleteMsg)).Text.StartsWith("draft starts in"));
            Assert.Equal(ViewStates.Gone, Find(Resource.Id.draftCompleteMsg).Visibility);

            // The average counts up to the athlete's.
            TapUntil(Card("Vale"), () => Texts().Contains(("bottomDraftPlayerPPGLeft", "31")));
            Assert.Contains(("bottomDraftPlayerName", "Marcus Vale"), Texts());
            Assert.Contains(("bottomDraftPlayerTeamName", "Harbor City Gulls"), Texts());
            Assert.Contains(("bottomDraftPlayerPPGRight", ".2"), Texts());
            Assert.Contains(("playerStatsMainLeftTopGraphLabel", "8.1"), Texts());
            Assert.Contains(("playerStatsMainRightBottomGraphLabel", "7.5"), Texts());
        }

        [Fact]
        public void PickingFourAthletes_SavesTheLineup_AndPlayOpensGameplay()
        {
            JoinTheDraft(Resource.Id.notNowBtn);
            // The play button stays hidden until the lineup is full.
            Assert.Equal(ViewStates.Gone, Find(Resource.Id.gameplay).Visibility);

            Draft("Vale", 0);
            Draft("Fisk", 1);
            Draft("Holloway", 2);
            Draft("Brandt", 3);

            // The saved ids follow slot order: 101, 201, 205 and 103 are the four athletes dragged
            // into quarters 0 to 3.
            Assert.Equal("[101,201,205,103]", SavedLineup());
            Assert.Equal(new[] { "Vale", "Fisk", "Holloway", "Brandt" }, Lineup());
            // The remaining roster keeps its original order, with the drafted athletes removed.
            Assert.Equal(new[] { "Achterberg", "Lindqvist", "Okafor", "Moreno" }, AthleteNames());

            // The button appears only after all four quarters are filled, and that can take a
            // while.
            RunUntil(() => Find(Resource.Id.gameplay).Visibility == ViewStates.Visible);
            TapUntil(Resource.Id.gameplay, () => Host.FrontActivity is Gameplay);
            // Completing the draft records the draft-complete event with Adjust.
            Assert.Contains(Com.Adjust.Sdk.Adjust.TrackedEvents, e => e.EventToken == AdjustConstants.DraftComplete());
        }

        [Fact]
        public void DroppingOnAFilledQuarter_SwapsTheAthletes()
        {
            JoinTheDraft(Resource.Id.notNowBtn);
            Draft("Vale", 1);

            // Athlete 102 is dropped on slot 1, which already holds 101. It takes the slot, 101
            // goes back to the roster, and the saved lineup becomes [null,102,null,null].
            Draft("Okafor", 1);

            Assert.Equal("[null,102,null,null]", SavedLineup());
            Assert.Contains("Vale", AthleteNames());
        }

        [Fact]
        public void Back_ThenYes_LeavesTheGameForTheLobby()
        {
            JoinTheDraft(Resource.Id.notNowBtn);

            // Back does not leave at once: it opens a confirm modal, which the test waits for.
            Host.FrontActivity.OnBackPressed();
            RunUntil(() => Texts().Contains(("btn_modal_YES", "YES")));

            TapUntil(Resource.Id.btn_modal_YES, () => Host.FrontActivity is Schedule);
            Assert.DoesNotContain(Host.Activities, a => a is Draft);
            // Leaving the game clears the stored auth token.
            Assert.Null(DatabaseInterface.GetAuthToken());
        }
    }
}
