// Plain stand-in for Android's framework resources (android.R) as Mono.Android binds them (Android.Resource), written from their callers in 002.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Color
        {
            public const int Transparent = 17170445;
        }

        public sealed class Id
        {
            public const int Home = 16908332;
        }
    }
}
