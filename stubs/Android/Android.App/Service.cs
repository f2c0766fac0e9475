// Plain stand-in for Android's android.app.Service and PendingIntent, written from their callers in 002 (the Firebase services, Share).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : ContextWrapper
    {
        protected Service() { }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x08000000
    }

    /// <summary>A pending broadcast: its IntentSender carries the intent to broadcast when the chooser reports back.</summary>
    [Register("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Intent intent) { IntentSender = new IntentSender(intent); }

        public IntentSender IntentSender { get; }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent);
    }
}
