/*
 * Builds a scrolling how-to screen. Each title and body pair is inflated into one page and added
 * to the vertical list. The terms and privacy links each open a confirm modal keyed to the page,
 * and the close icon ends the screen.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Turbo.Droid
{
    /// <summary>
    /// The how-to-play pages, one under the other, each a title and a body.
    /// </summary>
    [Activity(Label = "HowTo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class HowTo : FullscreenActivity
    {
        /// <summary>
        /// The title and body arrays are paired by index. The loop is bounded by the titles, so the
        /// body array needs at least as many entries or the lookup throws.
        /// </summary>
        static readonly StringKey[] titles = { StringKey.how_to_title_1, StringKey.how_to_title_2, StringKey.how_to_title_3, StringKey.how_to_title_4 };
        static readonly StringKey[] bodies = { StringKey.how_to_body_1, StringKey.how_to_body_2, StringKey.how_to_body_3, StringKey.how_to_body_4 };

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.HowToLayout);

            LinearLayout pages = FindViewById<LinearLayout>(Resource.Id.howToLayoutId);
            for (int i = 0; i < titles.Length; i++)
            {
                // attachToRoot is false, so Inflate returns the page itself. The FindViewById
                // calls then search only this page and not an earlier one, and AddView adds it
                // exactly once.
                View page = LayoutInflater.Inflate(Resource.Layout.HowToItem, pages, false);
                page.FindViewById<TextView>(Resource.Id.howToTitleText).Text = AndroidLocalizer.StringForKey(titles[i]);
                page.FindViewById<TextView>(Resource.Id.howToBodyText).Text = AndroidLocalizer.StringForKey(bodies[i]);
                pages.AddView(page);
            }

            TextView terms = FindViewById<TextView>(Resource.Id.howToTerms);
            terms.Text = AndroidLocalizer.StringForKey(StringKey.how_to_terms);
            terms.Click += (sender, e) =>
            {
                // TurboMain subscribes to "TermsOfUse" and opens the terms address in the browser.
                // This is the same key that Onboarding uses.
                ModalDialog.ShowConfirmModal(AndroidLocalizer.StringForKey(StringKey.modal_open_web_page), AndroidLocalizer.StringForKey(StringKey.modal_open_web_page_message), "TermsOfUse");
            };

            TextView privacy = FindViewById<TextView>(Resource.Id.howToPrivacy);
            privacy.Text = AndroidLocalizer.StringForKey(StringKey.how_to_privacy);
            privacy.Click += (sender, e) =>
            {
                // The "PrivacyPolicy" key is handled by TurboMain, which opens the privacy
                // address.
                ModalDialog.ShowConfirmModal(AndroidLocalizer.StringForKey(StringKey.modal_open_web_page), AndroidLocalizer.StringForKey(StringKey.modal_open_web_page_message), "PrivacyPolicy");
            };

            FindViewById<ImageView>(Resource.Id.howToClose).Click += (sender, e) =>
            {
                // Finish closes this screen and goes back to the one that started it, such as
                // Onboarding.
                Finish();
            };
        }
    }
}
