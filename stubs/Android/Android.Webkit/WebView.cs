// Plain stand-in for Android's android.webkit WebView, WebViewClient, WebSettings and ValueCallback, written from their callers in 002: no page is loaded or run; a web view keeps its URL, and a page "finishes" when the main looper next runs.
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : ViewGroup
    {
        WebViewClient client;

        public WebView(Context context) : base(context) { }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        /// <summary>Keeps the URL; the client's OnPageFinished is queued on the main looper.</summary>
        public void LoadUrl(string url)
        {
            Url = url;
            Looper.MainLooper.Enqueue(this, null, () => client?.OnPageFinished(this, url), 0);
        }

        public void StopLoading() => Looper.MainLooper.Remove(this, null);

        /// <summary>No script runs: the callback, if any, gets null.</summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback) => resultCallback?.OnReceiveValue(null);
    }

    [Register("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }

        public virtual void OnPageFinished(WebView view, string url) { }
    }

    [Register("android/webkit/WebSettings", DoNotGenerateAcw = true)]
    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings() { }

        public bool JavaScriptEnabled { get; set; }
    }

    [Register("android/webkit/ValueCallback", DoNotGenerateAcw = true)]
    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }
}
