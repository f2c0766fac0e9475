// Plain stand-in for the Firebase components (Firebase.FirebaseApp, Firebase.Iid, Firebase.Messaging), written from their callers in 002.
// No Firebase service is reached: no Firebase app is initialised, there is no instance token, and no message arrives.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Firebase
{
    [Register("com/google/firebase/FirebaseApp", DoNotGenerateAcw = true)]
    public class FirebaseApp : Java.Lang.Object
    {
        FirebaseApp() { }

        /// <summary>No Firebase app is initialised here: the list is empty.</summary>
        public static IList<FirebaseApp> GetApps(Context context) => new List<FirebaseApp>();
    }
}

namespace Firebase.Iid
{
    [Register("com/google/firebase/iid/FirebaseInstanceId", DoNotGenerateAcw = true)]
    public class FirebaseInstanceId : Java.Lang.Object
    {
        FirebaseInstanceId() { }

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        /// <summary>No token is issued here: null, as before registration completes.</summary>
        public string Token => null;
    }

    [Register("com/google/firebase/iid/FirebaseInstanceIdService", DoNotGenerateAcw = true)]
    public class FirebaseInstanceIdService : Service
    {
        public FirebaseInstanceIdService() { }

        public virtual void OnTokenRefresh() { }
    }
}

namespace Firebase.Messaging
{
    [Register("com/google/firebase/messaging/FirebaseMessaging", DoNotGenerateAcw = true)]
    public class FirebaseMessaging : Java.Lang.Object
    {
        readonly List<string> topics = new List<string>();

        FirebaseMessaging() { }

        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        /// <summary>The topics subscribed to.</summary>
        public IReadOnlyList<string> Topics => topics;

        public void SubscribeToTopic(string topic) => topics.Add(topic);
    }

    [Register("com/google/firebase/messaging/FirebaseMessagingService", DoNotGenerateAcw = true)]
    public class FirebaseMessagingService : Service
    {
        public FirebaseMessagingService() { }

        public virtual void OnMessageReceived(RemoteMessage message) { }
    }

    [Register("com/google/firebase/messaging/RemoteMessage", DoNotGenerateAcw = true)]
    public sealed class RemoteMessage : Java.Lang.Object
    {
        readonly Notification notification;

        /// <summary>Host call: a push message with a notification body, as Firebase would deliver it.</summary>
        public RemoteMessage(string body) { notification = new Notification(body); }

        public Notification GetNotification() => notification;

        [Register("com/google/firebase/messaging/RemoteMessage$Notification", DoNotGenerateAcw = true)]
        public class Notification : Java.Lang.Object
        {
            internal Notification(string body) { Body = body; }

            public string Body { get; }
        }
    }
}
