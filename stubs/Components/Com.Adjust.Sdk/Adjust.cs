// Plain stand-in for the Adjust SDK binding (Com.Adjust.Sdk: attribution and event tracking), written from its callers in 002.
// No attribution service is reached: tracked events are kept, pauses and resumes are counted, and no attribution comes back; a
// deferred deep link comes back only when a caller's own call gives one.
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

        /// <summary>The configuration the app started the SDK with.</summary>
        public static AdjustConfig Config { get; private set; }

        /// <summary>The SDK's start in a new process: no session runs yet.</summary>
        public static void OnCreate(AdjustConfig config)
        {
            Config = config;
            IsResumed = false;
        }

        public static void TrackEvent(AdjustEvent @event)
        {
            lock (tracked)
                tracked.Add(@event);
        }

        static Android.Net.Uri deferredDeeplink;

        /// <summary>
        /// The service's answer of a deferred deep link for this install (a tracker link followed before the install):
        /// only a caller's own call gives one. It reaches the app's listener once, on the main looper, as soon as a
        /// session runs (at once, or at the next OnResume). The SDK would then launch the link if the listener says so;
        /// the app declares no activity for links.
        /// </summary>
        public static void AnswerDeferredDeeplink(Android.Net.Uri deeplink)
        {
            deferredDeeplink = deeplink;
            if (IsResumed)
                HandOnDeferredDeeplink();
        }

        static void HandOnDeferredDeeplink()
        {
            var deeplink = deferredDeeplink;
            var listener = Config?.DeeplinkResponseListener;
            if (deeplink != null && listener != null)
            {
                deferredDeeplink = null;
                new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => listener.LaunchReceivedDeeplink(deeplink));
            }
        }

        public static void OnResume()
        {
            IsResumed = true;
            HandOnDeferredDeeplink();
        }

        public static void OnPause() => IsResumed = false;
    }

    [Register("com/adjust/sdk/AdjustConfig", DoNotGenerateAcw = true)]
    public class AdjustConfig : Java.Lang.Object
    {
        public const string EnvironmentProduction = "production";

        public AdjustConfig(Android.Content.Context context, string appToken, string environment)
        {
            AppToken = appToken;
            Environment = environment;
        }

        public string AppToken { get; }
        public string Environment { get; }
        public IOnAttributionChangedListener AttributionChangedListener { get; private set; }
        public IOnDeeplinkResponseListener DeeplinkResponseListener { get; private set; }

        public void SetOnAttributionChangedListener(IOnAttributionChangedListener listener) => AttributionChangedListener = listener;

        public void SetOnDeeplinkResponseListener(IOnDeeplinkResponseListener listener) => DeeplinkResponseListener = listener;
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
