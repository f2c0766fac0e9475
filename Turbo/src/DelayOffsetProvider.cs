/*
 * Formats the current game clock, shifted by an offset in seconds, as mm:ss.
 */
using System;

namespace Turbo
{
	public class DelayOffsetProvider
	{
		public static DelayOffsetProvider Instance = new DelayOffsetProvider ();


		public static String AdjustUserTimeFromOffset (double offset)
		{
			return FormatClock (ApplicationState.TurboState.gametableGameData.GetCurrentClock() + offset);
		}

		private static String FormatClock (double currentClock)
		{
			// Values at or below -1 mean unknown. Example: 75 seconds formats as 01:15.
			if (currentClock <= -1)
				return "--:--";
			else if (currentClock.Equals(0))
				return "0:00";
			else 
				return TimeSpan.FromSeconds(currentClock).ToString(@"mm\:ss");
		}
	}
}
