/*
 * Returns a random wait that grows as failedAttempts rises, and every call increments
 * failedAttempts. Example: failedAttempts 1 gives 0 or 51.2 ms, and failedAttempts 3 gives up to
 * 7×51.2=358.4 ms. Waits above 10000 ms are clamped to 10000 ms.
 */
using System;

namespace Turbo
{
	public class ExponentialBackoff
	{
		static double kFactor = 51.2;
		static double kMax = 10000;
		public static int failedAttempts = 1;

		public static TimeSpan GetExponentialWaitTime()
		{
			Random rand = new Random();
			double maxWaitTime = Math.Pow(2, failedAttempts) -1;

            if (maxWaitTime > 10000) {
                maxWaitTime = 10000;
            }
            
			double randomMs = rand.Next(0, (int)maxWaitTime + 1) * kFactor;
			failedAttempts += 1;
			TimeSpan timeSpan = TimeSpan.FromMilliseconds(randomMs);
			if (randomMs > kMax) {
				timeSpan = TimeSpan.FromMilliseconds(kMax);
			}
			return timeSpan;
		}
	}
}
