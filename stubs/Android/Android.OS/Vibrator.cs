// Plain stand-in for Android's android.os.Vibrator, written from its caller in 002: this machine has no vibrator.
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Vibrator", DoNotGenerateAcw = true)]
    public class Vibrator : Java.Lang.Object
    {
        internal Vibrator() { }

        public bool HasVibrator => false;

        public void Vibrate(long milliseconds) { }
    }
}
