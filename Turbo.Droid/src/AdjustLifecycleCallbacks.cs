/*
 * Forwards activity pause and resume to the Adjust SDK so it can tell when the app is in the
 * foreground. The callbacks fire only once an instance is registered with the Application.
 */
using System;
using Android.App;
using Android.OS;
using Com.Adjust.Sdk;

namespace Turbo.Droid
{
    class AdjustLifecycleCallbacks : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        public void OnActivityPaused(Activity activity)
        {
            Adjust.OnPause();
        }

        public void OnActivityResumed(Activity activity)
        {
            Adjust.OnResume();
        }

        /// <summary>
        /// Only pause and resume matter here; the other callbacks exist because the interface
        /// requires them, and they do nothing.
        /// </summary>
        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityStopped(Activity activity)
        {
        }
    }
}
