// Plain stand-in for the Adjust SDK binding (Com.Adjust.Sdk: attribution and event tracking), written from its callers in 002.
// No attribution service is reached: tracked events are kept, pauses and resumes are counted, and no attribution or deep link comes back.
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Adjust.Sdk
{
    [Register("com/adjust/sdk/Adjust", DoNotGenerateAcw = true)]
    public class Adjust : Java.Lang.Object
    {
        static readonly List<AdjustEvent> tracked = new List<AdjustEvent>();

        Adjust() { }

        /// <summary>The events tracked, oldest first.</summary>
        public static IReadOnlyList<AdjustEvent> TrackedEvents { get { lock (tracked) return tracked.ToArray(); } }

        /// <summary>True between an OnResume and the next OnPause.</summary>
        public static bool IsResumed { get; private set; }

        public static void TrackEvent(AdjustEvent @event)
        {
            lock (tracked)
                tracked.Add(@event);
        }

        public static void OnResume() => IsResumed = true;

        public static void OnPause() => IsResumed = false;
    }

    [Register("com/adjust/sdk/AdjustEvent", DoNotGenerateAcw = true)]
    public class AdjustEvent : Java.Lang.Object
    {
        public AdjustEvent(string eventToken) { EventToken = eventToken; }

        public string EventToken { get; }
    }

    [Register("com/adjust/sdk/AdjustAttribution", DoNotGenerateAcw = true)]
    public class AdjustAttribution : Java.Lang.Object
    {
        AdjustAttribution() { }
    }

    [Register("com/adjust/sdk/OnAttributionChangedListener", DoNotGenerateAcw = true)]
    public interface IOnAttributionChangedListener : IJavaObject
    {
        void OnAttributionChanged(AdjustAttribution attribution);
    }

    [Register("com/adjust/sdk/OnDeeplinkResponseListener", DoNotGenerateAcw = true)]
    public interface IOnDeeplinkResponseListener : IJavaObject
    {
        bool LaunchReceivedDeeplink(Android.Net.Uri deeplink);
    }
}
