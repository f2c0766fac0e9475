/*
 * Exercises the app's shared logic without its screens: publish/subscribe delivery, routing
 * websocket updates into the entry, game-table and athlete data, updates held back by the audio
 * delay, delayed deep links, backoff waits, error-message choice and the minimum-version check.
 * Update and UpdateFrame build websocket frames, and LoadGame seeds entry 7 on table 3 so that
 * those paths find their targets. QueueDispatcher, ManualTimer and ManualScheduler replace thread
 * dispatch, the clock and scheduling, so a test advances time and runs pending work by hand. Tests
 * set static state (ApplicationState, PubSub, DeeplinkRouter, ExponentialBackoff), so several of
 * them reset it before returning.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PubSubLib;
using Turbo;
using Xunit;

namespace Turbo.Tests
{
    public class SharedLogicTests
    {
        /// <summary>
        /// Stores each dispatched call as a closure instead of running it, so a test can first
        /// check that nothing ran and then run it with Dequeue()().
        /// </summary>
        class QueueDispatcher : IDispatchToThread
        {
            public readonly Queue<Action> Queued = new Queue<Action>();

            public void DispatchToThread(Action<JObject> action, JObject obj)
            {
                // The argument is captured here, so the later run receives the very object that
                // was published.
                Queued.Enqueue(() => action(obj));
            }
        }

        /// <summary>
        /// A main-thread subscriber is reached only through the dispatcher: Publish leaves received
        /// empty until the test runs the queued closure.
        /// </summary>
        [Fact]
        public void PubSub_MainThreadSubscriberRunsOnlyThroughTheDispatcher()
        {
            var dispatcher = new QueueDispatcher();
            // The dispatcher is static on PubSub, so it stays set for tests that run after this
            // one.
            PubSub.MainThreadDispatcher = dispatcher;
            var owner = new object();
            var received = new List<string>();
            PubSub.SubscribeOnMainThread(owner, "test_main_thread", obj => received.Add((string)obj["v"]));

            PubSub.Publish("test_main_thread", new JObject { { "v", "a" } });

            Assert.Empty(received);
            dispatcher.Queued.Dequeue()();
            Assert.Equal(new[] { "a" }, received);
            // Removes the subscription from the static PubSub so that it does not outlive the
            // test.
            PubSub.Unsubscribe(owner);
        }

        /// <summary>
        /// The first subscriber throws, yet the second still gets the first publish. Publish
        /// without an object delivers null, which Assert.Null checks. Unsubscribe(owner) drops both
        /// subscriptions, so the second publish adds nothing and received holds exactly one item.
        /// </summary>
        [Fact]
        public void PubSub_ThrowingSubscriberDoesNotStopTheOthers_AndOwnerUnsubscribeEndsDelivery()
        {
            var owner = new object();
            var received = new List<JObject>();
            PubSub.Subscribe(owner, "test_channel", obj => throw new InvalidOperationException());
            PubSub.Subscribe(owner, "test_channel", obj => received.Add(obj));

            PubSub.Publish("test_channel");
            PubSub.Unsubscribe(owner);
            PubSub.Publish("test_channel", new JObject());

            Assert.Single(received);
            Assert.Null(received[0]);
        }

        /// <summary>
        /// One entry of a frame's update list: the path selects where the body goes. The tests pass
        /// timestamps in microseconds (Unix milliseconds times 1000).
        /// </summary>
        static JObject Update(string path, JToken body, long timestamp)
        {
            return new JObject { { "path", path }, { "body", body }, { "timestamp", timestamp } };
        }

        /// <summary>
        /// Wraps the updates in the frame shape that ReceivedMessage takes: an "update" event with
        /// rewrite false.
        /// </summary>
        static JObject UpdateFrame(params JObject[] updates)
        {
            return new JObject {
                { "topic", "entries:7" }, { "event", "update" }, { "ref", null },
                { "payload", new JObject { { "updates", new JArray(updates) }, { "rewrite", false } } }
            };
        }

        /// <summary>
        /// Entry 7 on table 3 with 5 team turbos, athletes 11 and 12 off court, and the table in
        /// period 1 with the clock at 600; later updates address these ids.
        /// </summary>
        static void LoadGame(TurboState state)
        {
            state.entriesGameData.SetEntryObject(JObject.Parse(
                "{\"id\":7,\"game_table_id\":3,\"is_quickplay\":false,\"name\":{\"display\":\"Me\"},\"athlete_ids\":[11,12,13,14]," +
                "\"remaining_turbos\":{\"team\":5},\"used_turbos\":[]}"));
            state.athletesGameData.SetAthletesList(JArray.Parse(
                "[{\"id\":11,\"first_name\":\"Ann\",\"last_name\":\"One\",\"in_play\":false},{\"id\":12,\"first_name\":\"Bea\",\"last_name\":\"Two\",\"in_play\":false}]"));
            state.gametableGameData.SetGametableObjectNoDelay(JObject.Parse(
                "{\"id\":3,\"done\":false,\"current_period\":1,\"current_clock\":600,\"entry_count\":1," +
                "\"game_type\":{\"starting_team_turbos\":6,\"turbo_cost\":1,\"period_change_turbo_behavior\":\"keep\"}}"));
        }

        /// <summary>
        /// One frame carries six updates, and each path goes to a different place. Entries,
        /// game_tables and athletes update the stored data. The leaderboard, users xp_award and
        /// messages score updates are published, and the score message is also queued on the entry.
        /// The assertions follow the call directly, so the routing happens before ReceivedMessage
        /// returns.
        /// </summary>
        [Fact]
        public void WebsocketUpdates_AreRoutedByPathIntoTheGameData()
        {
            var state = TestState.Fresh();
            LoadGame(state);
            // Subscribes before the frame arrives; the using declaration unsubscribes when the
            // test ends.
            using var published = new Published("updateTopLeaderboard", "updateNewLevel", "updatePoints", "athletesGameDataUpdate");
            // A current timestamp in microseconds, matching the convention Update uses.
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() * 1000;

            state.websocket.ReceivedMessage(UpdateFrame(
                Update("/entries/7", JObject.Parse("{\"remaining_turbos\":{\"team\":3},\"used_turbos\":[],\"score\":{\"total_score\":42.5}}"), now),
                Update("/game_tables/3", JObject.Parse("{\"current_period\":2,\"current_clock\":300,\"clock_ticking\":true,\"entry_count\":9}"), now),
                Update("/athletes/12", JObject.Parse("{\"id\":12,\"first_name\":\"Bea\",\"last_name\":\"Two\",\"in_play\":true}"), now),
                Update("/leaderboard/game/top?period=2", JArray.Parse("[{\"id\":7,\"rank\":1}]"), now),
                Update("/users/5", JObject.Parse("{\"type\":\"xp_award\",\"data\":{\"xp\":10,\"level_up\":{\"level\":2}}}"), now),
                Update("/messages/7", JObject.Parse("{\"type\":\"score\",\"data\":{\"id\":\"m1\",\"points\":2,\"wall_clock\":" + now + "}}"), now)));

            Assert.Equal(3, state.entriesGameData.GetRemainingTurbos());
            Assert.Equal(42.5, state.entriesGameData.GetTotalScore());
            Assert.Equal(2, state.gametableGameData.GetCurrentPeriod());
            Assert.True(state.gametableGameData.GetClockTicking());
            Assert.Equal(9, state.gametableGameData.GetEntryCount());
            Assert.True(state.athletesGameData.IsOnCourt(state.athletesGameData.GetAthleteForPeriod(2)));
            Assert.Single(published.Of("athletesGameDataUpdate"));
            Assert.Equal(1, (int)published.Of("updateTopLeaderboard")[0]["leaderboard"][0]["rank"]);
            Assert.Equal(2, (int)published.Of("updateNewLevel")[0]["level_up"]["level"]);
            Assert.Single(published.Of("updatePoints"));
            Assert.Equal("m1", (string)state.entriesGameData.DequeueMessage()["id"]);
        }

        /// <summary>
        /// Frequency is 10,000,000 ticks per second, so adding 20,000,000 to Now moves the clock
        /// two seconds.
        /// </summary>
        class ManualTimer : Timing
        {
            public long Now;
            public long Frequency { get { return 10000000; } }
            public long GetTimestamp() { return Now; }
        }

        /// <summary>
        /// Records the requested delay and callback instead of waiting; the test invokes Action
        /// itself. A Delay of -1 means nothing has been scheduled yet.
        /// </summary>
        class ManualScheduler : Scheduling
        {
            public int Delay = -1;
            public Action<Task> Action;
            public void Schedule(int millisecondsDelay, CancellationToken cancellationToken, Action<Task> action)
            {
                Delay = millisecondsDelay;
                Action = action;
            }
            public void Cancel(CancellationTokenSource cancelTokenSource) { }
        }

        /// <summary>
        /// Audio delay of 2 and a clock that starts at 50,000,000 ticks, which is 5 seconds at this
        /// timer's frequency.
        /// </summary>
        static (TurboState, ManualTimer, ManualScheduler, AudioSync) AudioSyncWithTwoSecondsDelay()
        {
            var state = TestState.Fresh();
            LoadGame(state);
            state.AudioDelay = 2;
            var timer = new ManualTimer { Now = 50000000 };
            var scheduler = new ManualScheduler();
            return (state, timer, scheduler, new AudioSync(state, timer, scheduler));
        }

        /// <summary>
        /// PutMessage holds the update: the period stays 1, and a run is scheduled after 2000 ms,
        /// the 2-second audio delay. Moving the clock two seconds and running the callback applies
        /// the update, so the period becomes 3.
        /// </summary>
        [Fact]
        public void AudioSync_HoldsAnUpdateUntilItsTimePlusTheAudioDelay()
        {
            var (state, timer, scheduler, audioSync) = AudioSyncWithTwoSecondsDelay();

            audioSync.PutMessage(Update("/game_tables/3", JObject.Parse("{\"current_period\":3,\"current_clock\":100}"), 1000000), false);

            Assert.Equal(1, state.gametableGameData.GetCurrentPeriod());
            Assert.Equal(2000, scheduler.Delay);

            timer.Now += 20000000;
            scheduler.Action(Task.CompletedTask);

            Assert.Equal(3, state.gametableGameData.GetCurrentPeriod());
        }

        /// <summary>
        /// Two score messages share the id s1. The second is passed with the rewrite flag true, and
        /// after the delay only one queued message remains, carrying 3 points rather than 2.
        /// </summary>
        [Fact]
        public void AudioSync_ScoreRewriteReplacesTheQueuedCopyInItsSlot()
        {
            var (state, timer, scheduler, audioSync) = AudioSyncWithTwoSecondsDelay();
            // POINTS is replaced with each message's point count before parsing.
            var score = "{\"type\":\"score\",\"data\":{\"id\":\"s1\",\"points\":POINTS,\"wall_clock\":1000000}}";

            audioSync.PutMessage(Update("/messages/7", JObject.Parse(score.Replace("POINTS", "2")), 1000000), false);
            audioSync.PutMessage(Update("/messages/7", JObject.Parse(score.Replace("POINTS", "3")), 1000000), true);
            timer.Now += 20000000;
            scheduler.Action(Task.CompletedTask);

            Assert.Equal(1, state.entriesGameData.GetMessageQueueCount());
            Assert.Equal(3, (int)state.entriesGameData.DequeueMessage()["points"]);
        }

        /// <summary>
        /// With no user, routing keeps the draft link pending. Once userInfo is set, routing
        /// consumes it. Its outcome arrives asynchronously, so the loop polls every 50 ms for up to
        /// about 5 seconds (100 tries).
        /// </summary>
        [Fact]
        public async Task Deeplink_DraftLinkWaitsForAUser_ThenAGameNotListedShowsNotFound()
        {
            var state = TestState.Fresh();
            using var published = new Published("show_deeplink_modal");
            DeeplinkRouter.DelayedDeepLink = new Uri("com.meltania.inplay://draft_link/G9?q1=11&q2=12");

            DeeplinkRouter.RouteDelayedDeeplink();
            Assert.NotNull(DeeplinkRouter.DelayedDeepLink);

            state.userInfo = JObject.Parse("{\"id\":5,\"vendor_id\":\"v\"}");
            DeeplinkRouter.RouteDelayedDeeplink();
            Assert.Null(DeeplinkRouter.DelayedDeepLink);

            for (int i = 0; i < 100 && published.Of("show_deeplink_modal").Count == 0; i++)
            {
                await Task.Delay(50);
            }
            Assert.Equal("deeplink_game_not_found", (string)published.Of("show_deeplink_modal")[0]["message_key"]);
        }

        /// <summary>
        /// With 3 failed attempts, every wait lies between 0 and 358.4 ms (7 × 51.2) and is a whole
        /// number of 51.2 ms slots. Rounding to six places absorbs floating error before the % 1
        /// check. Each call raises failedAttempts by one, so the last call leaves it at 4. At 60
        /// attempts the wait stays within 10,000 ms.
        /// </summary>
        [Fact]
        public void ExponentialBackoff_WaitsWholeSlotsWithinTheAttemptsRangeAndCapsAtTenSeconds()
        {
            ExponentialBackoff.failedAttempts = 3;
            for (int i = 0; i < 20; i++)
            {
                ExponentialBackoff.failedAttempts = 3;
                double ms = ExponentialBackoff.GetExponentialWaitTime().TotalMilliseconds;
                Assert.InRange(ms, 0, 358.4 + 0.001);
                Assert.Equal(0, Math.Round(ms / 51.2, 6) % 1);
            }
            Assert.Equal(4, ExponentialBackoff.failedAttempts);

            ExponentialBackoff.failedAttempts = 60;
            Assert.InRange(ExponentialBackoff.GetExponentialWaitTime().TotalMilliseconds, 0, 10000);
            // failedAttempts is static, so it is set back to 1 for later tests.
            ExponentialBackoff.failedAttempts = 1;
        }

        /// <summary>
        /// The checks run in priority order. custom_error wins over status 500, and a 500 alone
        /// gives temporary_problem. In a 422 body, remaining_turbos maps to no_remaining_turbos,
        /// and athlete_ids yields its own first message ahead of turbos_used. An empty errors
        /// object gives unknown_error.
        /// </summary>
        [Fact]
        public void ErrorMessages_CustomThenServerErrorThenTheFirstKnownField()
        {
            // Fresh sets the localizer to return the key itself, so the asserted strings are
            // message keys.
            TestState.Fresh();
            Func<string, JObject> errors = json => new JObject { { "statusCode", 422 }, { "body", JObject.Parse(json) } };

            Assert.Equal("offline", ErrorHandling.ReturnErrorMessage(new JObject { { "custom_error", "offline" }, { "statusCode", 500 } }));
            Assert.Equal("temporary_problem", ErrorHandling.ReturnErrorMessage(new JObject { { "statusCode", 500 } }));
            Assert.Equal("no_remaining_turbos", ErrorHandling.ReturnErrorMessage(errors("{\"errors\":{\"remaining_turbos\":[\"must be positive\"]}}")));
            Assert.Equal("not a key", ErrorHandling.ReturnErrorMessage(errors("{\"errors\":{\"athlete_ids\":[\"not a key\"],\"turbos_used\":[\"x\"]}}")));
            Assert.Equal("unknown_error", ErrorHandling.ReturnErrorMessage(errors("{\"errors\":{}}")));
        }

        /// <summary>
        /// Fresh points the server address at a closed port, so no answer comes, and the check
        /// still reports the version as valid.
        /// </summary>
        [Fact]
        public async Task MinimumAppVersion_WithoutAnAnswerCountsAsSupported()
        {
            TestState.Fresh();

            Assert.True(await MainShared.IsValidMinimumAppVersion("android", "1.0"));
        }
    }
}
