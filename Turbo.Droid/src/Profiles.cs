/*
 * Shows one user's profile: a header with avatar, frame, level progress and currency, and three
 * tabs for stats (a chart plus prize history), following and followers. The user arrives as JSON
 * in the launching intent, is normalized through ProfilesShared and kept in selectedUser.
 * UserSelected is the main path that swaps that user and reloads the header, the stats tab, the
 * follow button and the frame strip. Network loads run between ShowActivity and HideActivity, and
 * each tab loader checks followingBtnId after its await so that only the tab still selected
 * becomes visible. For the local user, frames and team variants can be picked and saved, after
 * which the user is fetched again; PubSub subscriptions keep login buttons, the local header and
 * presence rows current until OnDestroy unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Android.Support.V7.Widget;
using PubSubLib;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Calligraphy;
using FFImageLoading.Views;
using Firebase.Iid;
using Turbo.Droid.Extensions;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Views.Animations;
using Android.Net;
using static Android.Views.View;
using Newtonsoft.Json.Linq;

namespace Turbo.Droid
{
    /// <summary>
    /// Locked to portrait and themed without a title bar; the close button and the toolbar home
    /// item both just finish the activity.
    /// </summary>
    [Activity(Label = "Profiles", Theme = "@style/Theme.NoTitle", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Profiles : FullscreenActivity
    {
		/// <summary>
		/// Which tab is active; async loaders compare against this after awaiting so a late
		/// response does not show a tab the user has already left.
		/// </summary>
		public enum SocialBtnState { STATS, FOLLOWING, FOLLOWERS };
		/// <summary>
		/// Backing list handed to the prize history adapter: index 0 holds the chart data object
		/// and every later entry is one game-history JObject, which is why the element type is
		/// object.
		/// </summary>
		private List<object> prizeHistoryListViewItems = new List<object>();
        private ImageView userEmptyLogo;
        private ImageViewAsync userImage;
        private ImageViewAsync frameImage;
        /// <summary>
        /// Array passed to framesAdapter at creation; LoadFrames refills it in place rather than
        /// assigning a new array.
        /// </summary>
        private JArray rawFrames = new JArray();
        /// <summary>
        /// The normalized user currently on screen; replaced by UserSelected, by frame saves and by
        /// the local header reload event.
        /// </summary>
        public JObject selectedUser = new JObject();
        private ImageView userEmptyLogoRing;
		/// <summary>
		/// The local user's frames from ProfilesShared.GetMyFrames, filled once in
		/// LoadInitialUserInfo and used for the frame strip and for looking up the current frame.
		/// </summary>
		private JArray frames = new JArray();

        /// <summary>
        /// Every known frame variant, loaded in InitFramesTeamVariants before the first header
        /// render because LoadHeaderFrame reads it.
        /// </summary>
        public JArray frameVariants = new JArray();
		/// <summary>
		/// The local user's own variants, used to turn a chosen variant id into the id sent when
		/// saving.
		/// </summary>
		public JArray userVariants = new JArray();

		private LinearLayout loginButtonLayout;

        private TextView statsBtn;
        private TextView followingBtn;
        private TextView followersBtn;
        private TextView facebookBtn;
        private TextView meltaniaBtn;

        private RelativeLayout userDetailsLayout;
        private RelativeLayout userCurrencyLayout;
        private LinearLayout userLevelXpLayout;
        private TextView userId;
        private TextView userName;
		private ImageView blueLine;
		private TextView progressLevelLabel;
        private TextView currentLevel;
        private TextView nextLevel;
        private TextView xpLabel;
        private TextView userXp;
        private TextView userLevel;
        private TextView softCurrency;
        private TextView hardCurrency;
		private ImageView goldBoostActiveIcon;
		private ImageView blueBoostActiveIcon;

		private RelativeLayout setBoostLayout;
		private RelativeLayout followMuteLayout;
        private TextView followUserBtn;

		private LinearLayout statsView;
		private LinearLayout prizeHistoryView;
		private ListView prizeHistoryListview;
		private PrizeHistoryRowAdapter prizeHistoryRowAdapter;

        public RecyclerView framesRecyclerView;
        internal RecyclerView.LayoutManager framesLayoutManager;
        internal FramesRecyclerAdapter framesAdapter;
		private LinearLayout framesLayout;
		private TextView framesHeaderLabel;

        private RecyclerView profilesRecyclerView;
        private ProfilesRowAdapter profilesRowAdapter;
        internal RecyclerView.LayoutManager profilesLayoutManager;

        private RelativeLayout frameVariantsLayout;
        private ListView framesTeamVariantListView;
        private FramesTeamVariantRowAdapter framesTeamVariantRowAdapter;

		/// <summary>
		/// Set by each tab button and reset to STATS by UserSelected.
		/// </summary>
		public SocialBtnState followingBtnId;

        private ImageView levelProgressMarker;
        private View levelProgressBarBackground;
        private View progressBar;
		/// <summary>
		/// Chart height in density-independent units; it is multiplied by the display density when
		/// the chart size is computed.
		/// </summary>
		private const double ChartHeight = 167;
        /// <summary>
        /// Wires every view and click handler first, then parses the user, hides the header until
        /// data arrives, and starts the async initial load and the subscriptions.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.profiles_page);
			
            ImageView closeBtn = FindViewById<ImageView>(Resource.Id.closebtn);
            closeBtn.Click += (a, c) =>
            {
                Finish();
            };

			// JSON of the user to show, supplied by whoever starts this activity.
			var userJsonStr = Intent.GetStringExtra("userJsonStr");
			var user = JObject.Parse(userJsonStr);
			selectedUser = ProfilesShared.NormalizeUser(user);

            profilesRecyclerView = FindViewById<RecyclerView>(Resource.Id.profiles_list_view);
            profilesRecyclerView.Focusable = false;
			// Starts with an empty list; the following and followers loaders fill it through
			// RefreshAll.
			profilesRowAdapter = new ProfilesRowAdapter(this, new JArray());
            profilesRecyclerView.SetAdapter(profilesRowAdapter);
			profilesRowAdapter.ItemClick += OnUserProfileSelected;

            profilesLayoutManager = new LinearLayoutManager(this, LinearLayoutManager.Vertical, false);
            profilesRecyclerView.SetLayoutManager(profilesLayoutManager);

            frameVariantsLayout = FindViewById<RelativeLayout>(Resource.Id.framevariant_container);

            framesTeamVariantListView = FindViewById<ListView>(Resource.Id.frameteamvariant_list_view);
            framesTeamVariantListView.Focusable = false;

			prizeHistoryListview = FindViewById<ListView>(Resource.Id.prizehistory_list_view);
			prizeHistoryListview.Focusable = false;
			// The adapter gets prizeHistoryListViewItems itself, so LoadChartAndPrizeHistory
			// changes that list and then calls NotifyDataSetChanged.
			prizeHistoryRowAdapter = new PrizeHistoryRowAdapter(this, prizeHistoryListViewItems);
			prizeHistoryListview.Adapter = prizeHistoryRowAdapter;

			statsView = FindViewById<LinearLayout>(Resource.Id.statsview);
			prizeHistoryView = FindViewById<LinearLayout>(Resource.Id.prizehistory);

			statsBtn = FindViewById<TextView>(Resource.Id.statsbtn);
            followingBtn = FindViewById<TextView>(Resource.Id.followingbtn);
            followersBtn = FindViewById<TextView>(Resource.Id.followersbtn);
            facebookBtn = FindViewById<TextView>(Resource.Id.facebookbtn);
            meltaniaBtn = FindViewById<TextView>(Resource.Id.nbabtn);

            userEmptyLogo = FindViewById<ImageView>(Resource.Id.userempty_logo);
            userEmptyLogoRing = FindViewById<ImageView>(Resource.Id.userempty_logo_ring);
            userImage = FindViewById<ImageViewAsync>(Resource.Id.user_img);
            frameImage = FindViewById<ImageViewAsync>(Resource.Id.frame_img);

			loginButtonLayout = FindViewById<LinearLayout>(Resource.Id.loginButtonLayout);

			progressLevelLabel = FindViewById<TextView>(Resource.Id.progresslevel_label);
            currentLevel = FindViewById<TextView>(Resource.Id.currentlevel_label);
            nextLevel = FindViewById<TextView>(Resource.Id.nextlevel_label);

            levelProgressMarker = FindViewById<ImageView>(Resource.Id.progress_marker);
            levelProgressBarBackground = FindViewById<View>(Resource.Id.progressbar_background);
            progressBar = FindViewById<View>(Resource.Id.progress);

			followMuteLayout = FindViewById<RelativeLayout>(Resource.Id.followMuteLayout);
			followUserBtn = FindViewById<TextView>(Resource.Id.followuserbtn);

			userCurrencyLayout = FindViewById<RelativeLayout>(Resource.Id.userCurrencyLayout);

			userDetailsLayout = FindViewById<RelativeLayout>(Resource.Id.userDetailsLayout);
			userLevelXpLayout = FindViewById<LinearLayout>(Resource.Id.userLevelXpLayout);
			userId = FindViewById<TextView>(Resource.Id.userId);
            userName = FindViewById<TextView>(Resource.Id.userName);
			blueLine = FindViewById<ImageView>(Resource.Id.blueline);
			xpLabel = FindViewById<TextView>(Resource.Id.xp_label);
            userXp = FindViewById<TextView>(Resource.Id.userXp);
            userLevel = FindViewById<TextView>(Resource.Id.userLevel);
            softCurrency = FindViewById<TextView>(Resource.Id.softCurrency);
            hardCurrency = FindViewById<TextView>(Resource.Id.hardCurrency);
			goldBoostActiveIcon = FindViewById<ImageView>(Resource.Id.gold_boost_active_icon);
			blueBoostActiveIcon = FindViewById<ImageView>(Resource.Id.blue_boost_active_icon);

			setBoostLayout = FindViewById<RelativeLayout>(Resource.Id.setboostlayout);

			framesLayout = FindViewById<LinearLayout>(Resource.Id.framesLayout);
			framesHeaderLabel = FindViewById<TextView>(Resource.Id.framesHeader);
            framesRecyclerView = FindViewById<RecyclerView>(Resource.Id.frame_recycler_view);
            // Frames scroll horizontally; each tap goes to OnFrameClick.
            framesLayoutManager = new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false);
            framesRecyclerView.SetLayoutManager(framesLayoutManager);
            framesAdapter = new FramesRecyclerAdapter(this, rawFrames);
            framesAdapter.ItemClick += OnFrameClick;
            framesRecyclerView.SetAdapter(framesAdapter);

			// Dividers between frames come from an XML drawable resource.
			DividerItemDecoration dividerItemDecoration = new DividerItemDecoration(framesRecyclerView.Context, DividerItemDecoration.Horizontal);
			dividerItemDecoration.SetDrawable(Drawable.CreateFromXml(Resources, Resources.GetXml(Resource.Drawable.recycler_view_divider)));
			framesRecyclerView.AddItemDecoration(dividerItemDecoration);

            // Kept invisible rather than gone so it still takes layout space; LoadInitialUserInfo
            // makes it visible once the user and frames are loaded.
            userDetailsLayout.Visibility = ViewStates.Invisible;

            // Each tab handler sets the state, hides both content areas, highlights its button
            // first, then loads; the loader shows content only if this tab is still selected.
            statsBtn.Click += (a, c) =>
            {
				followingBtnId = SocialBtnState.STATS;
				statsView.Visibility = ViewStates.Gone;
				profilesRecyclerView.Visibility = ViewStates.Gone;

                SetBtnBackgroundColor(statsBtn, followingBtn, followersBtn);

                GetUserStats(selectedUser);
                GetFrames();
            };
			
            // The following and followers tabs reuse the same profilesRecyclerView; only the data
            // loaded into it differs.
            followingBtn.Click += (a, c) =>
            {
                followingBtnId = SocialBtnState.FOLLOWING;
				statsView.Visibility = ViewStates.Gone;
				profilesRecyclerView.Visibility = ViewStates.Gone;

                SetBtnBackgroundColor(followingBtn, followersBtn, statsBtn);

                GetUserFollowing(selectedUser);
            };

            followersBtn.Click += (a, c) =>
            {
                followingBtnId = SocialBtnState.FOLLOWERS;
				statsView.Visibility = ViewStates.Gone;
				profilesRecyclerView.Visibility = ViewStates.Gone;

                SetBtnBackgroundColor(followersBtn, followingBtn, statsBtn);

                GetUserFollowers(selectedUser);
            };

            facebookBtn.Click += (a, c) =>
            {
                StartActivity(typeof(FacebookLogin));
            };

            meltaniaBtn.Click += (a, c) =>
            {
                Intent intent = new Intent(DeviceState.currentActivity, typeof(MELTANIALogin));
                StartActivity(intent);
            };

            // Follows or unfollows the user on screen, not a row in the list.
            followUserBtn.Click += (a, c) =>
            {
				FollowUnfollowUser(selectedUser);
            };

			// The boost layout starts hidden; LoadHeaderUserInfo hides it again for other users
			// and never shows it.
			SuppressHardCurrency();

			// Runs asynchronously; OnCreate carries on to the subscriptions without waiting for
			// it.
			LoadInitialUserInfo();

			SubscribeToAccountEvents();

            // Presence updates are handled on the main thread because they touch the list adapter.
            PubSub.SubscribeOnMainThread(this, "presence_changed", (JObject changeObject) => {
                ReloadForPresenceChanges(changeObject);
            });
        }

        /// <summary>
        /// Drops every PubSub subscription made with this activity as the subscriber, so no
        /// callbacks reach the destroyed activity.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            PubSub.Unsubscribe(this);
        }

        /// <summary>
        /// Wraps the context with Calligraphy so that its font handling applies to this activity's
        /// views.
        /// </summary>
        protected override void AttachBaseContext(Context @base)
        {
            base.AttachBaseContext(CalligraphyContextWrapper.Wrap(@base));
        }

        /// <summary>
        /// The home (up) item closes the profile; every item, including home, is still passed to
        /// the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }

		/// <summary>
		/// Loads the variant catalog before the user's frames and before UserSelected, because the
		/// header frame render looks up variants in frameVariants.
		/// </summary>
		private async void LoadInitialUserInfo() 
		{
			ShowActivity();

			SetBtnBackgroundColor(statsBtn, followingBtn, followersBtn);

			SetSocialButtons();

			// Also creates the variant list adapter and hooks OnFrameVariantClick; that must
			// happen before any frame tap can load variants.
			await InitFramesTeamVariants();

			frames = await ProfilesShared.GetMyFrames();

			UserSelected(selectedUser);
			// The header becomes visible only here, after the first full render.
			userDetailsLayout.Visibility = ViewStates.Visible;

			HideActivity();
		}

		/// <summary>
		/// Row tap from the following or followers list; the row data is shown as is, except that
		/// the local user is fetched fresh.
		/// </summary>
		private async void OnUserProfileSelected(object sender, JObject user) 
		{
			if (ProfilesShared.IsUserMe(user))
			{
				// The Firebase instance token is the key passed to UserShared.GetUser to fetch the
				// local account.
				string refreshedToken = null;
				refreshedToken = FirebaseInstanceId.Instance.Token;

				ShowActivity();
				var updatedUser = await UserShared.GetUser(refreshedToken);
				user = ProfilesShared.NormalizeUser(updatedUser);
				HideActivity();
			}
			UserSelected(user);
		}

		/// <summary>
		/// Every user switch goes back to the stats tab and reloads the header, stats, follow
		/// button text and frame strip in that order.
		/// </summary>
		private void UserSelected(JObject user) 
		{
			selectedUser = user;
			LoadHeaderUserInfo();

			SetBtnBackgroundColor(statsBtn, followingBtn, followersBtn);

			statsView.Visibility = ViewStates.Gone;
			profilesRecyclerView.Visibility = ViewStates.Gone;

            // Set before GetUserStats so that its post-await check shows the stats view.
            followingBtnId = SocialBtnState.STATS;

			GetUserStats(selectedUser);
			UpdateFollowUserButton();
            GetFrames();
		}

        /// <summary>
        /// Fills the header for selectedUser; the local user gets currency and a tappable share
        /// link, while others get the follow area and no visible id.
        /// </summary>
        private void LoadHeaderUserInfo()
        {
            string userImageUrl = ProfilesShared.GetUserImageUrl(selectedUser);

            // An empty URL means no picture, so the placeholder logo and ring are shown instead.
            if (userImageUrl != "")
            {
                userEmptyLogo.Visibility = ViewStates.Gone;
                userEmptyLogoRing.Visibility = ViewStates.Gone;
                userImage.Visibility = ViewStates.Visible;
                userImage.LoadUserImageFromUrl(userImageUrl);
            }
            else
            {
                userEmptyLogo.Visibility = ViewStates.Visible;
                userEmptyLogoRing.Visibility = ViewStates.Visible;
                userImage.Visibility = ViewStates.Gone;
            }

            LoadHeaderFrame();

			userId.Text = ProfilesShared.GetUserId(selectedUser).ToString();
            userName.Text = ProfilesShared.GetUserName(selectedUser);

			blueBoostActiveIcon.Visibility = (ProfilesShared.IsXpBoostActive(selectedUser)) ? ViewStates.Visible : ViewStates.Gone;
            userXp.Text = ProfilesShared.GetUserXpMessage(selectedUser);
			userLevel.Text = ProfilesShared.GetUserLevelMessage(selectedUser, AndroidLocalizer.StringForKey);
			progressLevelLabel.Text = ProfilesShared.GetUserLevel(selectedUser, AndroidLocalizer.StringForKey);
			currentLevel.Text = ProfilesShared.GetUserLevel(selectedUser, AndroidLocalizer.StringForKey);
			nextLevel.Text = ProfilesShared.GetNextLevel(selectedUser, AndroidLocalizer.StringForKey);

			UpdateProgressBar(selectedUser);

            // Handlers are removed before being added so that repeated header reloads never attach
            // ShareMyProfile twice.
            if (ProfilesShared.IsUserMe(selectedUser))
            {
				userId.Visibility = ViewStates.Visible;
				userId.Click -= ShareMyProfile;
				userName.Click -= ShareMyProfile;
				userId.Click += ShareMyProfile;
				userName.Click += ShareMyProfile;

				followMuteLayout.Visibility = ViewStates.Gone;
				userCurrencyLayout.Visibility = ViewStates.Visible;

				softCurrency.Text = ProfilesShared.GetUserSoftCurrency(selectedUser);
				goldBoostActiveIcon.Visibility = (ProfilesShared.IsSoftCurrencyBoostActive(selectedUser)) ? ViewStates.Visible : ViewStates.Gone;
				hardCurrency.Text = ProfilesShared.GetUserHardCurrency(selectedUser);
            }
            else
            {
				// Removing the handlers matters when the screen switches from the local user to
				// someone else.
				userId.Visibility = ViewStates.Gone;
				userId.Click -= ShareMyProfile;
				userName.Click -= ShareMyProfile;

                userCurrencyLayout.Visibility = ViewStates.Invisible;

				followMuteLayout.Visibility = ViewStates.Visible;
				setBoostLayout.Visibility = ViewStates.Gone;
            }

			// Posted so that it runs after the current layout pass, when userName has been
			// measured with the new text.
			userName.Post(new Runnable(() => 
			{
				UpdateBlueLineWidth();
			}));
        }

		/// <summary>
		/// Hides the boost row; nothing shown here makes it visible again.
		/// </summary>
		private void SuppressHardCurrency() 
		{
			setBoostLayout.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// Stretches the underline to the measured width of the user name.
		/// </summary>
		private void UpdateBlueLineWidth() 
        {
			var blueLineImageView = FindViewById<ImageView>(Resource.Id.blueline);
            var blueLineParams = blueLineImageView.LayoutParameters;
            blueLineParams.Width = userName.MeasuredWidth;
            blueLineImageView.LayoutParameters = blueLineParams;
        }

        /// <summary>
        /// Sizes the filled bar as a fraction of the background bar and places the marker and level
        /// label centred on the fill edge, clamped inside the bar.
        /// </summary>
        private void UpdateProgressBar(JObject user)
        {
            int progressBarBackgroundX = levelProgressBarBackground.Width;

            ViewGroup.LayoutParams layoutParams = progressBar.LayoutParameters;
            // For example, a 300 px background and progress 0.5 give a 150 px fill.
            layoutParams.Width = (int)(levelProgressBarBackground.Width * ProfilesShared.ProgressToNextLevel(user));

            // With a 20 px marker the centre offset is 150 - 10 = 140.
            int progressBarCenter = layoutParams.Width - levelProgressMarker.MeasuredWidth / 2;

            // Clamped to the range 0 to 300 - 20 = 280, so the marker never leaves the bar at 0%
            // or 100% progress.
            progressBarCenter = System.Math.Min(System.Math.Max(progressBarCenter, 0), progressBarBackgroundX - levelProgressMarker.MeasuredWidth);
            levelProgressMarker.SetX(progressBarCenter);

            // The label position is computed after a post so that its measured width includes the
            // new level text; a 60 px label gives 150 - 30 = 120, clamped to the range 0 to 240.
            progressLevelLabel.Post(new Runnable(() =>
            {
				progressBarCenter = progressBar.LayoutParameters.Width - progressLevelLabel.MeasuredWidth / 2;
                progressBarCenter = System.Math.Min(System.Math.Max(progressBarCenter, 0), levelProgressBarBackground.Width - progressLevelLabel.MeasuredWidth);
				progressLevelLabel.SetX(progressBarCenter);
            }));
        }

		/// <summary>
		/// Loads chart and history, then shows the stats view only if the stats tab is still
		/// selected after the await.
		/// </summary>
		private async void GetUserStats(JObject user)
		{
			ShowActivity();
			await LoadChartAndPrizeHistory(user);
			// If the user switched tabs while loading, the data is kept in the list but the view
			// stays hidden.
			if(followingBtnId == SocialBtnState.STATS) 
			{
				statsView.Visibility = ViewStates.Visible;
				profilesRecyclerView.Visibility = ViewStates.Gone;
			}
			HideActivity();
		}

		/// <summary>
		/// Fetches the chart data and game history for the user's id and rebuilds the prize history
		/// list with the chart first.
		/// </summary>
		private async Task LoadChartAndPrizeHistory(JObject user) 
		{
			var density = Resources.DisplayMetrics.Density;
			// The chart is the screen width minus 14 units wide and ChartHeight minus 20 units
			// tall; at density 2 on a 1080 px wide screen that is 1052 by 294 px.
			var graphData = await ProfilesShared.GetUserGameHistoryGraph(ProfilesShared.GetUserId(user).ToString(),
				new System.Drawing.Point( (int) (Resources.DisplayMetrics.WidthPixels - ( 14f * density) ), (int) ( (ChartHeight * density) - (20f * density)  ) ));
			var userGameHistory = (JArray)await ProfilesShared.GetUserGameHistory(ProfilesShared.GetUserId(user).ToString());
			// Cleared only after both awaits, so the old rows stay until new data arrives.
			prizeHistoryListViewItems.Clear();
			prizeHistoryListViewItems.Add(graphData);
			// A null history still leaves the chart row in the list.
			if (userGameHistory != null)
			{
				foreach (JObject userGameData in userGameHistory)
				{
					prizeHistoryListViewItems.Add(userGameData);
				}
			}
			prizeHistoryRowAdapter.NotifyDataSetChanged();
		}

		/// <summary>
		/// Replaces every row of the following or followers list.
		/// </summary>
		private void LoadListItems(JArray _items)
		{
			profilesRowAdapter.RefreshAll(_items);
		}

        #region Social Btn Click Handling

		/// <summary>
		/// Login-state events refresh the login buttons; the header reload event rebuilds the
		/// header from the global user info, but only while the local user is the one on screen.
		/// </summary>
		private void SubscribeToAccountEvents()
		{
			PubSub.Subscribe(this, "AccountLoggedIn", arg =>
			{
				SetSocialButtons();
			});

			PubSub.Subscribe(this, "AccountLoggedOut", arg =>
			{
				SetSocialButtons();
			});

			PubSub.Subscribe(this, "AccountLoginFailed", arg =>
			{
				SetSocialButtons();
			});

			// The header reload touches views, so it is delivered on the main thread.
			PubSub.SubscribeOnMainThread(this, "reload_local_profile_header", arg =>
			{
				if (ProfilesShared.IsUserMe(selectedUser))
				{
					selectedUser = ProfilesShared.NormalizeUser(ApplicationState.TurboState.userInfo);
					LoadHeaderUserInfo();	
				}
			});
		}

		/// <summary>
		/// The first button gets the active fill and white text; the other two share the inactive
		/// fill and blue text. Each background must be a GradientDrawable for the cast to succeed.
		/// </summary>
		private void SetBtnBackgroundColor(TextView btn1, TextView btn2, TextView btn3)
		{
			var btnBackground1 = (GradientDrawable)btn1.Background;
			btnBackground1.SetColor(Color.ParseColor("#0e7ff9"));
			btn1.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.white));

			var btnBackground2 = (GradientDrawable)btn2.Background;
			btnBackground2.SetColor(Color.ParseColor("#dce0ea"));
			btn2.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.currency_blue));

			var btnBackground3 = (GradientDrawable)btn3.Background;
			btnBackground3.SetColor(Color.ParseColor("#dce0ea"));
			btn3.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.currency_blue));
		}
        #endregion

        #region Show/Hide State Handling
        /// <summary>
        /// Starts the spinner rotation and shows the loading overlay.
        /// </summary>
        private void ShowActivity()
        {
            var spinner = FindViewById<ImageView>(Resource.Id.spinner);
            var anim = AnimationUtils.LoadAnimation(this, Resource.Animation.rotate_animator);
            spinner.StartAnimation(anim);
            var loading = FindViewById<RelativeLayout>(Resource.Id.loading);
            loading.Visibility = ViewStates.Visible;
        }
        private void HideActivity()
        {
            var loading = FindViewById<RelativeLayout>(Resource.Id.loading);
            loading.Visibility = ViewStates.Gone;
        }
        #endregion


        #region Frame Handling
		/// <summary>
		/// Chooses the frame URL by whether the user is local; a null URL hides the frame image,
		/// and variant frames are drawn as SVG with the team logo and variant values substituted.
		/// </summary>
		private void LoadHeaderFrame() 
		{
			var frameUrl = string.Empty;
			if (ProfilesShared.IsUserMe(selectedUser))
			{
				frameUrl = ProfilesShared.GetUserFrameUrl(selectedUser);
			}
			else 
			{
				frameUrl = ProfilesShared.GetFollowerFrameUrl(selectedUser);	
			}

			// Only a non-null URL is loaded; the visibility line below handles the null case.
			if (frameUrl != null)
			{
				// For a variant frame the team's small logo is turned into a base64 string so it
				// can be inserted into the SVG.
				if(ProfilesShared.DoesUserHaveFrameWithVariant(selectedUser))
				{
					var userFrameVariant = ProfilesShared.GetUserFrameVariant(selectedUser, frameVariants);
					var resource = Helpers.GetTeamLogoResource(this, ProfilesShared.GetFrameVariantTeamId(userFrameVariant), "smalllogo");
					var base64LogoStr = Helpers.ConvertDrawableToBase64String(resource);

					frameImage.LoadSvgFrameVariantImageFromUrl(frameUrl, ProfilesShared.GetVariantReplacementDictionary(userFrameVariant, base64LogoStr));
				}
				else
				{
					frameImage.LoadUserFrameFromUrl(frameUrl);
				}
			}
            // Invisible rather than gone, so the header layout does not shift when there is no
            // frame.
            frameImage.Visibility = (frameUrl == null) ? ViewStates.Invisible : ViewStates.Visible;
		}

        /// <summary>
        /// The frame strip appears only for the logged-in local user; its header text depends on
        /// whether the user level is above 0.
        /// </summary>
        private void GetFrames()
        {
			if (ProfilesShared.IsUserMe(selectedUser) && Helpers.IsUserLoggedIn())
            {
				// Level 0 shows the header that mentions XP as well as Ganools.
				framesHeaderLabel.Text = (ProfilesShared.GetUserLevel(selectedUser) > 0) ? GetString(Resource.String.ganools_header) : GetString(Resource.String.XP_and_Ganools_header);
                var selectedFramePosition = ProfilesShared.GetMyCurrentFrameIndex(frames);
                LoadFrames(frames, selectedFramePosition);
				ShowFrames(true);
			}
			else 
			{
                ShowFrames(false);
			}

        }
        /// <summary>
        /// Only the local user can change frames; ids of -1 are ignored. After saving, the variants
        /// for that frame are loaded, the header redrawn and the variant list shown or hidden.
        /// </summary>
        private async void OnFrameClick(object sender, JObject frame)
        {
            if(ProfilesShared.IsUserMe(selectedUser))
            {
                var frameId = ProfilesShared.GetFrameId(frame);
                // ProfilesShared.GetFrameId returns -1 for frames that cannot be saved, so those
                // taps do nothing.
                if (frameId != -1)
                {
                    ShowActivity();
                    await SaveFrame(frame);
                    LoadFrameVariants(frame);
					LoadHeaderFrame();
					ShowOrHideVariantList(frame);
                    HideActivity();
                }
            }
        }

        /// <summary>
        /// Saves the tapped team variant onto the user's current frame, which is looked up from the
        /// global user info rather than selectedUser.
        /// </summary>
        private async void OnFrameVariantClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (ProfilesShared.IsUserMe(selectedUser))
            {
				// The global user info holds the frame currently saved on the account.
				var normalizedUser = ProfilesShared.NormalizeUser(ApplicationState.TurboState.userInfo);
                var currentFrame = ProfilesShared.GetMyUserFrameById(normalizedUser, frames);
                var selectedVariant = framesTeamVariantRowAdapter.GetRowAdapterItem(e.Position);

                var frameId = ProfilesShared.GetFrameId(currentFrame);
                if (frameId != -1)
                {
                    // Taps are blocked while saving and while the list collapses; the animation's
                    // AnimationEnd handler enables the list again.
                    EnableVariantListView(false);
                    ShowActivity();
                    await SaveFrameWithVariant(currentFrame, ProfilesShared.GetFrameVariantId(selectedVariant));
                    LoadHeaderFrame();
                    HideTeamVariants();
                    HideActivity();
                }
            }
        }

        private void EnableVariantListView(bool enable)
        {
            framesTeamVariantListView.Enabled = enable;
        }

        /// <summary>
        /// Saves only when the tapped frame's base id differs from the current one, passing -1 as
        /// the variant, then refetches the user.
        /// </summary>
        private async Task SaveFrame(JObject frame)
        {
            // Tapping the frame already worn skips the network calls entirely.
            if (ProfilesShared.GetMyCurrentFrameId() != ProfilesShared.GetBaseFrameId(frame))
            {
                var normalizedUpdatedUser = await ProfilesShared.UpdateMyCurrentFrame(frame, ProfilesShared.GetFrameId(frame), -1);
				var updatedUser = await UserShared.GetUser(FirebaseInstanceId.Instance.Token);
                // If the refetch returns null, the previous user is kept.
                selectedUser = (updatedUser != null) ? ProfilesShared.NormalizeUser(updatedUser) : selectedUser;
            }
        }

        /// <summary>
        /// Maps the chosen variant id to the user's own variant id through userVariants, saves it
        /// with the frame, then refetches the user as SaveFrame does.
        /// </summary>
        private async Task SaveFrameWithVariant(JObject frame, int variantId)
        {
            var frameVariantId = ProfilesShared.GetFrameVariantIdFromUserVariants(variantId, userVariants);
            var normalizedUpdatedUser = await ProfilesShared.UpdateMyCurrentFrame(selectedUser, ProfilesShared.GetFrameId(frame), frameVariantId);
			var updatedUser = await UserShared.GetUser(FirebaseInstanceId.Instance.Token);
            selectedUser = (updatedUser != null) ? ProfilesShared.NormalizeUser(updatedUser) : selectedUser;
        }

        /// <summary>
        /// Gone removes the whole frame section from layout when it is hidden.
        /// </summary>
        private void ShowFrames(bool show)
        {
            framesLayout.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Copies the frames into rawFrames, then sets the highlighted position before notifying so
        /// the redraw uses it.
        /// </summary>
        private void LoadFrames(JArray _frames, int selectedPosition)
        {
            rawFrames.Clear();
            foreach (JToken _frame in _frames)
            {
                rawFrames.Add(_frame);
            }
            framesAdapter.SelectedPosition = selectedPosition;
            framesAdapter.NotifyDataSetChanged();
        }
        #endregion

        #region FrameVariant Handling

        /// <summary>
        /// Must finish before the header first renders; the variant adapter starts empty and is
        /// filled by LoadFrameVariants on each frame tap.
        /// </summary>
        private async Task InitFramesTeamVariants()
        {
			frameVariants = await ProfilesShared.GetAllFrameVariants();
			userVariants = await ProfilesShared.GetUserFrameVariants();

			framesTeamVariantRowAdapter = new FramesTeamVariantRowAdapter(this, new JArray());
			framesTeamVariantListView.Adapter = framesTeamVariantRowAdapter;
            framesTeamVariantListView.ItemClick += OnFrameVariantClick;
		}

        /// <summary>
        /// Keeps only the variants that belong to the tapped frame.
        /// </summary>
        private void LoadFrameVariants(JObject frame)
        {
            // This local shadows the frameVariants field, so the field is read through
            // this.frameVariants.
            var frameVariants = ProfilesShared.GetVariantsForFrame(frame, this.frameVariants);
            framesTeamVariantRowAdapter.RefreshAll(frameVariants);
        }
		/// <summary>
		/// Variant frames open the team list and other frames collapse it.
		/// </summary>
		private void ShowOrHideVariantList(JObject frame)
		{
			if (ProfilesShared.IsFrameOfVariantType(frame))
			{
				ShowTeamVariants();
			}
			else 
			{
				HideTeamVariants();	
			}
		}
		/// <summary>
		/// Grows the variant panel down to the bottom edge of the follow area, then scrolls to the
		/// saved variant.
		/// </summary>
		private void ShowTeamVariants() 
		{
			var followMuteLayout = FindViewById<RelativeLayout>(Resource.Id.followMuteLayout);
			// For example, a follow area measured at 600 px with the panel at y = 200 gives a
			// target height of 400 px.
			var followingBottom = followMuteLayout.MeasuredHeight - frameVariantsLayout.GetY();
			AnimateVariantsLayoutHeight(frameVariantsLayout.MeasuredHeightAndState, (int)followingBottom);
            ScrollToSelectedVariantPosition();
		}
		/// <summary>
		/// Collapses the panel to zero height.
		/// </summary>
		private void HideTeamVariants() 
		{
			AnimateVariantsLayoutHeight(frameVariantsLayout.MeasuredHeightAndState, 0);
		}
		/// <summary>
		/// Animates the panel height over 750 ms with deceleration by rewriting its layout height
		/// on every frame.
		/// </summary>
		private void AnimateVariantsLayoutHeight(int startHeight, int endHeight) 
		{
			ValueAnimator anim = ValueAnimator.OfInt(startHeight, endHeight);
			anim.SetDuration(750);
			anim.SetInterpolator(new DecelerateInterpolator(1.0f));
			// Layout parameters are reassigned on each update so the new height triggers a
			// relayout.
			anim.Update += (sender, e) => 
			{
				int val = (int) e.Animation.AnimatedValue;
				ViewGroup.LayoutParams layoutParams = frameVariantsLayout.LayoutParameters;
				layoutParams.Height = val;
				frameVariantsLayout.LayoutParameters = layoutParams;
           	};
			// Re-enables the variant list that OnFrameVariantClick disabled, whether the panel
			// opened or closed.
			anim.AnimationEnd += (sender, e) => 
			{
				EnableVariantListView(true);
			};
			anim.Start();
		}

        /// <summary>
        /// scrolls to the item if it is not currently visible
        /// </summary>
        private void ScrollToSelectedVariantPosition()
        {
            // The position counted here matches the adapter's item order; if no variant matches
            // the saved id, nothing scrolls.
            int currentUserVariantId = ProfilesShared.GetUserVariantId(ApplicationState.TurboState.userInfo);
            int variantPosition = 0;
            foreach (JObject variant in framesTeamVariantRowAdapter.items)
            {
                if (ProfilesShared.GetFrameVariantId(variant) == currentUserVariantId)
                {
                    framesTeamVariantListView.SmoothScrollToPosition(variantPosition);
                    break;
                }
                variantPosition++;
            }
        }
        #endregion

        #region Share
        /// <summary>
        /// Wired to the local user's id and name; a logged-out user gets an information dialog
        /// instead of the share flow.
        /// </summary>
        private async void ShareMyProfile(object sender, EventArgs e)
		{
            if (!Helpers.IsUserLoggedIn())
            {
                string title = "MELTANIA InPlay";
                string message = "You must be logged in to share your profile link.";
                ModalDialog.ShowInformation(title, message);
            }
            else {
                await Share.ShareMyProfile(this);
            }
		}
        #endregion

        #region Social

        /// <summary>
        /// Returns the local user's following list from ProfilesShared unchanged.
        /// </summary>
        private async Task<JArray> GetMyFollowing()
        {
            var me = await ProfilesShared.GetMyFollowing();
            return me;
        }

        /// <summary>
        /// The local user's list comes from the "my following" call, while other users are looked
        /// up by id; the rows are loaded even if the tab has changed, but shown only if FOLLOWING
        /// is still selected.
        /// </summary>
        private async Task GetUserFollowing(JObject user)
        {
            ShowActivity();
            JArray remote;
            if (ProfilesShared.IsUserMe(user))
            {
                remote = await ProfilesShared.GetMyFollowing();
            }
            else
            {
                remote = await ProfilesShared.GetUserFollowing(ProfilesShared.GetUserId(user).ToString());
            }
			// The adapter is told the local user is looking at their own following only in this
			// case.
			profilesRowAdapter.localUserIsViewingFollowing = ProfilesShared.IsUserMe(user);
            LoadListItems(remote);
			// Checked after the await so that a slow response cannot cover a different tab.
			if (followingBtnId == SocialBtnState.FOLLOWING)
			{
				statsView.Visibility = ViewStates.Gone;
				profilesRecyclerView.Visibility = ViewStates.Visible;
			}
			HideActivity();
        }

        /// <summary>
        /// Same flow as GetUserFollowing, with the adapter flag always false.
        /// </summary>
        private async Task GetUserFollowers(JObject user)
        {
            ShowActivity();
            JArray remote;
            if (ProfilesShared.IsUserMe(user))
            {
                remote = await ProfilesShared.GetMyFollowers();
            }
            else
            {
                remote = await ProfilesShared.GetUserFollowers(ProfilesShared.GetUserId(user).ToString());
            }
            // Followers lists never use the own-following row mode.
            profilesRowAdapter.localUserIsViewingFollowing = false;
			LoadListItems(remote);
			if (followingBtnId == SocialBtnState.FOLLOWERS)
			{
				statsView.Visibility = ViewStates.Gone;
				profilesRecyclerView.Visibility = ViewStates.Visible;
			}
			HideActivity();
        }

        /// <summary>
        /// Hides the button when the user has no name, and otherwise shows "follow" only for
        /// another user who is not yet followed.
        /// </summary>
        private void UpdateFollowUserButton()
        {
			// A missing or empty name token counts as having no name.
			if (selectedUser.SelectToken("name").IsNullOrEmpty()) 
			{
				followUserBtn.Visibility = ViewStates.Gone;
			}
			else 
			{
				followUserBtn.Visibility = ViewStates.Visible;	
			}

            // The local user falls into the unfollow branch, but the whole follow area is hidden
            // for them.
            if (!ProfilesShared.IsUserMe(selectedUser) && !ProfilesShared.AmIFollowingThisUser(ProfilesShared.GetUserId(selectedUser)))
            {
                //Follow version
                string followText = "follow";
                followUserBtn.Text = followText;
            }
            else
            {
                //Unfollow version
                string followText = "unfollow";
				followUserBtn.Text = followText;
			}
		}

		/// <summary>
		/// Toggles following for the given user, updates the button, then reloads whichever tab is
		/// active; in the stats tab it just shows the stats view again.
		/// </summary>
		public async void FollowUnfollowUser(JObject user)
		{
			ShowActivity();
			// The decision uses ProfilesShared's record of who is followed, so the button text and
			// this branch read the same source.
			if (!ProfilesShared.AmIFollowingThisUser(ProfilesShared.GetUserId(user)))
			{
				//Follow version
				await ProfilesShared.Follow(ProfilesShared.GetUserId(user).ToString(), true);
			}
			else
			{
				//Unfollow version
				await ProfilesShared.Unfollow(ProfilesShared.GetUserId(user).ToString());
			}
			UpdateFollowUserButton();
			statsView.Visibility = ViewStates.Gone;
			profilesRecyclerView.Visibility = ViewStates.Gone;
			// The nested loader shows and hides the spinner itself; the final HideActivity runs
			// after it.
			if (followingBtnId == SocialBtnState.FOLLOWING)
			{
				await GetUserFollowing(selectedUser);
			}
			else if (followingBtnId == SocialBtnState.FOLLOWERS)
			{
				await GetUserFollowers(selectedUser);
			}
			else
			{
				statsView.Visibility = ViewStates.Visible;
			} 
			HideActivity();
		}

        /// <summary>
        /// Nudges the given user, then reloads the active list so the row can update; the stats tab
        /// is not refreshed.
        /// </summary>
        public async void NudgeUser(JObject user)
        {
			var heartsRemaining = ProfilesShared.IsUserNudgeable(user);
            ShowActivity();
			var userId = ProfilesShared.GetUserId(user).ToString();
			await ProfilesShared.NudgeUser(userId);
            // Reloads for selectedUser, the profile whose list contains the nudged row.
            if (followingBtnId == SocialBtnState.FOLLOWING)
            {
                await GetUserFollowing(selectedUser);
            }
            else if (followingBtnId == SocialBtnState.FOLLOWERS)
            {
                await GetUserFollowers(selectedUser);
            }
            HideActivity();
        }

		/// <summary>
		/// The login buttons appear only while no account is logged in.
		/// </summary>
		private void SetSocialButtons()
		{
			if (!Helpers.IsUserLoggedIn())
			{
				loginButtonLayout.Visibility = ViewStates.Visible;
			}
			else
			{
				loginButtonLayout.Visibility = ViewStates.Gone;
			}
		}
        #endregion

        #region PubSub Subscriptions
        /// <summary>
        /// Finds every list row whose user id matches a changed id in the event and redraws only
        /// those rows.
        /// </summary>
        void ReloadForPresenceChanges(JObject changeObject)
        {
            var changes = (JArray)changeObject.SelectToken("changes");
            var indexesToUpdate = new List<int>();

            // Each entry in the event's changes array carries the changed user's id as a string.
            foreach (var change in changes)
            {
                var changedUserId = (string)change.SelectToken("id");

                for (var i = 0; i < profilesRowAdapter.Items.Count; i++)
                {
                    var rowUser = (JObject) profilesRowAdapter.Items[i];

                    // Ids are compared as strings, so the numeric row id is converted with
                    // ToString.
                    if (ProfilesShared.GetUserId(rowUser).ToString() == changedUserId)
                    {
                        indexesToUpdate.Add(i);
                    }
                }
            }

            // Indexes are collected first and each one is notified once per matching change.
            foreach (int i in indexesToUpdate)
            {
                profilesRowAdapter.NotifyItemChanged(i);
            }
        }
        #endregion
    }
}
