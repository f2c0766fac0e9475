/*
 * Listeners handed to the Adjust SDK. Attribution changes are only logged at debug level, and
 * deferred deep links are stored on DeeplinkRouter and routed at once.
 */
using Com.Adjust.Sdk;
using System;
using Android.Net;
using Turbo;

namespace Turbo.Droid
{
    class AdjustAttributionChangedListener : Java.Lang.Object, IOnAttributionChangedListener
    {
        public void OnAttributionChanged(AdjustAttribution p0)
        {
            Log.As.Debug(p0.ToString());
        }
    }

    class AdjustDeepLinkResponseListener : Java.Lang.Object, IOnDeeplinkResponseListener
    {
        public bool LaunchReceivedDeeplink(Android.Net.Uri p0)
        {
            // The Android Uri becomes a System.Uri through its string form, so the shared router
            // gets a platform-neutral value.
            DeeplinkRouter.DelayedDeepLink = new System.Uri(p0.ToString());
            DeeplinkRouter.RouteDelayedDeeplink();

            return true;
        }
    }
}
