/*
 * A dialog fragment shown as a right-hand panel half the screen wide, listing account, game and
 * help actions. OnCreateView inflates the layout into the view field, wires each row's click
 * handler, sets which rows are visible from the login and in-game state, starts the prize badge
 * lookup and subscribes to account login and logout events. Those subscriptions refresh the header
 * and profile row while the fragment is shown; OnStop removes them. Most actions start another
 * activity or show a confirm modal, then log a button press through AmplitudeEventProperties.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Views;
using Newtonsoft.Json.Linq;
using PubSubLib;
using Turbo.Droid.Extensions;
using Xamarin.Facebook;

namespace Turbo.Droid
{
    public class SettingsFragment : DialogFragment
    {
        /// <summary>
        /// The inflated layout. Every private helper finds its controls through it, so they can run
        /// only after OnCreateView has set it.
        /// </summary>
        View view;

        /// <summary>
        /// Passes bundle through as the fragment's Arguments, which Android keeps when it
        /// re-creates the fragment.
        /// </summary>
        public static SettingsFragment NewInstace(Bundle bundle)
        {
            SettingsFragment fragment = new SettingsFragment();
            fragment.Arguments = bundle;

            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.layout_settings_fragment, container, false);

           view.FindViewById<ImageButton>(Resource.Id.settings_close_button).Click += (sender, e) =>
            {
                Dismiss();
            };

            // Opening the profile needs a server round trip first; UpdateUserAndGoProfile handles
            // it.
            view.FindViewById<LinearLayout>(Resource.Id.settings_profile).Click += (sender, e) =>
            {               
                UpdateUserAndGoProfile();
            };

            // The schedule row only dismisses the panel, and it is shown only when the user is not
            // in a game.
            view.FindViewById<LinearLayout>(Resource.Id.settings_schedule).Click += (sender, e) =>
            {
                Dismiss();
            };

			// Leave and switch-game show the same title and text. Only the third ShowConfirmModal
			// argument, a localized action label, tells them apart.
			view.FindViewById<TextView>(Resource.Id.settings_item_log_out).Click += (sender, e) =>
			{
                string title = "MELTANIA InPlay Help";
                string message = "You're leaving MELTANIA InPlay. Rejoin by launching the MELTANIA InPlay app.";

                ModalDialog.ShowConfirmModal(title, message, AndroidLocalizer.StringForKey(StringKey.leave_game));

                AmplitudeEventProperties.ButtonPressed("Settings", AndroidLocalizer.StringForKey(StringKey.leave_game));
			};

			view.FindViewById<TextView>(Resource.Id.settings_item_switch_games).Click += (sender, e) =>
			{
				string title = "MELTANIA InPlay Help";
				string message = "You're leaving MELTANIA InPlay. Rejoin by launching the MELTANIA InPlay app.";

				ModalDialog.ShowConfirmModal(title, message, AndroidLocalizer.StringForKey(StringKey.menu_start_new_game));
                
                AmplitudeEventProperties.ButtonPressed("Settings", AndroidLocalizer.StringForKey(StringKey.menu_start_new_game));
			};

			// How To opens on top of the panel without dismissing it, unlike the login and support
			// rows.
			view.FindViewById<TextView>(Resource.Id.settings_item_how_to).Click += (sender, e) =>
			{
				Intent intent = new Intent(DeviceState.currentActivity, typeof(HowTo));
				this.StartActivity(intent);

                AmplitudeEventProperties.ButtonPressed("Settings", AndroidLocalizer.StringForKey(StringKey.menu_how_to_play));
			};

			// Forfeit takes its text from resource strings and passes the literal "LeaveGame" as
			// the action. It logs the same leave_game label as the leave row.
			view.FindViewById<TextView>(Resource.Id.settings_forfeit).Click += (sender, e) =>
			{
                string title = GetString(Resource.String.forfeit_game_title);
                string message = GetString(Resource.String.forfeit_game_copy);

				ModalDialog.ShowConfirmModal(title, message, "LeaveGame");

                AmplitudeEventProperties.ButtonPressed("Settings", AndroidLocalizer.StringForKey(StringKey.leave_game));
			};

			// The returned Task is discarded, so the click returns while the share flow runs.
			view.FindViewById<TextView>(Resource.Id.settings_private).Click += (sender, e) =>
			{
                OnSharePrivateLeaderboard();
			};

			// The contests row is made visible regardless of login or game state.
			var playContests = view.FindViewById<LinearLayout>(Resource.Id.settings_play_contests);
			playContests.Visibility = ViewStates.Visible;

			view.FindViewById<TextView>(Resource.Id.settings_item_long_term).Click += (sender, e) =>
			{
				Intent intent = new Intent(DeviceState.currentActivity, typeof(LTContests));
				this.StartActivity(intent);

                AmplitudeEventProperties.ButtonPressed("Settings", AndroidLocalizer.StringForKey(StringKey.menu_tournaments));
			};

			// Both login rows dismiss the panel after starting their login activity.
			view.FindViewById<TextView>(Resource.Id.settings_login_pro_account).Click += (sender, e) =>
			{
				Intent intent = new Intent(DeviceState.currentActivity, typeof(MELTANIALogin));
				this.StartActivity(intent);
				Dismiss();

				AmplitudeEventProperties.ButtonPressed("Settings", AndroidLocalizer.StringForKey(StringKey.menu_meltania_account));
			};

			view.FindViewById<TextView>(Resource.Id.settings_login_pro_fb_account).Click += (sender, e) =>
			{
                Intent intent = new Intent(DeviceState.currentActivity, typeof(FacebookLogin));
                this.StartActivity(intent);
                Dismiss();
                AmplitudeEventProperties.ButtonPressed("Settings", AndroidLocalizer.StringForKey(StringKey.menu_facebook));
            };

      view.FindViewById<TextView>(Resource.Id.settings_item_help_and_settings).Click += (sender, e) =>
			{
				Intent intent = new Intent(DeviceState.currentActivity, typeof(Tickets));
				this.StartActivity(intent);
				Dismiss();

                AmplitudeEventProperties.ButtonPressed("Settings", AndroidLocalizer.StringForKey(StringKey.menu_support));
      };
            // The user id row appears only when a debug record enables it. A missing id token
            // leaves just "USER ID: ".
            if (Helpers.ShowDebugUserId())
            {
                var userIdLayout = view.FindViewById<LinearLayout>(Resource.Id.settings_login_pro_id);
                userIdLayout.Visibility = Android.Views.ViewStates.Visible;
                TextView userId = view.FindViewById<TextView>(Resource.Id.settings_login_pro_id_text);
                userId.Text = $"USER ID: {ApplicationState.TurboState.userInfo.SelectToken("id")}";
            }

			// These run before AddPubSub, so the initial state is set directly and later login
			// changes arrive through the subscriptions.
			ShowOrHideUserInfoItems();
			ShowOrHideWinXpItems();
			ShowOrHideScheduleItems();
			ShowOrHideGameplayItems();
			UpdateBadgeIcon();
            SetLoginHeader();
			AddPubSub();

            return view;
        }
        #region Private Methods

		public override void OnStop()
		{
			// Pairs with AddPubSub in OnCreateView. Unsubscribe(this) removes both account
			// handlers, since this fragment is their subscriber.
			RemovePubSub();

			base.OnStop();
		}

		public override void OnResume()
		{
			base.OnResume();

            // The layout is set in OnResume, once the dialog window exists: right gravity and half
            // the screen width, so a 1080 px wide screen gives a 540 px panel at full height.
            var window = this.Dialog.Window;
            window.SetGravity(GravityFlags.Right);

			int width = Resources.DisplayMetrics.WidthPixels/2;
			window.SetLayout(width, ViewGroup.LayoutParams.MatchParent);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// SetStyle must run before the dialog is created, which is why it sits in OnCreate
			// rather than OnCreateView.
			SetStyle(DialogFragmentStyle.Normal, Resource.Style.settingsTheme);
		}

		/// <summary>
		/// This is async void, so exceptions escape to the synchronization context. The user is
		/// refreshed from the server first so that Profiles receives the latest userInfo as JSON.
		/// Dismiss runs after the await, and is skipped if the fragment has already been detached
		/// by then.
		/// </summary>
		private async void UpdateUserAndGoProfile()
		{
			// The Firebase device token is passed to GetUser for the refresh.
			string deviceToken = Firebase.Iid.FirebaseInstanceId.Instance.Token;

			ShowActivity();
			await UserShared.GetUser(deviceToken);
            HideActivity();

            if (!IsAdded)
            {
                return;
            }

			// The user is serialized without indentation and passed to Profiles under the key
			// userJsonStr.
			string userJsonStr = ApplicationState.TurboState.userInfo.ToString(Newtonsoft.Json.Formatting.None);
            Intent intent = new Intent(DeviceState.currentActivity, typeof(Profiles));
			intent.PutExtra("userJsonStr", userJsonStr);
			this.StartActivity(intent);
			
			Dismiss();
			
			AmplitudeEventProperties.ButtonPressed("Settings", "Profile");
		}

        /// <summary>
        /// Shows the loader while the creator's private leaderboard code is sent to the server. On
        /// success the code is shared and show_refreshed_leaderboard is published with an empty
        /// payload; on failure an information modal is shown. The button press is logged in both
        /// cases.
        /// </summary>
        private async Task OnSharePrivateLeaderboard()
        {
            String privateLeaderboardCode = SettingsShared.GetCreatorPrivateLeaderboardCode();

            ShowActivity();

            bool success = await SettingsShared.UpdateEntryPrivateLeaderboard(privateLeaderboardCode);

            HideActivity();

            if (success)
            {
                Share.SharePublicGameWithPrivateLeaderboard(DeviceState.currentActivity, privateLeaderboardCode);

                // Publish that we've changed to a private leaderboard code
                var payload = new JObject();
                PubSub.Publish("show_refreshed_leaderboard", payload);
            }
            else
            {
                string title = AndroidLocalizer.StringForKey(StringKey.dialog_title_default);
                string message = AndroidLocalizer.StringForKey(StringKey.private_leaderboard_creation_failed_body);
                ModalDialog.ShowInformation(title, message);
            }

            AmplitudeEventProperties.ButtonPressed("Settings", AndroidLocalizer.StringForKey(StringKey.menu_private_leaderboard));
        }

        /// <summary>
        /// The zoom-in animation plays on the loader icon while the overlay covers the panel.
        /// HideActivity only hides the overlay.
        /// </summary>
        private void ShowActivity()
        {
            var loadIconAsset = view.FindViewById<ImageView>(Resource.Id.settings_loader_icon);
            var animationZoomIn = AnimationUtils.LoadAnimation(DeviceState.currentActivity, Resource.Animation.Zoomin);
            loadIconAsset.StartAnimation(animationZoomIn);
            view.FindViewById<RelativeLayout>(Resource.Id.settings_loader_overlay).Visibility = ViewStates.Visible;
        }

        private void HideActivity()
        {
            view.FindViewById<RelativeLayout>(Resource.Id.settings_loader_overlay).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Logged-in users see their picture when ProfilesShared gives a non-empty URL, and the
        /// default head-and-body avatar otherwise; the name always comes from the normalized user.
        /// When logged out, the whole profile row is hidden, and it is not made visible again here.
        /// </summary>
        private void ShowOrHideUserInfoItems()
        {
            LinearLayout userInfoItem = view.FindViewById<LinearLayout>(Resource.Id.settings_profile);

            if (Helpers.IsUserLoggedIn())
            {
                JObject user = ProfilesShared.NormalizeUser(ApplicationState.TurboState.userInfo);
                ImageViewAsync profilePic = view.FindViewById<ImageViewAsync>(Resource.Id.profile_pic);
                TextView profileName = view.FindViewById<TextView>(Resource.Id.profile_name);
                ImageView defaultHead = view.FindViewById<ImageView>(Resource.Id.profile_avatar_shadow_image);
                ImageView defaultSelf = view.FindViewById<ImageView>(Resource.Id.profile_avatar_body);

				// Add profile pic
                string profilePicUrl = ProfilesShared.GetUserImageUrl(user);
                if (profilePicUrl != "")
                {
                    defaultHead.Visibility = ViewStates.Gone;
                    defaultSelf.Visibility = ViewStates.Gone;

                    profilePic.Visibility = ViewStates.Visible;
                    profilePic.LoadUserImageFromUrl(profilePicUrl);
                }
                else
                {
                    defaultHead.Visibility = ViewStates.Visible;
                    defaultSelf.Visibility = ViewStates.Visible;

                    profilePic.Visibility = ViewStates.Gone;
                }

                // add profile name
                profileName.Text = ProfilesShared.GetUserName(user);
            }
            else
            {
                userInfoItem.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The login row follows IsUserLoggedIn and, unlike the profile row, is not refreshed by
        /// the account events.
        /// </summary>
        private void ShowOrHideWinXpItems()
        {
            LinearLayout loginItem = view.FindViewById<LinearLayout>(Resource.Id.settings_login_pro);

            if (Helpers.IsUserLoggedIn())
            {                
                loginItem.Visibility = ViewStates.Visible;
            }
            else
            {                
                loginItem.Visibility = ViewStates.Gone;
            }
        }

        private void ShowOrHideScheduleItems()
        {
            LinearLayout scheduleItem = view.FindViewById<LinearLayout>(Resource.Id.settings_schedule);

            if (IsUserInGame())
            {
                scheduleItem.Visibility = ViewStates.Gone;
            }
            else
            {
                scheduleItem.Visibility = ViewStates.Visible;
            }
        }


        /// <summary>
        /// In a game, the matchup text is filled and the private leaderboard row shows only if the
        /// user may create one. Outside a game, the whole gameplay section is hidden.
        /// </summary>
        private void ShowOrHideGameplayItems()
		{
			LinearLayout gameplayItem = view.FindViewById<LinearLayout>(Resource.Id.settings_gameplay);

            if (IsUserInGame()) 
            {
                TextView matchupText = view.FindViewById<TextView>(Resource.Id.settings_matchup);
                matchupText.Text = SettingsShared.GetFormattedMatchup();

                if (SettingsShared.CanUserCreatePrivateLeaderboards()) 
                {
                    view.FindViewById<TextView>(Resource.Id.settings_private).Visibility = ViewStates.Visible;                  
                }
                else 
                {
                    view.FindViewById<TextView>(Resource.Id.settings_private).Visibility = ViewStates.Gone;
                }
			}
			else
			{
				gameplayItem.Visibility = ViewStates.Gone;
			}

		}

        private void UpdateBadgeIcon()
        {
            TextView badgeIcon = view.FindViewById<TextView>(Resource.Id.new_awards_badge);
            // The badge is hidden first, so it stays hidden unless the lookup finds prizes.
            badgeIcon.Visibility = ViewStates.Gone;

			// The continuation runs on the default scheduler, off the UI thread, so the database
			// work in GetNumberOfUnviewedPrizes happens there and the badge change is posted back
			// through RunOnUiThread. If GetPrizes failed, t.Result rethrows and ends the
			// continuation without touching the badge.
			LongTermContestsShared.GetPrizes().ContinueWith(t =>
			{
				int numberOfPrizes = Helpers.GetNumberOfUnviewedPrizes(t.Result);
				if (numberOfPrizes > 0)
				{
					DeviceState.currentActivity.RunOnUiThread(() =>
					{
						badgeIcon.Visibility = ViewStates.Visible;
						badgeIcon.Text = numberOfPrizes.ToString();
					});
				}
			});
		}

		/// <summary>
		/// Reads the platform's status_bar_height dimension through the current activity and
		/// returns 0 when that resource id is not found.
		/// </summary>
		public static int GetStatusBarHeight()
		{
			var result = 0;
            var resourceId = DeviceState.currentActivity.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            if (resourceId > 0)
			{
                result = DeviceState.currentActivity.Resources.GetDimensionPixelSize(resourceId);
			}
			return result;
		}

		public override void OnStart()
		{
			base.OnStart();

			// seems to fix the black effect behind dialog
			Dialog.Window.Attributes.WindowAnimations = Resource.Style.DialogAnimationStyle;
			Dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
		}

		/// <summary>
		/// Static, since it needs only the shared login state.
		/// </summary>
		private static string GetAccountLoginHeader()
		{			
            if (!Helpers.IsUserLoggedIn()) 
            {
                return AndroidLocalizer.StringForKey(StringKey.menu_account_header_not_logged_in);
            }
            else 
            {
                return AndroidLocalizer.StringForKey(StringKey.menu_account_header_logged_in);
            }
		}

		private void AddPubSub()
		{
			// Both account events run the same refresh on the main thread. This fragment is the
			// subscriber key that RemovePubSub later uses.
			PubSub.SubscribeOnMainThread(this, "AccountLoggedIn", (arg) =>
			{
				SetLoginHeader();
				ShowOrHideUserInfoItems();
			});

			PubSub.SubscribeOnMainThread(this, "AccountLoggedOut", (arg) =>
			{
				SetLoginHeader();
				ShowOrHideUserInfoItems();
			});
		}

		private void RemovePubSub()
		{
			PubSub.Unsubscribe(this);
        }

		// set the login header
		private void SetLoginHeader()
		{
			// The header text is shown in the view with id progress_text_view.
			TextView loginheader = view.FindViewById<TextView>(Resource.Id.progress_text_view);
            loginheader.Text = GetAccountLoginHeader();
        }

		private bool IsUserInGame()
		{
			// A non-null access_token in TurboState counts as being in a game; this decides the
			// schedule and gameplay rows.
			if (ApplicationState.TurboState.access_token != null)
			{
				return true;
			}

			return false;
		}

		#endregion
	}
}
