/*
 * Shows a Facebook login screen whose main button toggles between logging in and logging out.
 * Login requests go through the Facebook LoginManager; the result comes back in OnActivityResult
 * and the callback manager routes it to OnSuccess, OnCancel or OnError. OnSuccess sends the
 * current access token to UserShared. The server's response arrives as PubSub events handled in
 * SubscribeToAccountEvents, which can retry, log out or close the screen, and Finish removes those
 * subscriptions.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Content;
using Android.Support.V4.Content;
using System.Collections.Generic;
using Android.Runtime;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using Android.Content.Res;
using Android.Webkit;
using Turbo;
using System;
using Android.Support.V4.App;
using PubSubLib;
using Com.Amplitude.Api;
using Newtonsoft.Json.Linq;

namespace Turbo.Droid
{
    [Activity(Label = "FacebookLogin")]
    public class FacebookLogin : FullscreenActivity, IFacebookCallback
    {
        /// <summary>
        /// Created in OnCreate and registered with LoginManager together with this activity as the
        /// IFacebookCallback; OnActivityResult must forward to it, or no login callback fires.
        /// </summary>
        private ICallbackManager mCallBackManager;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.facebook_login);


            // Create callback manager
            mCallBackManager = CallbackManagerFactory.Create();

            // Register FB login call for detection
            LoginManager.Instance.RegisterCallback(
              mCallBackManager,
              this
            );

            var btnFacebookLogin = FindViewById<TextView>(Resource.Id.facebook_login);

            // When a Facebook token exists, the click logs out of Facebook and clears the server's
            // external auth, announces AccountLoggedOut with a null payload, and closes. Otherwise
            // it first clears any existing Meltania external auth, then asks for public_profile
            // and email.
            btnFacebookLogin.Click += async (a, c) =>
            {
                if (IsLoggedIn())
                {
                    LoginManager.Instance.LogOut();
                    await UserShared.ClearExternalAuth();
                    PubSub.Publish("AccountLoggedOut", (Newtonsoft.Json.Linq.JObject)null);
                    Finish();
                }
                else
                {
                    if (Helpers.IsUserMeltaniaAuthenticated())
                    {
                        await UserShared.ClearExternalAuth();
                    }
                    LoginManager.Instance.LogInWithReadPermissions(this, new List<string> { "public_profile", "email" });
                }
            };

            SubscribeToAccountEvents();

            var btnBack = FindViewById<ImageButton>(Resource.Id.info_btn_back);
            btnBack.Click += (a, c) =>
            {
                Finish();
            };
            FindViewById<TextView>(Resource.Id.info_title).Click += (a, c) =>
            {
                Finish();
            };

            // The terms and privacy links are tinted with the primary color, resolved through the
            // current activity.
            FindViewById<TextView>(Resource.Id.facebook_terms).SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.Primary_Default));
            FindViewById<TextView>(Resource.Id.facebook_privacy).SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.Primary_Default));


            var termsOfUseButton = FindViewById<TextView>(Resource.Id.facebook_terms);
            termsOfUseButton.Click += (a, c) =>
           {
               String termsOfUseUrl = AndroidLocalizer.StringForKey(StringKey.terms_of_use_url);
               String termsOfUseText = AndroidLocalizer.StringForKey(StringKey.terms_of_use_url);
               ModalDialog.ShowConfirmModal(termsOfUseUrl, termsOfUseText, "TermsOfUse");
               AmplitudeEventProperties.ButtonPressed("FBLogin", AndroidLocalizer.StringForKey(StringKey.landing_terms_of_use));
           };

            var privacyButton = FindViewById<TextView>(Resource.Id.facebook_privacy);
            privacyButton.Click += (a, c) =>
            {
                String privacyUrl = AndroidLocalizer.StringForKey(StringKey.privacy_policy_url);
                String privacyText = AndroidLocalizer.StringForKey(StringKey.privacy_policy_url);
                ModalDialog.ShowConfirmModal(privacyUrl, privacyText, "PrivacyPolicy");
                AmplitudeEventProperties.ButtonPressed("FBLogin", AndroidLocalizer.StringForKey(StringKey.landing_privacy_policy));
            };


            // The label is set once, from the token present at creation; both the logout path and
            // AccountLoggedIn close the screen.
            SetBtnText();


            // A caller can pass the preload extra to start the Facebook login as soon as the
            // screen opens.
            var preload = Intent.GetBooleanExtra("preload", false);
            if (preload)
            {
                LoginManager.Instance.LogInWithReadPermissions(this, new List<string> { "public_profile", "email" });
            }
        }

        /// <summary>
        /// Unsubscribing here covers every exit this class takes through Finish: back, title,
        /// logout, cancel and the login event.
        /// </summary>
        public override void Finish()
        {
            PubSub.Unsubscribe(this);
            base.Finish();
        }

        public void OnCancel()
        {
            System.Console.WriteLine("Facebook Login Cancelled");
        }

        public  void OnError(FacebookException error)
        {
            System.Console.WriteLine("Facebook Login Error");
        }

        /// <summary>
        /// The user ID logged here comes from the login result, but the server update uses
        /// AccessToken.CurrentAccessToken and is skipped when that is null.
        /// </summary>
        public  void OnSuccess(Java.Lang.Object result)
        {
            var login_result = result as LoginResult;
            System.Console.WriteLine("fb userid: " + login_result.AccessToken.UserId);
            System.Console.WriteLine("fb token received: " + (login_result.AccessToken.Token != null));

            if (AccessToken.CurrentAccessToken != null)
            {
                UpdateAccessToken(AccessToken.CurrentAccessToken.Token, AccessToken.CurrentAccessToken.UserId);
            }
        }

        /// <summary>
        /// OnSuccess does not wait for this server update to finish.
        /// </summary>
        private async void UpdateAccessToken(String accessToken, String fbId)
        {
            await UserShared.UpdateUserFacebookToken(accessToken, fbId);
        }


        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // The Facebook SDK needs this forwarded result before it can call OnSuccess, OnCancel
            // or OnError.
            mCallBackManager.OnActivityResult(requestCode, (int)resultCode, data);
        }

        /// <summary>
        /// Logged in means Facebook holds a current access token; the server-side account state is
        /// not consulted.
        /// </summary>
        public Boolean IsLoggedIn()
        {
            if (AccessToken.CurrentAccessToken != null)
            {
                return true;
            }
            return false;
        }

        private void SetBtnText()
        {
            var btnFacebookLogin = FindViewById<TextView>(Resource.Id.facebook_login);

            if (IsLoggedIn())
            {
                btnFacebookLogin.Text = AndroidLocalizer.StringForKey(StringKey.button_logout);
            }
            else
            {
                btnFacebookLogin.Text = AndroidLocalizer.StringForKey(StringKey.facebook_view_login);
            }
        }

        /// <summary>
        /// SocialAccountInUse opens a modal and hands it the Cancel and Retrieve event names
        /// subscribed below. Retrieve resends the current Facebook token and ID; Cancel logs out of
        /// Facebook and closes; AccountLoggedIn closes; AccountLoginFailed logs out of Facebook but
        /// keeps the screen open for another try.
        /// </summary>
        private void SubscribeToAccountEvents()
        {
            PubSub.Subscribe(this, "SocialAccountInUse", obj => {
                String errorText = AndroidLocalizer.StringForKey(StringKey.facebook_view_played_before);
                String heading = AndroidLocalizer.StringForKey(StringKey.unknown_error);
                String retryText = AndroidLocalizer.StringForKey(StringKey.facebook_view_not_now);
                String yesText = AndroidLocalizer.StringForKey(StringKey.button_retry);
                ModalDialog.ShowModal(heading, errorText, retryText, yesText, "CancelRetrieveFacebookAccount", "RetrieveFacebookAccount");

            });
            PubSub.Subscribe(this, "RetrieveFacebookAccount", async obj => {
                await UserShared.RetrieveFacebookAccount(AccessToken.CurrentAccessToken.Token, AccessToken.CurrentAccessToken.UserId);

            });
            PubSub.Subscribe(this, "CancelRetrieveFacebookAccount", obj => {
                LoginManager.Instance.LogOut();
                Finish();

            });
            PubSub.Subscribe(this, "AccountLoggedIn", obj => {
                Finish();

            });
            PubSub.Subscribe(this, "AccountLoginFailed", obj => {
                LoginManager.Instance.LogOut();

            });
        }
    }
}
