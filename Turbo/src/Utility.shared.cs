/*
 * Checks whether any network interface is available and, unless told not to, publishes a
 * user-facing error when none is; it returns the availability result either way.
 */
using System.Net.NetworkInformation;
using NodaTime;
using PubSubLib;
using Turbo;

namespace Turbo
{
    public class Utility
    {
		internal static IClock Clock = SystemClock.Instance;

		public static bool CheckNetworkingEnabled(bool publishError = true)
		{
			bool isNetworkAvailable = NetworkInterface.GetIsNetworkAvailable();
			if (!isNetworkAvailable)
			{
				if (publishError)
				{
					ErrorHandling.PublishCustomErrorMessage("Network is unreachable.  Are you connected to a network?");
				}
			}

			return isNetworkAvailable;
		}
    }
}
