/*
 * After each page load, sizes the page's canvas to 70% of the main button container's width and
 * starts its drawing script.
 */
using System.Globalization;
using Android.Content;
using Android.Net;
using Android.Webkit;
using Android.Widget;

namespace Turbo.Droid {
    public class WVClient : WebViewClient {
        TurboButtonView parent;

        public WVClient(TurboButtonView p) {
            this.parent = p;
        }

        public override void OnPageFinished(WebView view, string url) {
            RelativeLayout mainOverlay = parent.view.FindViewById<RelativeLayout>(Resource.Id.main_button_container);

            float widthPercentage = (float)0.7;
            // Pixel width over density gives dp: a 1080 px container at density 3.0 gives 360 ×
            // 0.7, about 252; invariant culture keeps a dot as the decimal point in the script.
            float size = mainOverlay.Width / this.parent.Resources.DisplayMetrics.Density * widthPercentage;
            string s = string.Format(CultureInfo.InvariantCulture, "setCanvasSize({0}, {1}); canvasApp();", size, size);
            this.parent.webView.EvaluateJavascript(s, null);
            base.OnPageFinished(view, url);
        }
    }
}
