/*
 * Landing screen with four text links, each given its localized label. Play now starts Schedule
 * and how-to starts HowTo. The terms and privacy links open the confirm modal with the keys
 * TurboMain turns into browser pages. Every tap also records a button press in Amplitude, named by
 * this screen and the label's text.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace Turbo.Droid
{
    /// <summary>
    /// The landing screen for a player without a game: play now leads to the game schedule, and
    /// the how-to and the legal pages are a tap away.
    /// </summary>
    [Activity(Label = "Onboarding", ScreenOrientation = ScreenOrientation.Portrait)]
    public class Onboarding : FullscreenActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.OnboardingLayout);

            TextView playNow = FindViewById<TextView>(Resource.Id.play);
            playNow.Text = AndroidLocalizer.StringForKey(StringKey.landing_play_now);
            playNow.Click += (sender, e) =>
            {
                // Onboarding is not finished, so Back from Schedule returns here.
                StartActivity(typeof(Schedule));
                // The recorded button name is the localized label, so the same button is logged
                // under a different name in each language.
                AmplitudeEventProperties.ButtonPressed("Onboarding", playNow.Text);
            };

            TextView howTo = FindViewById<TextView>(Resource.Id.onboardingHowToTxt);
            howTo.Text = AndroidLocalizer.StringForKey(StringKey.landing_how_to);
            howTo.Click += (sender, e) =>
            {
                // HowTo's close icon finishes it and brings the player back to this screen.
                StartActivity(typeof(HowTo));
                AmplitudeEventProperties.ButtonPressed("Onboarding", howTo.Text);
            };

            // The legal pages open through the same confirm modal as on the login screens.
            TextView termsOfUse = FindViewById<TextView>(Resource.Id.tosLink);
            termsOfUse.Text = AndroidLocalizer.StringForKey(StringKey.landing_terms_of_use);
            termsOfUse.Click += (sender, e) =>
            {
                // TurboMain subscribes to "TermsOfUse" and opens the terms address in the browser.
                ModalDialog.ShowConfirmModal(AndroidLocalizer.StringForKey(StringKey.modal_open_web_page), AndroidLocalizer.StringForKey(StringKey.modal_open_web_page_message), "TermsOfUse");
                AmplitudeEventProperties.ButtonPressed("Onboarding", termsOfUse.Text);
            };

            TextView privacyPolicy = FindViewById<TextView>(Resource.Id.privacyLink);
            privacyPolicy.Text = AndroidLocalizer.StringForKey(StringKey.landing_privacy_policy);
            privacyPolicy.Click += (sender, e) =>
            {
                // "PrivacyPolicy" is handled the same way, opening the privacy address.
                ModalDialog.ShowConfirmModal(AndroidLocalizer.StringForKey(StringKey.modal_open_web_page), AndroidLocalizer.StringForKey(StringKey.modal_open_web_page_message), "PrivacyPolicy");
                AmplitudeEventProperties.ButtonPressed("Onboarding", privacyPolicy.Text);
            };
        }
    }
}
