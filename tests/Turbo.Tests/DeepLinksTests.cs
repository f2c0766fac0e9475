/*
 * Feeds deferred deep links to the running app and checks where each one ends. Each test launches
 * a new player and passes a link to the attribution SDK through Answer. It then waits with
 * RunUntil for the result, either on screen or on the server. Server state is read through Call,
 * using the device id from the app's state, and the stored entry is looked up by the auth token
 * the app saved. The invite test answers the same link twice, to check that a second link for a
 * game already joined only brings the app to the front.
 */
using System.Linq;
using System.Net.Http;
using Com.Adjust.Sdk;
using Newtonsoft.Json.Linq;
using Turbo.Database;
using Turbo.Droid;
using Xunit;
using Host = Android.App.AndroidHost;

namespace Turbo.Tests
{
    /// <summary>
    /// Deep links from the program's start: the attribution service answers the app's session with
    /// a deferred link, which its listener routes once the user exists, to where each route ends.
    /// </summary>
    public class DeepLinksTests : AppTests
    {
        public DeepLinksTests(GameServerFixture server) : base(server)
        {
        }

        static void Answer(string link)
        {
            // The link is parsed into a platform Uri and handed to Adjust as its deferred deep
            // link.
            Adjust.AnswerDeferredDeeplink(Android.Net.Uri.Parse(link));
        }

        /// <summary>Whether the server has this device's user following the user.</summary>
        bool Following(int userId)
        {
            // Each call fetches the full following list from the server, so it can be polled
            // inside RunUntil and shows the latest state every time.
            return Call(HttpMethod.Get, "/api/v1/users/following", ApplicationState.TurboState.DeviceId).Any(u => (int)u["user_id"] == userId);
        }

        [Fact]
        public void ADeferredDraftLink_OpensDraftForItsGame()
        {
            LaunchNewPlayer();

            // The link carries the game's external id and two athlete ids as q1 and q2. The test
            // expects game table 2, with those ids in the first two slots and the last two empty:
            // [301,302,null,null].
            Answer("com.meltania.inplay://draft_link/0021900102?q1=301&q2=302");

            RunUntil(() => Host.Activities.Any(a => a is Draft));
            Assert.Equal(2, (int)ApplicationState.TurboState.audioSync.GetStaticGameTable()["id"]);
            // The saved entry must match the game table the app chose and the lineup taken from
            // the link.
            var entry = Store().FindEntryByToken(DatabaseInterface.GetAuthToken());
            Assert.Equal(2, (int)entry["game_table_id"]);
            Assert.Equal("[301,302,null,null]", entry["athlete_ids"].ToJsonString());
        }

        [Fact]
        public void AGameInviteWithItsLeaderboard_JoinsIt_AndOnceInItOnlyBringsTheAppToTheFront()
        {
            const string invite = "com.meltania.inplay://invite/2/game/0021900102/private_leaderboard/FRIENDS1";
            LaunchNewPlayer();
            Answer(invite);
            RunUntil(() => Host.Activities.Any(a => a is Draft));
            // Draft is already among the activities, but the microphone screen sits over it until
            // not now is tapped.
            TapUntil(Resource.Id.notNowBtn, () => Host.FrontActivity is Draft);
            var draft = Host.FrontActivity;
            var entry = Store().FindEntryByToken(DatabaseInterface.GetAuthToken());
            Assert.Equal("FRIENDS1", (string)entry["private_leaderboard_code"]);
            // The link's invite/2 part makes the player follow user 2, which happens on the server
            // after the draft opens.
            RunUntil(() => Following(2));

            // The recorder is opened just before the second answer, so only that link's message is
            // counted. The using declaration disposes it when the test ends.
            using var published = new Published("bring_android_app_to_front");
            Answer(invite);

            RunUntil(() => published.Of("bring_android_app_to_front").Count == 1);
            // One extra pump lets any activity start queued with the message happen before the
            // checks below.
            Android.OS.Looper.MainLooper.Pump();
            // The same Draft instance is still in front, there is no second Draft and no dialog,
            // so the repeated link changed nothing else.
            Assert.Same(draft, Host.FrontActivity);
            Assert.Single(Host.Activities, a => a is Draft);
            Assert.Empty(Host.Dialogs);
        }

        [Fact]
        public void ATicketInviteLink_FulfilsTheFriendsInvite()
        {
            // A second seeded device buys ticket 1, and the first invite code on the new ticket
            // goes into the link.
            var ticket = Call(HttpMethod.Post, "/api/v1/user_tickets", "seed-device-2", new JObject { { "ticket_id", 1 } });
            LaunchNewPlayer();

            Answer("com.meltania.inplay://ticket_invite?invite_code=" + ticket["invites"][0]["code"]);

            // The local function reads the invite again on each call, so RunUntil sees the
            // server's latest status.
            JToken Invite() => Call(HttpMethod.Get, "/api/v1/user_tickets", "seed-device-2").Single(t => (int)t["id"] == (int)ticket["id"])["invites"][0];
            RunUntil(() => (string)Invite()["status"] == "fulfilled");
            // Both ids are compared as strings, whatever JSON type each side carries.
            Assert.Equal(ApplicationState.TurboState.userInfo.SelectToken("id").ToString(), Invite()["fulfilled_by_id"].ToString());
        }

        [Fact]
        public void AnInviteToTheApp_FollowsTheInviter()
        {
            LaunchNewPlayer();

            // An invite with no game part only follows user 3.
            Answer("com.meltania.inplay://invite/3");

            RunUntil(() => Following(3));
        }

        [Fact]
        public void AProfileLink_FollowsThatUser_AndOpensTheirProfile()
        {
            LaunchNewPlayer();

            Answer("com.meltania.inplay://profile/3/follow");

            RunUntil(() => Host.FrontActivity is Profiles);
            // The profile screen receives the user as a JSON string extra, and its user_id must be
            // the one in the link.
            Assert.Equal(3, (int)JObject.Parse(Host.FrontActivity.Intent.GetStringExtra("userJsonStr"))["user_id"]);
            // This is checked once, without polling, because the follow has to be finished by the
            // time the profile is in front.
            Assert.True(Following(3));
        }
    }
}
