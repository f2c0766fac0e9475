/*
 * Runs a three-minute quick-play round. A self-rescheduling task ticks every 80 ms, publishes the
 * remaining time once per whole second, and publishes game over when 180 seconds have passed. The
 * score shown is the total entry score minus the total captured when the round began. Start, stop
 * and restart share the complete flag, which both ends the tick loop and marks the round as
 * finished.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PubSubLib;
using NodaTime;

namespace Turbo
{
    public class QuickPlayGame
    {
        /// <summary>
        /// Injected so tests can drive time; the public constructor supplies the system clock.
        /// </summary>
        private IClock clock; 
        private double qpStartTime;
        private double qpPrevTime;
        private double qpScoreRoundStart;
        private bool complete;

        /// <summary>
        /// Chains to the clock constructor first and then records the starting score; the internal
        /// constructor on its own leaves the baseline at 0.
        /// </summary>
        public QuickPlayGame() 
            : this(SystemClock.Instance)
        {
            qpScoreRoundStart = ApplicationState.TurboState.entriesGameData.GetTotalScore();
            complete = false;
        }

        internal QuickPlayGame(IClock clock)
        {
            this.clock = clock;
        }

        public void StartQuickplayGame()
        {
            qpStartTime = GetTimeSince1970(clock.GetCurrentInstant());
            qpPrevTime = qpStartTime;

            CancellationTokenSource cts = new CancellationTokenSource();

            // Kick off recursive timer
            Action<Task> repeatAction = null;
            // Each tick checks complete before doing any work and then schedules the next tick, so
            // setting complete stops the loop at the following tick.
            repeatAction = (ignored1) =>
            {
                if (complete)
                {
                    return;
                }

                // Do some work;
                Execute();

                // Restart the timer and set up continuations again
                Task.Delay(80, cts.Token).ContinueWith(ignored2 => repeatAction(ignored2));
            };

            // Start the first tick
            Task.Delay(80, cts.Token).ContinueWith((ignored) => repeatAction(ignored));
        }

        public void StopQuickplayGame()
        {
            complete = true;
        }

        public void RestartQuickplayGame()
        {
            qpScoreRoundStart = ApplicationState.TurboState.entriesGameData.GetTotalScore();
            complete = false;

            // The baseline and the flag are reset before starting, because a flag still set would
            // stop the new loop on its first tick.
            StartQuickplayGame();
        }

        public string GetScore()
        {
            // Points earned this round: a total of 57.3 with a baseline of 40 gives "17.3".
            string score = (ApplicationState.TurboState.entriesGameData.GetTotalScore() - qpScoreRoundStart).ToString("N1");
            return score;
        }

        /// <summary>
        /// Republishes a zeroed clock and game over, so a screen that resumes after the round has
        /// ended still shows its end state.
        /// </summary>
        public void GameplayDidResume()
        {
            if (complete)
            {
                PublishCountdown(0);
                PublishGameOver();
            }
        }

        internal void Execute()
        {
            double now = GetTimeSince1970(clock.GetCurrentInstant());
            double timeSinceGameStart = now - qpStartTime;
            // Times are whole seconds, so this check is true once per second. Starting at 1000
            // with now at 1061, 119 seconds remain and the clock shows "1:59".
            if (now > qpPrevTime) //count down every second
            {
                qpPrevTime = now;
                double timeLeft = 180 - timeSinceGameStart;
                PublishCountdown(timeLeft);
            }
            // The countdown for the same tick is published first, so at 180 seconds "0:00" goes
            // out before game over.
            if (timeSinceGameStart >= 180 && !complete) //game over, dude
            {
                complete = true;
                PublishGameOver();
            }
        }

        private void PublishCountdown(double timeLeft)
        {
            JObject pubSubParameters = new JObject();
            pubSubParameters.Add("time", GetCountdownClock(timeLeft));
            PubSub.Publish("QuickPlayCountdownClock", pubSubParameters);
        }

        private void PublishGameOver()
        {
            JObject pubSubParameters = new JObject();
            pubSubParameters.Add("time", "GAME OVER");
            PubSub.Publish("QuickPlayGameOver", pubSubParameters);
        }

        private string GetCountdownClock(double timeLeft)
        {
            TimeSpan ts = TimeSpan.FromSeconds(timeLeft);
            string timeLeftText = ts.ToString(@"m\:ss");
            return timeLeftText;
        }

        private static double GetTimeSince1970(Instant instant)
        {
            // The long division drops the fraction before conversion, so the result is always a
            // whole number of seconds.
            double timeInSeconds = instant.ToUnixTimeTicks()/10000000L;
            return timeInSeconds;
        }
    }
}
