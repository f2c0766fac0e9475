/*
 * Builds and runs the leaderboard panel of the gameplay screen, plus the list adapter that draws
 * its rows. Leaderboard inflates its layout next to the Turbo layout. PageLoader then wires the
 * period and group tabs and loads data for the chosen period and group through GameplayShared. The
 * AutoUpdate methods are pushed new scores, ranks and item arrays while the current period is on
 * screen. Both classes hold the same Leaderboard instance: the adapter reads its selectedPeriod
 * and frameVariants while drawing rows, and RefreshAll hands it each new item array.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Support.V4.Content;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Android.Views.Animations;
using FFImageLoading.Views;
using Turbo.Droid.Extensions;


namespace Turbo.Droid
{
    public class Leaderboard
    {
        // MARK: Fields / Props
        LeaderboardGroup filterGroup;

        /// <summary>
        /// Owning screen, used as the Activity and Context for inflating, starting activities and
        /// resolving colours.
        /// </summary>
        public Gameplay parent;

        /// <summary>
        /// Placeholder view until InflateToLayout replaces it; PageLoader and every UI method look
        /// views up inside this one.
        /// </summary>
        View view;
        ListView leaderboardListview;
        LeaderboardRowAdapter leaderboardRowAdapter;
        TextView emptyLeaderboardMessage;
        /// <summary>
        /// Filled by PageLoader in Day, Early, Late, Total, Boosted order, so index =
        /// selectedPeriod - 1 (see ResetPeriodButtons).
        /// </summary>
        List<TextView> leaderboardBtns = new List<TextView>();

        /// <summary>
        /// Array currently shown. It is replaced wholesale by loads and auto-updates, then copied
        /// into the adapter by RefreshDataset.
        /// </summary>
        JArray leaderboardItems = new JArray();
        /// <summary>
        /// Cached top slices for the global and private groups, merged with the user's own items
        /// when those arrive.
        /// </summary>
        JArray topLeaderboardItems = new JArray();
        JArray topPrivateLeaderboardItems = new JArray();
        /// <summary>
        /// Frame variants loaded once in PageLoader; the adapter looks up each user's variant here
        /// when drawing a frame.
        /// </summary>
        public JArray frameVariants = new JArray();
        /// <summary>
        /// Initialised when the object is built, from the current period in the shared game state;
        /// the period tabs then set it to a value from 1 to 5.
        /// </summary>
        public int selectedPeriod = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod();

        public Leaderboard(Gameplay _parent)
        {
            parent = _parent;
            // Bare view so `view` is non-null before InflateToLayout swaps in the real layout.
            view = new View(parent);
        }

        /// <summary>
        /// Must run before PageLoader, because PageLoader finds all its child views inside the
        /// inflated layout.
        /// </summary>
        public void InflateToLayout(RelativeLayout layout, DisplayMetrics layoutMetrics)
        {
            view = ((Activity)parent).LayoutInflater.Inflate(Resource.Layout.Leaderboard, null); ;
            view.Id = parent.GetLBLayoutId();
            // Panel is as wide as the passed display metrics and fills the height. The RightOf
            // rule places it beside the view whose id comes from GetTurboLayoutId.
            var layoutParams = new RelativeLayout.LayoutParams(layoutMetrics.WidthPixels, ViewGroup.LayoutParams.MatchParent);
            layoutParams.AddRule(LayoutRules.RightOf, parent.GetTurboLayoutId());
            view.LayoutParameters = layoutParams;
            layout.AddView(view);
        }

        public JArray GetLeaderboardItems()
        {
            return leaderboardItems;
        }

        // INITIAL SET UP
        public async void PageLoader()
        {
            // Awaited first so frameVariants is filled before the adapter draws any row that needs
            // a frame variant.
            await GetTeamFrameVariants();

            leaderboardListview = view.FindViewById<ListView>(Resource.Id.leaderboardListview);
            leaderboardListview.Focusable = true;
            // Adapter starts with the same array instance as the field. Later loads assign a new
            // array to the field and copy it in through RefreshAll.
            leaderboardRowAdapter = new LeaderboardRowAdapter(parent, leaderboardItems, this);
            leaderboardListview.Adapter = leaderboardRowAdapter;
			leaderboardListview.ItemClick += OnLeaderboardItemSelected;

			emptyLeaderboardMessage = view.FindViewById<TextView>(Resource.Id.leaderboardEmptyMessage);

            TextView leaderboardDay = view.FindViewById<TextView>(Resource.Id.leaderboardDay);
            leaderboardBtns.Add(leaderboardDay);
            leaderboardDay.Click += (sender, e) => {
                // Each period tab writes its number (Day 1, Early 2, Late 3, Total 4, Boosted 5)
                // and reloads. LoadPeriodData is not awaited, so the handler returns at once.
                selectedPeriod = 1;
                LoadPeriodData();
            };

            TextView leaderboardEarly = view.FindViewById<TextView>(Resource.Id.leaderboardEarly);
            leaderboardBtns.Add(leaderboardEarly);
            leaderboardEarly.Click += (sender, e) => {
                selectedPeriod = 2;
                LoadPeriodData();
            };

            TextView leaderboardLate = view.FindViewById<TextView>(Resource.Id.leaderboardLate);
            leaderboardBtns.Add(leaderboardLate);
            leaderboardLate.Click += (sender, e) => {
                selectedPeriod = 3;
                LoadPeriodData();
            };

            TextView leaderboardTotal = view.FindViewById<TextView>(Resource.Id.leaderboardTotal);
            leaderboardBtns.Add(leaderboardTotal);
            leaderboardTotal.Click += (sender, e) => {
                selectedPeriod = 4;
                LoadPeriodData();
            };

            TextView leaderboardBoosted = view.FindViewById<TextView>(Resource.Id.leaderboardBoosted);
            leaderboardBtns.Add(leaderboardBoosted);
            leaderboardBoosted.Click += (sender, e) => {
                selectedPeriod = 5;
                LoadPeriodData();
            };

            TextView privateBtn = view.FindViewById<TextView>(Resource.Id.privateBtn);
			TextView globalBtn = view.FindViewById<TextView>(Resource.Id.globalBtn);
			TextView friendsBtn = view.FindViewById<TextView>(Resource.Id.friendsBtn);
			// Each group tab sets filterGroup, restyles the three tabs with itself as active, sets
			// the logged-out prompt text and reloads. Only the friends tab uses the footer-login
			// prompt.
			privateBtn.Click += (sender, e) => {
                filterGroup = LeaderboardGroup.PRIVATE;
                SetBtnBackgroundColor(privateBtn, new TextView[] {
                    globalBtn, friendsBtn
                });

                TextView emptySocialMessage = view.FindViewById<TextView>(Resource.Id.EmptySocialMessage);
                emptySocialMessage.Text = AndroidLocalizer.StringForKey(StringKey.leaderboard_login_prompt);

                LoadPeriodData();
            };
			globalBtn.Click += (sender, e) => {
                filterGroup = LeaderboardGroup.GLOBAL;
                SetBtnBackgroundColor(globalBtn, new TextView[] {
                    privateBtn, friendsBtn
                });

                TextView emptySocialMessage = view.FindViewById<TextView>(Resource.Id.EmptySocialMessage);
                emptySocialMessage.Text = AndroidLocalizer.StringForKey(StringKey.leaderboard_login_prompt);
                LoadPeriodData();
			};
			friendsBtn.Click += (sender, e) => {
                filterGroup = LeaderboardGroup.FRIENDS;
                SetBtnBackgroundColor(friendsBtn, new TextView[] {
                    globalBtn, privateBtn
                });

                TextView emptySocialMessage = view.FindViewById<TextView>(Resource.Id.EmptySocialMessage);
                emptySocialMessage.Text = AndroidLocalizer.StringForKey(StringKey.leaderboard_footer_login);

                LoadPeriodData();
            };

            TextView signupBtn = view.FindViewById<TextView>(Resource.Id.signupBtn);
            TextView loginBtnSocial = view.FindViewById<TextView>(Resource.Id.loginBtnSocial);

            signupBtn.Click += (sender, e) =>
            {
                parent.StartActivity(typeof(FacebookLogin));
            };

            loginBtnSocial.Click += (sender, e) => 
            {
                 Intent i = new Intent(DeviceState.currentActivity, typeof(MELTANIALogin));
                 parent.StartActivity(i);
            };

            // Order matters: UpdateFilterTabs picks the default group before the first
            // LoadPeriodData reads filterGroup.
            UpdateFilterTabs();
            SetSocialButtons();
			LoadPeriodData();
		}


		public View GetView()
        {
            return view;
        }

		// MARK: UI FILL
        void UpdateEmptyLeaderboardMessage()
        {
            if (leaderboardItems.Count == 0)
            {
				emptyLeaderboardMessage.Visibility = ViewStates.Visible;
                        
				if (filterGroup == LeaderboardGroup.PRIVATE)
                {
                    emptyLeaderboardMessage.Text = (IsLeaderboardOnCurrentPeriod() || (selectedPeriod == 1) ? "" : AndroidLocalizer.StringForKey(StringKey.leaderboard_empty));
                }
                else if (filterGroup == LeaderboardGroup.GLOBAL)
				{
					emptyLeaderboardMessage.Text = (IsLeaderboardOnCurrentPeriod() || (selectedPeriod == 1) ? "" : AndroidLocalizer.StringForKey(StringKey.leaderboard_empty));
				}
				else if (filterGroup == LeaderboardGroup.FRIENDS)
				{
					emptyLeaderboardMessage.Text = AndroidLocalizer.StringForKey(StringKey.leaderboard_footer_add_friends);
				}
			}
			else
			{
				emptyLeaderboardMessage.Visibility = ViewStates.Gone;
			}
        }

        /// <summary>
        /// Refreshes login-dependent buttons and the user's display name, without reloading list
        /// data.
        /// </summary>
        public void UpdateHeaderInfo()
        {
            SetSocialButtons();
            TextView username = view.FindViewById<TextView>(Resource.Id.my_username);
            username.Text = (UserShared.GetLocalUserDisplayName());
        }

        /// <summary>
        /// Jumps to the new current period and reloads, but only while the global group is shown;
        /// other groups keep their selected period.
        /// </summary>
        public void AutoUpdateNewPeriod()
        {
            if (filterGroup == LeaderboardGroup.GLOBAL)
            {
                selectedPeriod = ApplicationState.TurboState.gametableGameData.GetCurrentPeriod();
                LoadPeriodData();
            }
        }

        /// <summary>
        /// Called with fresh score data. It rewrites the header points and the user's visible row
        /// only while the selected period is the current one.
        /// </summary>
        public void AutoUpdatePoints()
        {
            if (IsLeaderboardOnCurrentPeriod())
            {
                TextViewNoPadding whole = view.FindViewById<TextViewNoPadding>(Resource.Id.my_points_whole);
                // Score is split into a whole part and a decimal part shown in two views; the 100
                // passed to GetDecimalNumber is handed on unchanged.
                whole.Text = Helpers.GetWholeNumber(ApplicationState.TurboState.entriesGameData.GetPeriodScore(selectedPeriod));

                TextViewNoPadding decimalNumber = view.FindViewById<TextViewNoPadding>(Resource.Id.my_points_decimal);
                decimalNumber.Text = Helpers.GetDecimalNumber(ApplicationState.TurboState.entriesGameData.GetPeriodScore(selectedPeriod), 100);

                AutoUpdateMyRowScore();
            }
        }

        /// <summary>
        /// The parameter hides the field, so the rank comes from the array passed in, not the one
        /// on screen.
        /// </summary>
        public void AutoUpdateRank(JArray leaderboardItems)
		{
			if (IsLeaderboardOnCurrentPeriod())
			{
                // A zero entry count is shown as 1. For example, 0 entries gives "/1" and 250
                // gives "/250".
                string entryCount = ApplicationState.TurboState.gametableGameData.GetEntryCount() == 0 ? "1" : ApplicationState.TurboState.gametableGameData.GetEntryCount().ToString();

                TextView username = view.FindViewById<TextView>(Resource.Id.my_username);
                username.Text = (UserShared.GetLocalUserDisplayName());

                TextViewNoPadding rank = view.FindViewById<TextViewNoPadding>(Resource.Id.my_rank);
				rank.Text = ApplicationState.TurboState.leaderboardGameData.GetMyRank(leaderboardItems);

                TextViewNoPadding ofRank = view.FindViewById<TextViewNoPadding>(Resource.Id.my_rank_outof);
                ofRank.Text = String.Format("/{0}", entryCount);
            }
        }

        /// <summary>
        /// Only caches the global top slice. AutoUpdateMyLeaderboardItems merges it later, so the
        /// top array should arrive first or the merge uses the older cache.
        /// </summary>
        public void AutoUpdateTopLeaderboardItems(JArray _leaderboardItems)
        {
            if (IsLeaderboardOnCurrentPeriod())
            {
                this.topLeaderboardItems = _leaderboardItems;
            }
        }

        /// <summary>
        /// Friends data replaces the list directly, with no merge. The refresh goes through
        /// RunOnUiThread so views are touched on the UI thread whatever thread called in.
        /// </summary>
        public void AutoUpdateFollowingLeaderboardItems(JArray _leaderboardItems)
        {
            if (IsLeaderboardOnCurrentPeriod() && filterGroup == LeaderboardGroup.FRIENDS)
            {
                leaderboardItems = _leaderboardItems;
                DeviceState.currentActivity.RunOnUiThread(() =>
                {
                    RefreshDataset();
                });
            }
        }

        public void AutoUpdateMyLeaderboardItems(JArray _leaderboardItems)
        {
            if (IsLeaderboardOnCurrentPeriod() && filterGroup == LeaderboardGroup.GLOBAL)
            {
			    // Shown list = cached global top slice merged with the user's own items by
			    // GameplayShared.MergeLeaderboardItems.
			    leaderboardItems = GameplayShared.MergeLeaderboardItems(topLeaderboardItems, _leaderboardItems);
				DeviceState.currentActivity.RunOnUiThread(() =>
			    {
			        RefreshDataset();
			    });
            }
        }

        /// <summary>
        /// Private counterpart of AutoUpdateTopLeaderboardItems; it feeds the merge in
        /// AutoUpdateMyPrivateLeaderboardItems.
        /// </summary>
        public void AutoUpdateTopPrivateLeaderboardItems(JArray _leaderboardItems)
        {
            if (IsLeaderboardOnCurrentPeriod())
            {
                this.topPrivateLeaderboardItems = _leaderboardItems;
            }
        }

        public void AutoUpdateMyPrivateLeaderboardItems(JArray _leaderboardItems)
        {
			if (IsLeaderboardOnCurrentPeriod() && filterGroup == LeaderboardGroup.PRIVATE)
			{
				leaderboardItems = GameplayShared.MergeLeaderboardItems(topPrivateLeaderboardItems, _leaderboardItems);
				DeviceState.currentActivity.RunOnUiThread(() =>
				{
					RefreshDataset();
				});
			}
        }

        /// <summary>
        /// Resets the group tabs, which also resets filterGroup to its default, then loads data for
        /// the current selectedPeriod.
        /// </summary>
        internal void Reload()
        {
            UpdateFilterTabs();
            LoadPeriodData();
        }

        /// <summary>
        /// Lays out the group tabs. If the user belongs to a private leaderboard, three equal tabs
        /// are shown and private is the default. Otherwise the private tab is hidden and global and
        /// friends split the row.
        /// </summary>
        void UpdateFilterTabs()
        {
            TextView privateBtn = view.FindViewById<TextView>(Resource.Id.privateBtn);
            TextView globalBtn = view.FindViewById<TextView>(Resource.Id.globalBtn);
            TextView friendsBtn = view.FindViewById<TextView>(Resource.Id.friendsBtn);

            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(
                LinearLayout.LayoutParams.MatchParent,
                LinearLayout.LayoutParams.MatchParent
            );


            if (GameplayShared.IsUserInPrivateLeaderboard())
            {
                // The same LayoutParams object is later assigned to the global and friends tabs
                // too, so all three get weight 0.33333.
                layoutParams.Weight = 0.33333f;
                privateBtn.LayoutParameters = layoutParams;
                privateBtn.Visibility = ViewStates.Visible;

                globalBtn.SetBackgroundResource(Resource.Drawable.globalRectButtonSelected);
                filterGroup = LeaderboardGroup.PRIVATE;
                SetBtnBackgroundColor(privateBtn, new[] { globalBtn , friendsBtn});
            }
            else
            {
                layoutParams.Weight = 0f;
                privateBtn.LayoutParameters = layoutParams;
                privateBtn.Visibility = ViewStates.Gone;

                // New object so the hidden private tab keeps weight 0 while global and friends get
                // 0.5 each.
                layoutParams = new LinearLayout.LayoutParams(
                    LinearLayout.LayoutParams.MatchParent,
                    LinearLayout.LayoutParams.MatchParent
                );

                layoutParams.Weight = 0.5f;

                globalBtn.SetBackgroundResource(Resource.Drawable.globalRectbutton);
                filterGroup = LeaderboardGroup.GLOBAL;
                SetBtnBackgroundColor(globalBtn, new[] { privateBtn, friendsBtn });

            }

            globalBtn.LayoutParameters = layoutParams;
            friendsBtn.LayoutParameters = layoutParams;
        }

		/// <summary>
		/// Logged-in users see no social buttons, friends icon or login message; logged-out users
		/// see all three.
		/// </summary>
		void SetSocialButtons()
        {
            bool loggedIn = Helpers.IsUserLoggedIn();

			if (loggedIn)
			{
				view.FindViewById<LinearLayout>(Resource.Id.SocialButtons).Visibility = ViewStates.Gone;
				view.FindViewById<ImageView>(Resource.Id.friendsBtnImg).Visibility = ViewStates.Gone;
                view.FindViewById<TextView>(Resource.Id.EmptySocialMessage).Visibility = ViewStates.Gone;
			}
			else
			{
				view.FindViewById<LinearLayout>(Resource.Id.SocialButtons).Visibility = ViewStates.Visible;
				view.FindViewById<ImageView>(Resource.Id.friendsBtnImg).Visibility = ViewStates.Visible;
				view.FindViewById<TextView>(Resource.Id.EmptySocialMessage).Visibility = ViewStates.Visible;
            }
        }

        // MARK: UI ACTIONS
        async Task LoadPeriodData()
        {
            // Period and group are captured before the await so the result can be checked against
            // the UI when it returns.
            int period = selectedPeriod;
            LeaderboardGroup group = filterGroup;

            ShowLoadingIndicator();
            var items = await GameplayShared.GetLeaderboardItems(period, group);

            // Only update the view's data if the parameters queried still match the UI
            if (period == selectedPeriod && group == filterGroup)
            {
                leaderboardItems = items;
                HideLoadingIndicator();
                ManualUpdateRank();
                ManualUpdatePoints();
                ManualLoadLeaderboardItems();

                // UI Element Styles:
                ResetPeriodButtons();
            }
        }

        /// <summary>
        /// Opens a profile only when the normalized entry has a name or is the local user;
        /// anonymous rows do nothing on tap.
        /// </summary>
        void OnLeaderboardItemSelected(object sender, AdapterView.ItemClickEventArgs e)
		{
            JObject user = (JObject)leaderboardItems[e.Position];
            JObject normalizedUser = ProfilesShared.NormalizeUser(user);

            if (!normalizedUser.SelectToken("name").IsNullOrEmpty() || ProfilesShared.IsUserMe(normalizedUser))
            {
				// The raw entry, not the normalized one, is sent as compact JSON in the
				// "userJsonStr" extra.
				string userJson = user.ToString(Formatting.None);
				Intent intent = new Intent(DeviceState.currentActivity, typeof(Profiles));
                intent.PutExtra("userJsonStr", userJson);
                DeviceState.currentActivity.StartActivity(intent);
            }
        }

        void ShowLoadingIndicator()
        {
            RelativeLayout loadingIndicator = view.FindViewById<RelativeLayout>(Resource.Id.loading_profile);
            ImageView loadingSpinner = view.FindViewById<ImageView>(Resource.Id.aqua_loading_gray);
            // Spinner rotation starts each time the indicator is shown; HideLoadingIndicator only
            // hides the container.
            Animation rotation = AnimationUtils.LoadAnimation(view.Context, Resource.Animation.clockwise_loading);
            loadingSpinner.StartAnimation(rotation);
            loadingIndicator.Visibility = ViewStates.Visible;
        }

        void HideLoadingIndicator()
        {
            RelativeLayout loadingIndicator = view.FindViewById<RelativeLayout>(Resource.Id.loading_profile);
            loadingIndicator.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Updates the empty-state text first, then copies the current array into the adapter,
        /// which notifies the ListView.
        /// </summary>
        void RefreshDataset()
        {
            UpdateEmptyLeaderboardMessage();
            leaderboardRowAdapter.RefreshAll(leaderboardItems);
        }

        // MARK: UPDATE UI 
        void ManualUpdatePoints()
        {
            TextViewNoPadding whole = view.FindViewById<TextViewNoPadding>(Resource.Id.my_points_whole);
            whole.Text = Helpers.GetWholeNumber(ApplicationState.TurboState.entriesGameData.GetPeriodScore(selectedPeriod));

            TextViewNoPadding decimalNumber = view.FindViewById<TextViewNoPadding>(Resource.Id.my_points_decimal);
            decimalNumber.Text = Helpers.GetDecimalNumber(ApplicationState.TurboState.entriesGameData.GetPeriodScore(selectedPeriod), 100);
        }

        /// <summary>
        /// Same as AutoUpdateRank but with no period check and using the on-screen items; it runs
        /// after every accepted load.
        /// </summary>
        void ManualUpdateRank()
        {
            string entryCount = ApplicationState.TurboState.gametableGameData.GetEntryCount() == 0 ? "1" : ApplicationState.TurboState.gametableGameData.GetEntryCount().ToString();

            TextView username = view.FindViewById<TextView>(Resource.Id.my_username);
            username.Text = (UserShared.GetLocalUserDisplayName());

            TextViewNoPadding rank = view.FindViewById<TextViewNoPadding>(Resource.Id.my_rank);
            rank.Text = ApplicationState.TurboState.leaderboardGameData.GetMyRank(leaderboardItems);

            TextViewNoPadding ofRank = view.FindViewById<TextViewNoPadding>(Resource.Id.my_rank_outof);
            ofRank.Text = String.Format("/{0}", entryCount);
        }

        /// <summary>
        /// Button backgrounds must be GradientDrawables or the cast throws. The active tab gets the
        /// solid colour; inactive tabs get the same RGB with an alpha byte in front, so they draw
        /// partly transparent.
        /// </summary>
        void SetBtnBackgroundColor(TextView activeButton, TextView[] inactiveButtons)
        {
            GradientDrawable greenDrawable = (GradientDrawable)activeButton.Background;

            greenDrawable.SetColor((int)Color.ParseColor("#0e7ff9"));
            activeButton.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, (int)Resource.Color.selector_production_text_primary));

            foreach (TextView btn in inactiveButtons)
            {
                GradientDrawable inactiveDrawable = (GradientDrawable)btn.Background;

                inactiveDrawable.SetColor((int)Color.ParseColor("#800e7ff9"));
                btn.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, (int)Resource.Color.selector_production_text_primary_off));
            }
        }

        /// <summary>
        /// Dims every period tab, then highlights the one for selectedPeriod.
        /// </summary>
        void ResetPeriodButtons()
        {
            foreach (TextView btn in leaderboardBtns)
            {
                btn.SetTextColor(ContextCompat.GetColorStateList(parent, (int)Resource.Color.selector_production_text_primary_off));
            }

            // Maps period to list index, clamping zero or negative to 0. Period 3 gives index 2,
            // which is the Late tab; period 0 highlights Day.
            int nPeriodIndex = ((selectedPeriod <= 0) ? 0 : (selectedPeriod - 1));
            // Out-of-range periods leave every tab dimmed. For example, period 7 gives index 6,
            // which is not below the count of 5.
            if (leaderboardBtns.Count > 0 && leaderboardBtns.Count > nPeriodIndex)
            { 
                leaderboardBtns[nPeriodIndex].SetTextColor(ContextCompat.GetColorStateList(parent, (int)Resource.Color.selector_production_text_primary));
            }
        }

        /// <summary>
        /// Marshals RefreshDataset onto the UI thread, since LoadPeriodData can resume on another
        /// thread after its await.
        /// </summary>
        void ManualLoadLeaderboardItems()
        {
            DeviceState.currentActivity.RunOnUiThread(() =>
            {
                RefreshDataset();
            });
        }

        /// <summary>
        /// Patches only the visible row of the local user, without a full adapter refresh. With
        /// FirstVisiblePosition 12 and 6 children it checks items 12 through 17.
        /// </summary>
        void AutoUpdateMyRowScore()
        {
			int count = leaderboardListview.ChildCount;

			for (int i = 0; i < count; i++)
			{
				int position = leaderboardListview.FirstVisiblePosition + i;
				// The loop stops when the visible rows run past the end of the data.
				if (position >= GetLeaderboardItems().Count)
					break;

				JObject item = (JObject)GetLeaderboardItems()[position];
				if (ApplicationState.TurboState.leaderboardGameData.IsItemMe(item))
				{
                    // newItem is the same object as the list entry, so the array itself gets the
                    // new points too.
                    JObject newItem = item;
                    // GetPeriodScore is called here with no period argument, unlike the header
                    // update, which passes selectedPeriod.
                    newItem["points"] = ApplicationState.TurboState.entriesGameData.GetPeriodScore();
                    
                    View row = leaderboardListview.GetChildAt(i);

                    TextView points = row.FindViewById<TextView>(Resource.Id.leaderboard_row_points);
                    points.TextFormatted = Helpers.GetAttributedText(newItem.GetValue("points").ToString(), 18);
					break;
				}
			}
        }

        async Task GetTeamFrameVariants()
        {
            frameVariants = await ProfilesShared.GetAllFrameVariants();
        }

        // HELPER FUNCTIONS
        bool IsLeaderboardOnCurrentPeriod()
        {
            return (selectedPeriod == ApplicationState.TurboState.gametableGameData.GetCurrentPeriod());
        }
    }



    /// <summary>
    /// Adapter for the leaderboard list. It draws one row per JObject and reads the owning
    /// Leaderboard for the selected period and frame variants.
    /// </summary>
    class LeaderboardRowAdapter : BaseAdapter<JObject>
    {
        private Leaderboard leaderboard;
        private Context rowContext;
        /// <summary>
        /// The adapter's own array; RefreshAll clears and refills it in place.
        /// </summary>
        public JArray leaderboardItems = new JArray();

        public LeaderboardRowAdapter(Context context, JArray items, Leaderboard _leaderboard)
        {
            leaderboard = _leaderboard;
            leaderboardItems = items;
            rowContext = context;
        }

        public override int Count
        {
            // A null array counts as zero rows.
            get { return (leaderboardItems == null) ? 0 : leaderboardItems.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override JObject this[int position]
        {
            get { return (JObject)leaderboardItems[position]; }
        }

        public JArray GetLeaderboardItems()
        {
            return leaderboardItems;
        }

        /// <summary>
        /// Clear runs before the copy, so `items` must be a different array from the adapter's own
        /// or nothing would be left to copy.
        /// </summary>
        public void RefreshAll(JArray items)
        {
            leaderboardItems.Clear();

            foreach (JObject item in items)
            {
                leaderboardItems.Add(item);
            }

            NotifyDataSetChanged();
        }

        /// <summary>
        /// Reuses convertView when given one; each visibility state below is set in both branches
        /// so a recycled row does not keep the last row's state.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;
            if (row == null)
                row = LayoutInflater.From(rowContext).Inflate(Resource.Layout.LeaderboardRow, null, false);

            var state = ApplicationState.TurboState;

            JObject item = (JObject)leaderboardItems[position];

            TextView rank = row.FindViewById<TextView>(Resource.Id.leaderboard_row_rank);
            TextView title = row.FindViewById<TextView>(Resource.Id.leaderboard_row_user);
            TextView athleteName = row.FindViewById<TextView>(Resource.Id.leaderboard_row_athlete);
            TextView points = row.FindViewById<TextView>(Resource.Id.leaderboard_row_points);
            TextView level = row.FindViewById<TextView>(Resource.Id.leaderboard_row_level);

            ImageView AvatarFrame = row.FindViewById<ImageView>(Resource.Id.avatar_frame);
            ImageView AthleteEmptyLogo = row.FindViewById<ImageView>(Resource.Id.leaderboard_row_emptyicon);
            ImageView AthleteEmptyRing = row.FindViewById<ImageView>(Resource.Id.leaderboard_row_emptyring);

            ImageViewAsync UserAvatar = row.FindViewById<ImageViewAsync>(Resource.Id.leaderboard_row_user_icon);
            ImageViewAsync UserFrame = row.FindViewById<ImageViewAsync>(Resource.Id.leaderboard_row_user_frame);;

            // Level text is written only when the entry has a non-empty "user" object; the level
            // token is read from it.
            if (!item.SelectToken("user").IsNullOrEmpty()) {
                JObject userInfo = (JObject)item.SelectToken("user");
                level.Text = String.Format(AndroidLocalizer.StringForKey(StringKey.leaderboard_level) + ": {0}", userInfo.SelectToken("level").ToString());
            }

            // The third and fourth arguments are the avatar-frame and empty-icon views, and these
            // are what LoadUserAvatar toggles.
            LoadUserAvatar(item, UserAvatar, AvatarFrame, AthleteEmptyLogo);
            LoadUserFrame(item, UserFrame);

            rank.Text = state.leaderboardGameData.GetRank(item);

			string activeUserName = (state.leaderboardGameData.GetName(item));
			title.Text = (activeUserName);

			// An empty name from GetName becomes "anonymous". SetCellBackgroundColor may still
			// overwrite it with "you".
			if (activeUserName.Length == 0) {
				title.Text = "anonymous";
			}

			// Only period 5 (Boosted) among the tab values passes this test; it hides the player
			// name and the empty ring.
			if (leaderboard.selectedPeriod > 4)
            {
                athleteName.Visibility = ViewStates.Invisible;
                AthleteEmptyRing.Visibility = ViewStates.Gone;
            }
            else
            {
                AthleteEmptyRing.Visibility = ViewStates.Visible;
                athleteName.Visibility = ViewStates.Visible;

                // An empty athlete id shows "No player"; otherwise the text is "#" plus the
                // number, then a space and the name.
                if (state.leaderboardGameData.GetAthleteId(item) == string.Empty)
                {
                    athleteName.Text = "No player";
                }
                else
                {
                    athleteName.Text = "#" + state.leaderboardGameData.GetAthleteNumber(item) + " " + state.leaderboardGameData.GetAthleteName(item);
                }
            }

            // Points are taken for the period currently selected in the leaderboard, so rows
            // change when the tab changes.
            points.Text = (state.leaderboardGameData.GetPoints(item, leaderboard.selectedPeriod));

            SetCellBackgroundColor(row, item, title);
            SetCellDivider(row, position);

            return row;
        }

        /// <summary>
        /// With a picture_url the avatar image is loaded and the two passed placeholder views are
        /// hidden; without one the avatar is hidden and those views are shown.
        /// </summary>
        void LoadUserAvatar(JObject item, ImageViewAsync UserAvatar, ImageView AthleteEmptyLogo, ImageView AthleteEmptyRing)
        {
            if (!item.SelectToken("user.picture_url").IsNullOrEmpty())
            {
                String url = item.SelectToken("user.picture_url").ToString();

                UserAvatar.LoadUserImageFromUrl(url);

                UserAvatar.Visibility = ViewStates.Visible;
                AthleteEmptyLogo.Visibility = ViewStates.Gone;
                AthleteEmptyRing.Visibility = ViewStates.Gone;
            }
            else
            {
                UserAvatar.Visibility = ViewStates.Gone;
                AthleteEmptyLogo.Visibility = ViewStates.Visible;
                AthleteEmptyRing.Visibility = ViewStates.Visible;
            }
				
		}

		/// <summary>
		/// A null frame URL makes the frame Invisible, which keeps its space. A frame with a
		/// variant is drawn as an SVG with replacements built from the variant and a base64 team
		/// logo; any other frame loads directly.
		/// </summary>
		void LoadUserFrame(JObject item, ImageViewAsync UserFrame) {
            string frameUrl = LeaderboardShared.GetFrameUrl(item);
			if (frameUrl != null)
			{
                if (LeaderboardShared.DoesLeaderboardUserHaveFrameWithVariant(item)) {

                    int variantId = LeaderboardShared.GetLeaderboardUserVariantId(item);
					// Looks the variant up in frameVariants, which PageLoader filled before the
					// adapter was created.
					JObject usedVariant = ProfilesShared.GetUserVariantById(leaderboard.frameVariants, variantId);

                    int teamLogoId = Helpers.GetTeamLogoResource(UserFrame.Context, ProfilesShared.GetFrameVariantTeamId(usedVariant), "smalllogo");
                    string teamLogoBase64String =  Helpers.ConvertDrawableToBase64String(teamLogoId);

                    UserFrame.LoadSvgFrameVariantImageFromUrl(frameUrl, ProfilesShared.GetVariantReplacementDictionary(usedVariant, teamLogoBase64String));
                }
                else
                {
					UserFrame.LoadUserFrameFromUrl(frameUrl);
				}
				UserFrame.Visibility = ViewStates.Visible;
			}
			else
			{
				UserFrame.Visibility = ViewStates.Invisible;
			}
        }

        /// <summary>
        /// Index 10 (the eleventh row) shows the top cut, and index 9 (the tenth row) hides its
        /// divider; all other rows show the divider and no cut.
        /// </summary>
        void SetCellDivider(View row, int position)
        {
            if (position == 10)
            {
                row.FindViewById<RelativeLayout>(Resource.Id.leaderboard_row_top_cut).Visibility = ViewStates.Visible;
            }
            else
            {
                row.FindViewById<RelativeLayout>(Resource.Id.leaderboard_row_top_cut).Visibility = ViewStates.Gone;

            }

            if (position == 9)
            {
                row.FindViewById<ImageView>(Resource.Id.leaderboard_row_divider).Visibility = ViewStates.Gone;
            }
            else { row.FindViewById<ImageView>(Resource.Id.leaderboard_row_divider).Visibility = ViewStates.Visible; }

        }

        /// <summary>
        /// The local user's row is renamed "you" and drawn in white; every other row uses the
        /// primary text colour.
        /// </summary>
        void SetCellBackgroundColor(View row, JObject item, TextView UserName)
        {
            if (ApplicationState.TurboState.leaderboardGameData.IsItemMe(item))
            {
                UserName.Text = "you";
                SetCellColors(row, Resource.Color.white);
            }
            else
            {
                SetCellColors(row, Resource.Color.selector_production_text_primary);
            }
        }

        /// <summary>
        /// `color` is a colour resource id. Text views get its colour state list, while the empty
        /// ring gets the resolved colour as a background.
        /// </summary>
        void SetCellColors(View row, Int32 color)
        {
            row.FindViewById<TextView>(Resource.Id.leaderboard_row_rank).SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, color));
            row.FindViewById<TextView>(Resource.Id.leaderboard_row_user).SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, color));
            row.FindViewById<TextView>(Resource.Id.leaderboard_row_athlete).SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, color));
            row.FindViewById<TextView>(Resource.Id.leaderboard_row_points).SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, color));
            row.FindViewById<TextView>(Resource.Id.leaderboard_row_level).SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, color));
            row.FindViewById<ImageView>(Resource.Id.leaderboard_row_emptyring).SetBackgroundColor(new Color(ContextCompat.GetColor(DeviceState.currentActivity, color)));
        }
    }
}
