// Plain stand-in for the HockeyApp component's crash reporting (HockeyApp.Android.CrashManager, CrashManagerListener), written from its callers in 002.
// No crash service is reached: registering keeps the listener; a crash on the main thread saves a report (the exception
// and the listener's description at that moment), and nothing is uploaded.
using System.Collections.Generic;
using Android.Runtime;

namespace HockeyApp.Android
{
    public abstract class CrashManagerListener : Java.Lang.Object
    {
        protected CrashManagerListener() { }

        public virtual bool ShouldAutoUploadCrashes() => false;

        public virtual string Description => null;
    }

    public static class CrashManager
    {
        static readonly List<(string StackTrace, string Description)> reports = new List<(string, string)>();
        static bool listening;

        /// <summary>The app id and listener registered last.</summary>
        public static string AppIdentifier { get; private set; }

        public static CrashManagerListener Listener { get; private set; }

        /// <summary>The crash reports saved, oldest first.</summary>
        public static IReadOnlyList<(string StackTrace, string Description)> Reports { get { lock (reports) return reports.ToArray(); } }

        public static void Register(global::Android.Content.Context context, string appIdentifier, CrashManagerListener listener)
        {
            AppIdentifier = appIdentifier;
            Listener = listener;
            if (!listening)
            {
                listening = true;
                AndroidEnvironment.UnhandledExceptionRaiser += (sender, e) =>
                {
                    lock (reports)
                        reports.Add((e.Exception.ToString(), Listener?.Description));
                };
            }
        }
    }
}
