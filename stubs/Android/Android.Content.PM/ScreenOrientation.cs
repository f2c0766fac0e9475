// Plain stand-in for Android's android.content.pm.ActivityInfo screen orientations, bound by Mono.Android as the ScreenOrientation enum; written from the activity attributes in 002.
namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }
}
