/*
 * Receives FCM token refreshes, stores the new token in application state under PushTokenLock, and
 * sends it to the server when user info is already loaded.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Util;
using Firebase.Messaging;
using Firebase.Iid;

namespace Turbo.Droid
{
    [Android.App.Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class MyFirebaseIIDService : FirebaseInstanceIdService
    {
        const string TAG = "MyFirebaseIIDService";
        public override void OnTokenRefresh()
        {
            var refreshedToken = FirebaseInstanceId.Instance.Token;
            SendRegistrationToServer(refreshedToken);

        }

        void SendRegistrationToServer(string fcmToken)
        {
            lock (UserShared.PushTokenLock)
            {
                ApplicationState.TurboState.pushToken = fcmToken;
            }
            // Without user info, only the stored token changes and no server call is made.
            if (ApplicationState.TurboState.userInfo != null)
            {
                UserShared.UpdatePushNotificationToken();
            }
        }
    }
}
