// Plain stand-in for Android's android.Manifest.permission names as Mono.Android binds them, written from their callers in 002.
namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
        }
    }
}
