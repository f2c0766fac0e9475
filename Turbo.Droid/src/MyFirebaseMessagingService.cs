/*
 * Shows the body of each incoming FCM notification as toasts over the current activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Util;
using Firebase.Messaging;
using Android.Widget;

namespace Turbo.Droid
{
    [Android.App.Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        public override void OnMessageReceived(RemoteMessage message)
        {
            var remoteNotification = message.GetNotification();
            var msgBody = remoteNotification.Body;

            // The toasts are posted to the current activity's UI thread, because Firebase does not
            // call this method on that thread.
            DeviceState.currentActivity.RunOnUiThread(() =>
            {
                HandleForegroundPushNotification(msgBody);
            });
        }

        private void HandleForegroundPushNotification(String message)
        {
            // The loop runs for i = 0, 1 and 2, so the same message is shown three times in a row.
            for (var i = 0; i <= 2; i++)
            {
                Toast.MakeText(DeviceState.currentActivity.BaseContext, message, ToastLength.Long).Show();
            }
        }
    }
}
