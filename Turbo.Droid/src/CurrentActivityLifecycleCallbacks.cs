/*
 * Keeps CrossCurrentActivity.Current.Activity pointing at the activity that was most recently
 * created, started or resumed, so code reading the current activity from the plugin gets the one
 * in front. Pause, stop, save and destroy leave the value unchanged. After the last activity is
 * destroyed, the plugin still holds that activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Graphics;
using Java.IO;
using Java.Lang;
using Android.Widget;
using Android.Animation;
using Android.Views.Animations;
using Android.Text;
using Android.Util;
using Android.Preferences;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Graphics.Drawables;
using Android.Webkit;
using Plugin.CurrentActivity;
using Android.Text.Style;
using Android.Support.V7.Widget;

namespace Turbo.Droid
{
	class CurrentActivityLifecycleCallbacks : Java.Lang.Object, global::Android.App.Application.IActivityLifecycleCallbacks
    {
		/// <summary>
		/// When the user returns to an earlier activity, only start and resume fire for it, so they
		/// overwrite the value the activity on top had set.
		/// </summary>
		public void OnActivityResumed(Android.App.Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;

        }
		public void OnActivityCreated(Android.App.Activity activity, Android.OS.Bundle savedInstanceState)
        {
            CrossCurrentActivity.Current.Activity = activity;

        }
		public void OnActivityStarted(Android.App.Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;

        }
		public void OnActivityPaused(Android.App.Activity activity)
        {
        }
		public void OnActivityDestroyed(Android.App.Activity activity)
        {
        }
		public void OnActivitySaveInstanceState(Android.App.Activity activity, Android.OS.Bundle outState)
        {
        }
		public void OnActivityStopped(Android.App.Activity activity)
        {
        }
    }
}
