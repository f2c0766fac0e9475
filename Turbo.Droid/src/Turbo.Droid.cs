/*
 * AndroidCrashHandler registers itself with HockeyApp's CrashManager on construction, uploads
 * crash reports automatically, and fills each report's description from the function it was given.
 * EventBreadcrumbs is an ILog that ignores every level except Info. It keeps the latest 100 Info
 * messages with UTC timestamps, and Description() joins them newest first. That method has the
 * Func<string> shape the crash handler takes.
 */
using Android.Runtime;
using Android.Widget;
using HockeyApp.Android;
using Plugin.CurrentActivity;
using System;
using System.Collections.Concurrent;

using System.Linq;
namespace Turbo.Droid
{
    public class AndroidCrashHandler : CrashManagerListener
    {
        readonly Func<string> description = () => "";

        public AndroidCrashHandler(Android.Content.Context context, Func<string> description)
        {
            this.description = description;
            // The app id is read from a string resource in the app.
            var appId = context.GetString(Resource.String.hockeyid);
            CrashManager.Register(context, appId, this);
        }

        public override bool ShouldAutoUploadCrashes()
        {
            return true;
        }

        public override string Description => description();
    }


    public class EventBreadcrumbs : ILog
	{
		readonly ConcurrentQueue<string> events = new ConcurrentQueue<string> ();

		public EventBreadcrumbs ()
		{
		}

		public void Verbose (string msg)
		{
		}

		public void Debug (string msg)
		{
		}

		public void Error (string msg, Exception e)
		{
		}

		public void Warning (string msg)
		{
		}

		public void Info (string msg)
		{
			var date = System.DateTime.UtcNow.ToString ("dd-MM-yy HH:mm:ss.fff");
			var entry = "[" + date + "] " + msg + "\n";

			events.Enqueue (entry);

			var trash = "";
			// Drops the oldest entries once more than 100 are queued, so only the most recent 100
			// remain.
			while (events.Count > 100) {
				events.TryDequeue (out trash);
			}
		}

		public string Description ()
		{
			// Each entry is put in front of what has been joined so far, so the output runs newest
			// first. For example, A, B, C yields C, B, A.
			return events.Aggregate ("", (s1, s2) => s2 + s1);
		}
	}
	
}
