// Plain stand-in for the support library's android.support.v4.app.ActivityCompat, written from its callers in 002.
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;

namespace Android.Support.V4.App
{
    [Register("android/support/v4/app/ActivityCompat", DoNotGenerateAcw = true)]
    public class ActivityCompat : ContextCompat
    {
        protected ActivityCompat() { }

        /// <summary>As a user refusing would: the activity is told, when the main looper next runs, that every permission was denied.</summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) =>
            Looper.MainLooper.Enqueue(activity, null,
                () => activity.OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Permission.Denied)), 0);
    }
}
