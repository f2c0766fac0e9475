// Plain stand-in for Google Play Services' com.google.android.gms.ads.identifier.AdvertisingIdClient as its Xamarin binding has it, written from its caller in 002.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Gms.Ads.Identifier
{
    [Register("com/google/android/gms/ads/identifier/AdvertisingIdClient", DoNotGenerateAcw = true)]
    public class AdvertisingIdClient : Java.Lang.Object
    {
        AdvertisingIdClient() { }

        /// <summary>Host setting: the advertising id this device reports (by default one made for the process).</summary>
        public static string DeviceAdvertisingId { get; set; } = Guid.NewGuid().ToString();

        public static Info GetAdvertisingIdInfo(Context context) => new Info(DeviceAdvertisingId);

        [Register("com/google/android/gms/ads/identifier/AdvertisingIdClient$Info", DoNotGenerateAcw = true)]
        public sealed class Info : Java.Lang.Object
        {
            internal Info(string id) { Id = id; }

            public string Id { get; }
        }
    }
}
