// Plain stand-in for Android's android.content.Context as Mono.Android binds it, written from the bindings in 001 and 004 and the callers in 002.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string VibratorService = "vibrator";
        public const string ConnectivityService = "connectivity";

        static readonly Resources resources = new Resources();

        protected Context() { }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Resources Resources => resources;

        public virtual AssetManager Assets => resources.Assets;

        public virtual string PackageName => PackageManager.GetPackageInfo(null, 0).PackageName ?? "com.turbo.droid";

        public virtual Android.Content.PM.PackageManager PackageManager => packageManager;

        static readonly Android.Content.PM.PackageManager packageManager = new Android.Content.PM.PackageManager();

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>An explicit intent to an activity of the app starts it through AndroidHost.</summary>
        public virtual void StartActivity(Intent intent) => Android.App.AndroidHost.StartActivity(intent);

        /// <summary>Mono.Android's shorthand for an explicit intent to the activity type.</summary>
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        /// <summary>The vibrator (which has no motor) and the connectivity manager (no proxy); any other service answers null.</summary>
        public virtual Java.Lang.Object GetSystemService(string name) => name switch
        {
            VibratorService => vibrator,
            ConnectivityService => connectivity,
            _ => null
        };

        static readonly Android.OS.Vibrator vibrator = new Android.OS.Vibrator();
        static readonly Android.Net.ConnectivityManager connectivity = new Android.Net.ConnectivityManager();
    }

    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        public ContextWrapper() { }

        public ContextWrapper(Context @base) { BaseContext = @base; }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context BaseContext { get; private set; }

        protected virtual void AttachBaseContext(Context @base) { BaseContext = @base; }
    }
}
