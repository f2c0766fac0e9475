// Plain stand-in for Android's android.net.Uri and ConnectivityManager, written from their callers in 002.
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public abstract class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text) { this.text = text; }

        /// <summary>
        /// Null is taken and kept here; Android's Uri.parse throws on null.
        /// </summary>
        public static Uri Parse(string uriString) => new StringUri(uriString);

        public override string ToString() => text;

        sealed class StringUri : Uri
        {
            public StringUri(string text) : base(text) { }
        }
    }

    [Register("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager() { }

        /// <summary>No proxy is set on this machine.</summary>
        public ProxyInfo DefaultProxy => null;
    }

    [Register("android/net/ProxyInfo", DoNotGenerateAcw = true)]
    public class ProxyInfo : Java.Lang.Object
    {
        internal ProxyInfo() { }

        public string Host { get; internal set; }

        public int Port { get; internal set; }
    }
}
