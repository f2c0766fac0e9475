/*
 * Computes a turbo multiplier between 1 and 5 that falls as a 48-second turbo window runs, and
 * freezes while the game clock is stopped. The constructor records the start time and derives
 * seconds already into turbo from the active turbo time left. GetTurboMultiplier reads the
 * position through GetTimeLeftInSeconds. That method detects clock stops and restarts between
 * calls and keeps the stoppage state in fields.
 */
using System;
using NodaTime;

namespace Turbo{
    public class TurboMultiplierShared{
        DateTime turboStart;
        DateTime gameStoppageTimeAccumulator;

        float secondsIntoTurbo;
        float persistSecondsWhileClockIsStopped;

        bool gameClockHasStopped;

        public TurboMultiplierShared():this(
            ApplicationState.TurboState.gametableGameData,
            SystemClock.Instance, 
            ApplicationState.TurboState.entriesGameData.GetTotalTurboTimeLeft()){}

        public TurboMultiplierShared(ClockTicking clockTickingTemp, IClock clock, double totalTurboTimeLeft){
            turboStart = DateTime.UtcNow;

            persistSecondsWhileClockIsStopped = -1;

            gameClockHasStopped = false;

            // A negative active time left starts at 0 seconds in. Otherwise 40 seconds left, for
            // example, means 8 seconds have already passed.
            if (ApplicationState.TurboState.entriesGameData.GetActiveTurboTimeLeft() < 0) {
                secondsIntoTurbo = 0;
            } else {
                secondsIntoTurbo = 48 - ApplicationState.TurboState.entriesGameData.GetActiveTurboTimeLeft();
            }
        }

        /// <summary>
        /// With T as the seconds since turbo began, percentOfGame works out to (48 - T) / 24,
        /// because the 0.2 divisor cancels timeStep. Two parabolic arcs then give the value,
        /// clamped to [1, 5]. For T of 0, 12, 24, 36 and 48 the result is 5, 4.5, 3, 1.5 and 1.
        /// </summary>
        public double GetTurboMultiplier() {
            const float PEAK_MULTIPLIER = 5;
            const float MIN_MULTIPLIER = 1;

            var secondsLeftInTurbo = Math.Abs(GetTimeLeftInSeconds());

            float timeDur = 48f;
            float timeStep = 0.2f;
            float curvature = -4f;

            float secondsIntoGame = 48f - (float)secondsLeftInTurbo;
            float percentOfGame = secondsIntoGame / 0.2f * timeStep / (timeDur * .5f);

            float y = 0;
            if(percentOfGame < 1) {
                y = curvature / 2f * percentOfGame * percentOfGame + PEAK_MULTIPLIER;
            }
            else {
                y = -curvature / 2f * ((percentOfGame - 1) * (percentOfGame - 3) - 1) + PEAK_MULTIPLIER;
            }

            var rv = (PEAK_MULTIPLIER + MIN_MULTIPLIER) - Math.Abs(y);

            if(rv > PEAK_MULTIPLIER)
                rv = 5;

            if(rv < MIN_MULTIPLIER)
                rv = 1;

            return rv;
        }

        /// <summary>
        /// Returns minus the seconds since turbo effectively began: elapsed wall time plus
        /// secondsIntoTurbo, less any finished stoppages. The caller takes the absolute value.
        /// </summary>
        private double GetTimeLeftInSeconds() {
            var clockTicking = ApplicationState.TurboState.gametableGameData.GetClockTicking();
            var now = DateTime.UtcNow;

            var turboStartInMs = this.turboStart - now;

            // The first call that sees the clock stopped freezes the current value and records the
            // stop time. Later calls while stopped return that value. A stop that starts and ends
            // between two calls is never seen, so its time counts as elapsed.
            if(clockTicking == false && gameClockHasStopped == false) {
                persistSecondsWhileClockIsStopped = (float)turboStartInMs.TotalSeconds - this.secondsIntoTurbo;

                gameClockHasStopped = true;

                this.gameStoppageTimeAccumulator = DateTime.UtcNow;
            } else if (clockTicking == true && gameClockHasStopped == true) {
                gameClockHasStopped = false;

                var durationTurboStoppage = this.gameStoppageTimeAccumulator - DateTime.UtcNow;

                secondsIntoTurbo = secondsIntoTurbo + (float)durationTurboStoppage.TotalSeconds;
            }

            if(clockTicking == false) {
                if(Equals(persistSecondsWhileClockIsStopped, -1)) {
                    persistSecondsWhileClockIsStopped = (float)turboStartInMs.TotalSeconds - this.secondsIntoTurbo;
                }

                return persistSecondsWhileClockIsStopped;
            } else {
                return turboStartInMs.TotalSeconds - this.secondsIntoTurbo;
            }                                                                           
        }
    }
}
