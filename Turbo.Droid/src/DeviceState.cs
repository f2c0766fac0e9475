/*
 * Static app-wide slots: an int starting at zero, a TurboMain and the current Activity.
 */
using Android.App;

namespace Turbo.Droid
{
	public static class DeviceState
	{
		public static int stackCount = 0;
        public static TurboMain _turboMain { get; set; }

        public static Activity currentActivity { get; set; }
	}        
}
