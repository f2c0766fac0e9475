// Plain stand-in for Android's android.content.Intent, ClipData, IntentSender and BroadcastReceiver, written from their callers in 002: an intent keeps its action, data, component, flags and extras.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000,
        ReorderToFront = 0x00020000
    }

    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(string action, Android.Net.Uri uri) : this(action) { Data = uri; }

        /// <summary>An explicit intent for the activity, service or receiver class given.</summary>
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; private set; }

        /// <summary>The class an explicit intent names (what Android keeps as its ComponentName).</summary>
        public Type ComponentType { get; }

        public ActivityFlags Flags { get; set; }

        /// <summary>
        /// Always a bundle here, even before any extra is put; Android's Intent gives null for
        /// Extras until an extra is added.
        /// </summary>
        public Bundle Extras { get; } = new Bundle();

        /// <summary>For a chooser, the IntentSender to tell of the choice.</summary>
        public IntentSender ChooserSender { get; private set; }

        /// <summary>
        /// Android's setType also clears any Data set before it, but here Data is kept, so an
        /// intent built with an action and a URI keeps both.
        /// </summary>
        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            Extras.Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            Extras.Put(name, value);
            return this;
        }

        public string GetStringExtra(string name) => Extras.Get(name) as string;

        public Java.Lang.Object GetParcelableExtra(string name) => Extras.Get(name) as Java.Lang.Object;

        public bool GetBooleanExtra(string name, bool defaultValue) => Extras.Get(name) is bool value ? value : defaultValue;

        public static Intent CreateChooser(Intent target, string title) => CreateChooser(target, title, null);

        public static Intent CreateChooser(Intent target, string title, IntentSender sender)
        {
            var chooser = new Intent(ActionChooser) { ChooserSender = sender };
            chooser.Extras.Put(ExtraIntent, target);
            chooser.Extras.Put(ExtraTitle, title);
            return chooser;
        }
    }

    [Register("android/content/IntentSender", DoNotGenerateAcw = true)]
    public sealed class IntentSender : Java.Lang.Object
    {
        internal IntentSender(Intent intent) { Intent = intent; }

        /// <summary>The intent that is sent (in Android, with the chosen component added).</summary>
        public Intent Intent { get; }
    }

    [Register("android/content/ClipData", DoNotGenerateAcw = true)]
    public class ClipData : Java.Lang.Object
    {
        ClipData(string label, string text)
        {
            Label = label;
            Text = text;
        }

        public string Label { get; }

        /// <summary>
        /// Android's ClipData has no Text or Label of its own: the text is read from its first item
        /// and the label from its description.
        /// </summary>
        public string Text { get; }

        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);
    }

    [Register("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }

        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
    }
}
