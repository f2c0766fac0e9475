// Plain stand-in for Android's android.app.Activity as Mono.Android binds it, written from the bindings in 001.
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : Context
    {
        public Activity() { }
    }
}
