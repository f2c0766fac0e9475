// Plain stand-in for the Firebase components (Firebase.FirebaseApp, Firebase.Iid, Firebase.Messaging), written from their callers in 002.
// No Firebase service is reached: the device has a token and a message arrives only when a test's own call hands them
// over (FirebaseInstanceId.Refresh, FirebaseMessaging.Deliver); the app's service registered for the event then gets it,
// as Android hands it on. Topics subscribed to are kept.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Firebase
{
    [Register("com/google/firebase/FirebaseApp", DoNotGenerateAcw = true)]
    public class FirebaseApp : Java.Lang.Object
    {
        FirebaseApp() { }

        static readonly FirebaseApp defaultApp = new FirebaseApp();

        /// <summary>The process's default app, made when the process starts (as Firebase's own start-up does).</summary>
        public static IList<FirebaseApp> GetApps(Context context) => new List<FirebaseApp> { defaultApp };

        /// <summary>The app's service whose intent filter takes the action, made as Android makes it for an event.</summary>
        internal static T AppService<T>(string action) where T : Service =>
            (T) Activator.CreateInstance(Application.Context.GetType().Assembly.GetTypes().Single(t => typeof(T).IsAssignableFrom(t)
                && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(action))));
    }
}

namespace Firebase.Iid
{
    [Register("com/google/firebase/iid/FirebaseInstanceId", DoNotGenerateAcw = true)]
    public class FirebaseInstanceId : Java.Lang.Object
    {
        FirebaseInstanceId() { }

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        /// <summary>Null until a token is issued.</summary>
        public string Token { get; private set; }

        /// <summary>
        /// Host call (a test's own, as Firebase would): issues the token to the device, and the app's service for
        /// INSTANCE_ID_EVENT gets OnTokenRefresh, on the caller's thread (Firebase's worker, not the main thread).
        /// </summary>
        public void Refresh(string token)
        {
            Token = token;
            FirebaseApp.AppService<FirebaseInstanceIdService>("com.google.firebase.INSTANCE_ID_EVENT").OnTokenRefresh();
        }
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

        /// <summary>
        /// Host call (a test's own, as Firebase would): a message for the device; the app's service for MESSAGING_EVENT
        /// gets OnMessageReceived, on the caller's thread (Firebase's worker, not the main thread).
        /// </summary>
        public void Deliver(RemoteMessage message) =>
            FirebaseApp.AppService<FirebaseMessagingService>("com.google.firebase.MESSAGING_EVENT").OnMessageReceived(message);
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
