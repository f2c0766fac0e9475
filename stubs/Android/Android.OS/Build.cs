// Plain stand-in for Android's android.os.Build, written from its callers in 002 (Build.VERSION.SdkInt).
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        P = 28
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The stand-in plays Android 9 (API 28), the newest the app was built for.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }
}
