// Plain stand-in for Android's android.content.pm.PackageManager permission results (the Permission enum), written from their callers in 002.
namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}
