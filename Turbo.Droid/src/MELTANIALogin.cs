/*
 * Runs a sign-in screen for an external account that doubles as a sign-out screen. OnCreate picks
 * the mode from the stored authentication state. Sign-out mode hides the credential fields and
 * reuses the login button for signing out. Sign-in mode wires login, cancel, help links and legal
 * links. Both submit paths show a spinning overlay first and hide it once the awaited call
 * returns. Sign-out publishes an "AccountLoggedOut" message and closes the screen. Sign-in closes
 * it only when the response is non-null and has no error list.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Android.Net;
using Xamarin.Facebook.Login;

namespace Turbo.Droid
{
	[Activity(Label = "MELTANIALogin")]
	public class MELTANIALogin : FullscreenActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.meltania_login_modal_content_view);
			CheckAuthentication();
		}

		// MARK - Main
		private void CheckAuthentication()
		{
			if (Helpers.IsUserMeltaniaAuthenticated())
			{
				ShowLogout();
			}
			else
			{
				ShowLogin();
			}
		}

		private void ShowLogout()
		{
			float scale = Resources.DisplayMetrics.Density;

			RelativeLayout baseView = FindViewById<RelativeLayout>(Resource.Id.meltania_login_base_view);
			TextView titleText = FindViewById<TextView>(Resource.Id.meltania_login_title_text);
			EditText username = FindViewById<EditText>(Resource.Id.meltania_login_username_edittext);
			EditText password = FindViewById<EditText>(Resource.Id.meltania_login_password_edittext);
			TextView loginButton = FindViewById<TextView>(Resource.Id.meltania_login_button);
			TextView cancelButton = FindViewById<TextView>(Resource.Id.meltania_login_cancel_button);
			LinearLayout usernameContCont = FindViewById<LinearLayout>(Resource.Id.meltania_login_username);
			LinearLayout passwordContCont = FindViewById<LinearLayout>(Resource.Id.meltania_login_password);
			RelativeLayout errorsCont = FindViewById<RelativeLayout>(Resource.Id.meltania_login_errors_container);
			ImageButton xBtn = FindViewById<ImageButton>(Resource.Id.button_back);

			titleText.Text = AndroidLocalizer.StringForKey(StringKey.meltania_logout_description);

			// Replaces the card's layout so it is vertically centered, with side margins of 60
			// density-independent pixels converted to pixels through the display density.
			RelativeLayout.LayoutParams loginRLP = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.WrapContent);
			loginRLP.RightMargin = (int)(scale * 60); 
			loginRLP.LeftMargin = (int)(scale * 60);
			loginRLP.AddRule(LayoutRules.CenterVertical);
			baseView.LayoutParameters = loginRLP;
			RelativeLayout.LayoutParams passwordRLP = (RelativeLayout.LayoutParams)passwordContCont.LayoutParameters;
			// This margin is set in raw pixels and is not scaled by density.
			passwordRLP.TopMargin = 10;
			passwordContCont.LayoutParameters = passwordRLP;

			// Only the username and error containers are hidden; the password container stays, and
			// only its text field is hidden.
			username.Visibility = ViewStates.Gone;
			password.Visibility = ViewStates.Gone;
			usernameContCont.Visibility = ViewStates.Gone;
			errorsCont.Visibility = ViewStates.Gone;

			loginButton.Text = AndroidLocalizer.StringForKey(StringKey.meltania_logout);

			loginButton.Click += (s, e) =>
			{
				StartAnimation();
				TryLogout();
			};

			cancelButton.Click += (s, e) =>
			{
				Finish();
			};

			xBtn.Click += (s, e) =>
			{
				Finish();
			};
		}


		private void ShowLogin()
		{
			TextView loginButton = FindViewById<TextView>(Resource.Id.meltania_login_button);
			TextView cancelButton = FindViewById<TextView>(Resource.Id.meltania_login_cancel_button);
			TextView forgotPasswordText = FindViewById<TextView>(Resource.Id.forgot_password_text);
			TextView registerText = FindViewById<TextView>(Resource.Id.register_text);

			loginButton.Click += (sender, e) =>
			{
				// The overlay is shown before the awaited login so it covers the form during the
				// call, and TryLogin hides it afterwards.
				StartAnimation();
				TryLogin();
			};

			cancelButton.Click += (sender, e) =>
			{
				Finish();
			};

			forgotPasswordText.Click += (sender, e) =>
			{
				// Opens the link through an ActionView intent, so the system picks an app to show
				// it and this activity stays open.
				Android.Net.Uri uri = Android.Net.Uri.Parse("https://membership.example/user/forgotpassword/");
				var intent = new Intent(Intent.ActionView, uri);
				this.StartActivity(intent);
			};

			registerText.Click += (sender, e) =>
			{
				Android.Net.Uri uri = Android.Net.Uri.Parse("https://membership.example/user/register");
				var intent = new Intent(Intent.ActionView, uri);
				this.StartActivity(intent);
			};

			ImageButton xBtn = FindViewById<ImageButton>(Resource.Id.button_back);
			xBtn.Click += (s, e) =>
			{
				Finish();
			};

			TextView privacyPolicyButton = FindViewById<TextView>(Resource.Id.privacy_policy_link);
			privacyPolicyButton.Click += (sender, e) =>
			{
				// every time we show it we need to translated it
				string title = AndroidLocalizer.StringForKey(StringKey.modal_open_web_page);
				string body = AndroidLocalizer.StringForKey(StringKey.modal_open_web_page_message);

				ModalDialog.ShowConfirmModal(title, body, "PrivacyPolicy");

				// Records the tap with the localized button label, so the logged label follows the
				// current language.
				AmplitudeEventProperties.ButtonPressed("MELTANIALogin", AndroidLocalizer.StringForKey(StringKey.landing_privacy_policy));
			};

			TextView termsOfUseButton = FindViewById<TextView>(Resource.Id.term_of_use_link);
			termsOfUseButton.Click += (sender, e) =>
			{

				// every time we show it we need to translated it
				string title = AndroidLocalizer.StringForKey(StringKey.modal_open_web_page);
				string body = AndroidLocalizer.StringForKey(StringKey.modal_open_web_page_message);

				ModalDialog.ShowConfirmModal(title, body, "TermsOfUse");

				AmplitudeEventProperties.ButtonPressed("MELTANIALogin", AndroidLocalizer.StringForKey(StringKey.landing_terms_of_use));
			};
		}

		// MARK - Functions

		private async void TryLogout()
		{
			// Because the clear is awaited first, handlers of the message run after it has
			// completed.
			await UserShared.ClearExternalAuth();
			PubSubLib.PubSub.Publish("AccountLoggedOut", null);
			StopAnimation();
			Finish();
		}

		private async void TryLogin()
		{
			EditText username = FindViewById<EditText>(Resource.Id.meltania_login_username_edittext);
			EditText password = FindViewById<EditText>(Resource.Id.meltania_login_password_edittext);

			// determine if user has facebook authentication and use logout
			if (Helpers.IsFacebookAuthenticated())
			{
				// A Facebook session is ended both in the shared auth state and in the Facebook
				// SDK before the credentials are tried.
				await UserShared.ClearExternalAuth();
				LoginManager.Instance.LogOut();
			}

			var obj = await MELTANIAAuthShared.TryLogin(username.Text, password.Text);
			// HandleResponse may finish the activity, and the overlay is hidden afterwards either
			// way.
			HandleResponse(obj);
			StopAnimation();


		}

		private void HandleResponse(JObject obj)
		{
			if (obj != null)
			{
				// A missing error list means success and closes the screen, while a null response
				// leaves the screen open with nothing shown.
				JArray agreements = (JArray)obj.SelectToken("errors.principal");
				if (agreements == null)
				{
					Finish();
					return;
				}

				// Only the first message is shown, because the loop returns after it; an empty
				// list leaves the screen open with no message.
				foreach (string value in agreements)
				{
					JObject messageObj = new JObject();
					messageObj.Add("custom_error", value);
					ModalDialog.ShowErrorModal(messageObj);
					return;
				}

			}
		}

		// MARK - Callbacks
		public void OnSuccess(Java.Lang.Object result)
		{

		}

		// MARK - Animation / Overlay
		private void StartAnimation()
		{
			ImageView img = FindViewById<ImageView>(Resource.Id.loading_img);
			// Loads the rotation resource on each call and starts it on the loading image before
			// showing the overlay.
			Animation animation = Android.Views.Animations.AnimationUtils.LoadAnimation(this.BaseContext, Resource.Animation.rotate_around_center_point);
			img.StartAnimation(animation);

			FindViewById<RelativeLayout>(Resource.Id.loading_overlay).Visibility = ViewStates.Visible;
		}

		private void StopAnimation()
		{
			FindViewById<RelativeLayout>(Resource.Id.loading_overlay).Visibility = ViewStates.Gone;
		}


	}
}
