/*
 * Exposes Stopwatch's tick frequency and raw timestamp through Timing, so elapsed seconds are a
 * timestamp difference divided by Frequency.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;


namespace Turbo {
    class SystemTimer : Timing {
        public long Frequency {
            get { return Stopwatch.Frequency; }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public long GetTimestamp() {
            return Stopwatch.GetTimestamp();
        }
    }
}
