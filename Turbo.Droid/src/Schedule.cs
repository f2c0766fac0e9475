/*
 * Shows a horizontally paged list of upcoming matchups under a header that describes the matchup
 * in view, and lets the user join a public game for it. OnCreate wires the views and starts an
 * async load that drops games whose teams lack logo art, refills the matchups array bound to the
 * adapter and builds one paging dot per matchup. UpdateHeaderContent, which is public, sets the
 * header, triangle color, dots and button state for a matchup, and a one-second timer refreshes
 * the countdown for that state. Scroll deltas passed to MoveBackgroundLogos slide two pairs of
 * ghost logos so the neighbouring page's logos follow the finger.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Content;
using Android.Views.Animations;
using Newtonsoft.Json.Linq;
using Helpers = Turbo.Droid.Helpers;
using ImageView = Android.Widget.ImageView;
using Android.Views;
using Android.Graphics;
using TimerCallback = System.Threading.TimerCallback;
using System.Threading;
using PorterDuff = Android.Graphics.PorterDuff;

namespace Turbo.Droid
{
	[Activity(Label = "Schedule", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class Schedule : FullscreenActivity
	{
		/// <summary>
		/// Passed to the adapter in OnCreate; LoadMatchups refills this same instance instead of
		/// assigning a new array, so the adapter keeps the object it was given.
		/// </summary>
		JArray matchups;
		internal RecyclerView scheduleRecyclerView;
		internal RecyclerView.LayoutManager scheduleLayoutManager;
		internal RecyclerView.Adapter scheduleAdapter;
		/// <summary>
		/// Header area clipped to the polygon built in SetClippingPath.
		/// </summary>
		ClippedView clippedLayout;
		/// <summary>
		/// Matchup the header shows; null until the first UpdateHeaderContent call, and compared by
		/// id there to skip redundant refreshes.
		/// </summary>
		JObject selectedMatchup;
		TextView headerNextUp, headerGameTime, headerPrizes;
		TextView headerHomeTeamName, headerHomeTeamScore;
		TextView headerAwayTeamName, headerAwayTeamScore;
		LinearLayout headerHomeTeamScoreLayout, headerAwayTeamScoreLayout;
		LinearLayout headerLeftSpacer, headerRightSpacer, headerPrizesLayout;
		ImageView awayTeamBgColor, awayTeamBgLogo, homeTeamBgLogo;
		ImageView awayTeamBgLogo1, homeTeamBgLogo1;
		/// <summary>
		/// contentOffset is the summed horizontal scroll in pixels; currentPage is the page reached
		/// the last time that sum fell on an exact multiple of the screen width.
		/// </summary>
		int contentOffset, currentPage;
		TextView headerClock;
		TextView fullGameBtn;
		/// <summary>
		/// Chooses which countdown TimerUpdate writes; LIVE has no case there, so a live game's
		/// clock is left alone.
		/// </summary>
		ScheduleButtonState scheduleButtonState;
		/// <summary>
		/// One dot per matchup, created by CreatePageIndicator; UpdatePageIndicator reads it, so it
		/// must exist before the first header update.
		/// </summary>
		ImageView[] pagingDots;
		Timer clockTimer;
		int bgImageOffset;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.schedule);
			ImageView close = FindViewById<ImageView>(Resource.Id.close);
			// Returns to Onboarding; ClearTop removes the activities above it if it is already on
			// the stack.
			close.Click += delegate (object sender, EventArgs e)
			{
                var intent = new Intent(DeviceState.currentActivity, typeof(Onboarding));
                intent.AddFlags(ActivityFlags.ClearTop);
                DeviceState.currentActivity.StartActivity(intent);
			};

			ImageView settingsView = FindViewById<ImageView>(Resource.Id.settings);
			settingsView.Visibility = ViewStates.Visible;
			settingsView.Click += delegate (object sender, EventArgs e)
			{
				onMenu();
			};

			scheduleRecyclerView = FindViewById<RecyclerView>(Resource.Id.scheduleRecycler);
			// Horizontal, non-reversed list; with the snap helper below, each matchup fills one
			// page.
			scheduleLayoutManager = new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false);
            scheduleRecyclerView.SetLayoutManager(scheduleLayoutManager);
			scheduleRecyclerView.AddOnScrollListener(new ScheduleScrollListener(this));
			scheduleRecyclerView.SetScrollingTouchSlop(RecyclerView.TouchSlopPaging);

			headerNextUp = FindViewById<TextView>(Resource.Id.header_next_up);
			headerGameTime = FindViewById<TextView>(Resource.Id.header_game_time);
			headerClock = FindViewById<TextView>(Resource.Id.header_clock);
			headerPrizes = FindViewById<TextView>(Resource.Id.header_prizes);
			headerHomeTeamName = FindViewById<TextView>(Resource.Id.header_home_team_name);
			headerHomeTeamScore = FindViewById<TextView>(Resource.Id.header_home_team_score);
			headerAwayTeamName = FindViewById<TextView>(Resource.Id.header_away_team_name);
			headerAwayTeamScore = FindViewById<TextView>(Resource.Id.header_away_team_score);
			headerHomeTeamScoreLayout = FindViewById<LinearLayout>(Resource.Id.header_home_team_score_layout);
			headerAwayTeamScoreLayout = FindViewById<LinearLayout>(Resource.Id.header_away_team_score_layout);
			headerLeftSpacer = FindViewById<LinearLayout>(Resource.Id.header_left_spacer);
			headerRightSpacer = FindViewById<LinearLayout>(Resource.Id.header_right_spacer);
			headerPrizesLayout = FindViewById<LinearLayout>(Resource.Id.header_prizes_layout);
			homeTeamBgLogo = FindViewById<ImageView>(Resource.Id.home_team_bg_logo);
			homeTeamBgLogo1 = FindViewById<ImageView>(Resource.Id.home_team_bg_logo1);

			awayTeamBgColor = FindViewById<ImageView>(Resource.Id.away_team_bg_color);
			awayTeamBgLogo = FindViewById<ImageView>(Resource.Id.away_team_bg_logo);
			awayTeamBgLogo1 = FindViewById<ImageView>(Resource.Id.away_team_bg_logo1);
			clippedLayout = FindViewById<ClippedView>(Resource.Id.clippedLayout);

			fullGameBtn = FindViewById<TextView>(Resource.Id.fullgame_button_text);
			// 40 dp turned into pixels, e.g. density 2.0 gives 80 px.
			bgImageOffset = (int)(DeviceState.currentActivity.Resources.DisplayMetrics.Density * 40);

			matchups = new JArray();
			scheduleAdapter = new ScheduleRecyclerAdapter(matchups, this);
			scheduleRecyclerView.SetAdapter(scheduleAdapter);

			PagerSnapHelper snapHelper = new PagerSnapHelper();
			snapHelper.AttachToRecyclerView(scheduleRecyclerView);

			// Header parts start fully transparent and fade in on the first UpdateHeaderContent
			// via ShowContent.
			HideContent();
			GetAvailableGames();

			// Hidden until a non-live matchup is shown, because live games show scores instead of
			// a countdown.
			headerClock.Visibility = ViewStates.Gone;

			fullGameBtn.Click += delegate
			{
				JoinPublicGame(GetSelectedMatchup());
			};

			// Lists the broadcasters only once a matchup has been selected; before that, taps do
			// nothing.
			headerPrizesLayout.Click += delegate
			{
				if (selectedMatchup != null)
				{
					ModalDialog.ShowInformation("CHANNELS", ScheduleShared.GetBroadcasters(selectedMatchup));
				}
			};

			TextView seeAllGames = FindViewById<TextView>(Resource.Id.seeAllGames);
			seeAllGames.Click += delegate
			{
				Android.Net.Uri uri = Android.Net.Uri.Parse("https://schedule.example/gameschedule");
				Intent browserIntent = new Intent(Intent.ActionView, uri);
				StartActivity(browserIntent);
			};
		}

		protected override void OnResume()
		{
			base.OnResume();
			// Drops any timer left from an earlier resume so that only one ticks.
			DisposeTimer();
			System.Threading.TimerCallback callback = new System.Threading.TimerCallback(TimerUpdate);
			// First tick after one second, then every second; callbacks run off the UI thread, so
			// TimerUpdate must marshal to it.
			clockTimer = new Timer(callback, null, 1000, 1000);
		}

		protected override void OnStop()
		{
			base.OnStop();
			// Stops countdown updates while the activity is not visible; OnResume starts a fresh
			// timer.
			DisposeTimer();
			HideSpinner();
		}

		protected override void AttachBaseContext(Context @base)
		{
			base.AttachBaseContext(Calligraphy.CalligraphyContextWrapper.Wrap(@base));
		}

		public JObject GetSelectedMatchup()
		{
			return selectedMatchup;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Android.Resource.Id.Home) {
				Intent onboardingScreen = new Intent(DeviceState.currentActivity, typeof(Onboarding));
				onboardingScreen.AddFlags(ActivityFlags.ClearTop);
				DeviceState.currentActivity.StartActivity(onboardingScreen);
			}
			return base.OnOptionsItemSelected(item);
		}

		void onMenu()
		{
			var transaction = FragmentManager.BeginTransaction();
			var settingsDialog = SettingsFragment.NewInstace (null);
			settingsDialog.Show (transaction, "settingsDialog");
		}

		/// <summary>
		/// async void, so nothing awaits it and an exception from GetGames is not caught here; the
		/// spinner covers the load.
		/// </summary>
		async void GetAvailableGames()
		{
			ShowSpinner();
			JArray games = await SelectGameShared.Instance.GetGames();
			games = FilterOutInvalidGames(games);
			// Computes the header clip from current view positions and sizes, whether or not there
			// are games.
			SetClippingPath();
			if (games.Count == 0)
			{
				// With no games, the header turns gray and shows the end-of-season texts in place
				// of the matchup content.
				UpdateTriangleColor("#CCCCCC");

				FindViewById<TextView>(Resource.Id.seeAllGames).Visibility = ViewStates.Visible;
				FindViewById<TextView>(Resource.Id.endOfSeasonMessage).Visibility = ViewStates.Visible;
				FindViewById<LinearLayout>(Resource.Id.header_away_team_content).Visibility = ViewStates.Gone;
				FindViewById<TextView>(Resource.Id.header_clock_title).Visibility = ViewStates.Gone;
				ShowEndOfSeasonMessage();
			}
			else
			{
				LoadMatchups(games);
				// Dots must be built before UpdateHeaderContent, which calls UpdatePageIndicator
				// on them.
				CreatePageIndicator();
				UpdateHeaderContent((JObject)games[0], 0);
			}
			HideSpinner();
		}

		/// <summary>
		/// In TEST game type the input is returned unfiltered; otherwise a game is kept only if
		/// both teams pass IsValidTeam, so an empty input or all-invalid input gives an empty
		/// array.
		/// </summary>
		JArray FilterOutInvalidGames(JArray games)
		{
			JArray filteredValidGames = new JArray();
			if(ApplicationState.TurboState.gameType == MELTANIAGameType.TEST)
			{
				return games;
			}
			foreach (var game in games)
			{
				if (IsValidGame((JObject)game))
				{
					filteredValidGames.Add(game);
				}
			}
			return filteredValidGames;
		}

		bool IsValidGame(JObject game)
		{
			return IsValidTeam((JObject)game.SelectToken("home_team")) && IsValidTeam((JObject)game.SelectToken("away_team"));
		}

		/// <summary>
		/// Treats a team as showable only if both a "logo&lt;id&gt;" and a "ghostlogo&lt;id&gt;"
		/// drawable exist; GetIdentifier returns 0 for a missing resource. The team object and its
		/// id token must be present, or ToString is called on null.
		/// </summary>
		bool IsValidTeam(JObject team)
		{
			var teamId = team.SelectToken("id").ToString();
			var id = teamId;
			var logoResource = "logo" + id;
			var ghostlogoResource = "ghostlogo" + id;
			int resId = Resources.GetIdentifier(logoResource, "drawable", PackageName);
			int resGhostId = Resources.GetIdentifier(ghostlogoResource, "drawable", PackageName);
			return resId != 0 && resGhostId != 0;
		}


		void ShowEndOfSeasonMessage()
		{
			// Only in ADMIN game type: hides the see-all link, replaces the message text and also
			// pops a dialog.
			if(ApplicationState.TurboState.gameType == MELTANIAGameType.ADMIN)
			{
				FindViewById<TextView>(Resource.Id.seeAllGames).Visibility = ViewStates.Gone;
				FindViewById<TextView>(Resource.Id.endOfSeasonMessage).Text = AndroidLocalizer.StringForKey(StringKey.team_select_no_games);
				
				var titleText = AndroidLocalizer.StringForKey(StringKey.are_you_sure);
				var bodyText = AndroidLocalizer.StringForKey(StringKey.team_select_no_games);

				ModalDialog.ShowInformation(titleText, bodyText);
			}
		}

		void LoadMatchups(JArray _list, int position = 0)
		{
			matchups.Clear();
			
			foreach (JObject item in _list)
			{
				matchups.Add(item);
			}

			scheduleAdapter.NotifyDataSetChanged();
		}

		public RecyclerView.Adapter GetAdapter()
		{
			return scheduleAdapter;
		}

		void HideContent()
		{
			FindViewById<LinearLayout>(Resource.Id.header_away_team_content).Alpha = 0f;
			FindViewById<TextView>(Resource.Id.header_clock_title).Alpha = 0f;
			FindViewById<LinearLayout>(Resource.Id.fullcirclecontainerouter).Alpha = 0;
		}

		void ShowContent()
		{
			FindViewById<LinearLayout>(Resource.Id.fullcirclecontainerouter).Animate().Alpha(1).SetStartDelay(0).SetDuration(250);
			FindViewById<TextView>(Resource.Id.header_clock_title).Animate().Alpha(1).SetStartDelay(0).SetDuration(250);
			FindViewById<LinearLayout>(Resource.Id.header_away_team_content).Animate().Alpha(1).SetStartDelay(0).SetDuration(250);
		}

		/// <summary>
		/// Skips all work when the given matchup has the same id as the one already shown, so
		/// repeated calls for the same page are cheap. The triangle color comes from the away
		/// team's colors. Live games show city names, scores and the broadcaster; otherwise the
		/// countdown is to the draft if the user cannot draft yet, or to game start if they can.
		/// </summary>
		public void UpdateHeaderContent(JObject matchup, int index)
		{
			if (selectedMatchup == null || ScheduleShared.GetMatchupId(matchup) != ScheduleShared.GetMatchupId(selectedMatchup))
			{
				string primaryColor = Helpers.GetTeamPrimaryColor(ScheduleShared.GetAwayTeamId(matchup).ToString());
				string secondaryColor = Helpers.GetTeamSecondaryColor(ScheduleShared.GetAwayTeamId(matchup).ToString());
				string triColor = ScheduleShared.GetAwayTeamBackgroundColor(primaryColor, secondaryColor);
				
				UpdateTriangleColor(triColor);

				if (ScheduleShared.IsGameLive(matchup))
				{
					headerNextUp.Text = "live now";
					headerClock.Visibility = ViewStates.Gone;
					headerHomeTeamScoreLayout.Visibility = ViewStates.Visible;
					headerAwayTeamScoreLayout.Visibility = ViewStates.Visible;
					headerLeftSpacer.Visibility = ViewStates.Gone;
					headerRightSpacer.Visibility = ViewStates.Gone;

					headerHomeTeamName.Text = ScheduleShared.GetHomeTeamCity(matchup);
					headerHomeTeamScore.Text = ScheduleShared.GetHomeTeamLiveScore(matchup).ToString();
					headerAwayTeamName.Text = ScheduleShared.GetAwayTeamCity(matchup);
					headerAwayTeamScore.Text = ScheduleShared.GetAwayTeamLiveScore(matchup).ToString();
					headerGameTime.Text = string.Format("{0}", ScheduleShared.GetBroadcaster(matchup));

					SetLiveGameButtonState();
				} 
				else {
					headerHomeTeamScoreLayout.Visibility = ViewStates.Gone;
					headerAwayTeamScoreLayout.Visibility = ViewStates.Gone;
					headerLeftSpacer.Visibility = ViewStates.Visible;
					headerRightSpacer.Visibility = ViewStates.Visible;
					headerClock.Visibility = ViewStates.Visible;

					headerGameTime.Text = string.Format("{0} - {1}", ScheduleShared.GetGameStartTime(matchup), ScheduleShared.GetBroadcaster(matchup));
						
					if (!ScheduleShared.CanUserDraft(matchup))
					{
						headerNextUp.Text = "Next up";
						headerClock.Text = string.Format("Draft starts in {0}", ScheduleShared.TimeUntilUserCanDraft(matchup));

						// A matchup whose id is in ReminderSubscriptions gets REMINDED instead of
						// PREDRAFT; both show the same draft countdown in TimerUpdate.
						if(ScheduleShared.ReminderSubscriptions.Contains(ScheduleShared.GetMatchupId(matchup)))
						{
							SetReminderSetButtonState();
						}
						else
						{
							SetPreDraftButtonState();
						}
					} 
					else
					{
						headerNextUp.Text = "Next up";
						headerClock.Text = string.Format("Game starts in {0}", ScheduleShared.TimeUntilGameStart(matchup));
						SetDraftButtonState();
					}
				}

				ShowContent();
				// Stored only after the header is filled, so a later call for this id returns
				// early.
				selectedMatchup = matchup;
				UpdatePageIndicator(index);
			}
		}

		/// <summary>
		/// Runs on a timer thread and posts to the main looper, because views may only be changed
		/// on the UI thread. It reads selectedMatchup when the posted block runs.
		/// </summary>
		void TimerUpdate(object state)
		{
			mainLooper.Post(() =>
			{
				switch (scheduleButtonState)
				{
					case ScheduleButtonState.DRAFT:
						headerClock.Text = string.Format("Game starts in {0}", ScheduleShared.TimeUntilGameStart(selectedMatchup));
						break;
					case ScheduleButtonState.REMINDED:
					case ScheduleButtonState.PREDRAFT:
						headerClock.Text = string.Format("Draft starts in {0}", ScheduleShared.TimeUntilUserCanDraft(selectedMatchup));
						break;
				}
			});
		}

		void DisposeTimer()
		{
			if (clockTimer != null)
			{
				clockTimer.Dispose();
				clockTimer = null;
			}
		}

		void SetLiveGameButtonState()
		{
			scheduleButtonState = ScheduleButtonState.LIVE;
		}

		void SetDraftButtonState()
		{
			scheduleButtonState = ScheduleButtonState.DRAFT;
		}

		void SetPreDraftButtonState()
		{
			scheduleButtonState = ScheduleButtonState.PREDRAFT;
		}

		void SetReminderSetButtonState()
		{
			scheduleButtonState = ScheduleButtonState.REMINDED;
		}

		/// <summary>
		/// Accepts any string Color.ParseColor takes, such as "#CCCCCC"; other strings make
		/// ParseColor throw.
		/// </summary>
		void UpdateTriangleColor(string color)
		{
			awayTeamBgColor.SetBackgroundColor(Color.ParseColor(color));
		}

		void SetClippingPath()
		{
			var color = FindViewById<RelativeLayout>(Resource.Id.header_away_team_color);
			// The away header's rectangle and a panel placed at fullcirclecontainer's position
			// with fullgame's size give the bottom cut polygon.
			var away = new System.Drawing.RectangleF(color.GetX(), color.GetY(), color.Width, color.Height);
			var home = FindViewById<RelativeLayout>(Resource.Id.fullcirclecontainer);
			var fullgame = FindViewById<RelativeLayout>(Resource.Id.fullgame);
			var panel = new System.Drawing.RectangleF(home.GetX(), home.GetY(), fullgame.Width, fullgame.Height);

			var cutPolyBottom = ScheduleShared.CalculateCutPolyBottomPortionToIntersect(away, panel);
			clippedLayout.SetClipPath(cutPolyBottom, color.Height);
		}

		void CreatePageIndicator()
		{
			pagingDots = new ImageView[matchups.Count];
			LinearLayout layout = FindViewById<LinearLayout>(Resource.Id.dotcontainer);
			float dotWidth = Resources.DisplayMetrics.Density * 8;
			float dotMargin = Resources.DisplayMetrics.Density * 2;
			// One LayoutParams instance is shared by all dots; at density 3.0 each dot is 24 px
			// with 6 px on each side.
			LinearLayout.LayoutParams dotLayoutParams = new LinearLayout.LayoutParams((int)dotWidth, (int)dotWidth);
			dotLayoutParams.LeftMargin = (int)dotMargin;
			dotLayoutParams.RightMargin = (int)dotMargin;

			for (int i = 0; i < matchups.Count; i++)
			{
				ImageView imageView = new ImageView(layout.Context);
				imageView.LayoutParameters = dotLayoutParams;
				imageView.SetImageResource(Resource.Drawable.pagingDot);
				layout.AddView(imageView);
				pagingDots[i] = imageView;
			}
		}

		/// <summary>
		/// The dot at index is opaque at full size; every other dot is half transparent at 70%
		/// scale. An index outside the array simply leaves every dot dimmed.
		/// </summary>
		void UpdatePageIndicator(int index)
		{
			for (var i = 0; i < pagingDots.Length; i++)
			{
				ImageView dot = pagingDots[i];

				if (i == index)
				{
					dot.Alpha = 1;
					dot.ScaleX = 1f;
					dot.ScaleY = 1f;
				}
				else
				{
					dot.Alpha = 0.5f;
					dot.ScaleX = 0.7f;
					dot.ScaleY = 0.7f;
				}
			}
		}

		/// <summary>
		/// When the summed offset lands exactly on a page boundary, the primary logos take that
		/// page's teams at x 0 and the spare pair is parked one screen to the right and hidden.
		/// Between pages, the spare pair shows the page being scrolled toward. Example with a 1080
		/// px screen: after reaching 1080, currentPage is 1; a further dx of 300 gives offset 300,
		/// so page 2's logos are shown and the primary and spare pairs sit at -300 and 780.
		/// </summary>
		public void MoveBackgroundLogos(int dx)
		{
			int screenWidth = Resources.DisplayMetrics.WidthPixels;

			contentOffset += dx;
			// An offset of 0 also matches, making page 0 current.
			if (contentOffset % screenWidth == 0)
			{
				currentPage = contentOffset / screenWidth;
				UpdateBackgroundLogos(homeTeamBgLogo, awayTeamBgLogo, currentPage);
				UpdateBackgroundLogoPositionsOnStop(0, screenWidth);
			}
			else
			{
				// Distance from the current page's start; its sign gives the direction.
				int offset = contentOffset - (currentPage * screenWidth);
				if (offset > 0)
				{
					//scroll left
					int nextPageIndex = currentPage + 1;
					UpdateBackgroundLogos(homeTeamBgLogo1, awayTeamBgLogo1, nextPageIndex);
					UpdateBackgroundLogoPositions(-offset, screenWidth - offset);
				}
				else if (offset < 0)
				{
					//scroll right
					int previousPageIndex = currentPage - 1;
					UpdateBackgroundLogos(homeTeamBgLogo1, awayTeamBgLogo1, previousPageIndex);
					// E.g. offset -300 on a 1080 px screen puts the primary pair at 300 and the
					// previous page's pair at -1380.
					UpdateBackgroundLogoPositions(-offset, -screenWidth - offset);
				}
			}
		}

		/// <summary>
		/// Indexes matchups directly, so page must lie between 0 and matchups.Count - 1.
		/// </summary>
		void UpdateBackgroundLogos(ImageView home, ImageView away, int page)
		{
			JObject game = (JObject)matchups[page];

			// Translucent white for the away logo and translucent black for the home logo, each
			// applied with a Multiply color filter.
			var teamColorAlpha = Color.ParseColor("#19FFFFFF");
			var teamBlackAlpha = Color.ParseColor("#19000000");

			home.SetImageResource(Helpers.GetTeamLogoResource(this, ScheduleShared.GetHomeTeamId(game).ToString(), "ghostlogo"));
			home.SetColorFilter(teamBlackAlpha, PorterDuff.Mode.Multiply);
			away.SetImageResource(Helpers.GetTeamLogoResource(this, ScheduleShared.GetAwayTeamId(game).ToString(), "ghostlogo"));
			away.SetColorFilter(teamColorAlpha, PorterDuff.Mode.Multiply);
		}

		/// <summary>
		/// Used while scrolling: the spare pair becomes visible next to the primary pair.
		/// </summary>
		void UpdateBackgroundLogoPositions(int firstLogoPosition, int secondLogoPosition)
		{
			homeTeamBgLogo.SetX(firstLogoPosition - bgImageOffset);
			awayTeamBgLogo.SetX(firstLogoPosition + bgImageOffset);

			homeTeamBgLogo1.SetX(secondLogoPosition - bgImageOffset);
			awayTeamBgLogo1.SetX(secondLogoPosition + bgImageOffset);

			homeTeamBgLogo1.Visibility = ViewStates.Visible;
			awayTeamBgLogo1.Visibility = ViewStates.Visible;
		}

		/// <summary>
		/// Same placement as while scrolling, but the spare pair is hidden once a page is reached.
		/// </summary>
		void UpdateBackgroundLogoPositionsOnStop(int firstLogoPosition, int secondLogoPosition)
		{
			homeTeamBgLogo.SetX(firstLogoPosition - bgImageOffset);
			awayTeamBgLogo.SetX(firstLogoPosition + bgImageOffset);

			homeTeamBgLogo1.SetX(secondLogoPosition - bgImageOffset);
			awayTeamBgLogo1.SetX(secondLogoPosition + bgImageOffset);

			homeTeamBgLogo1.Visibility = ViewStates.Invisible;
			awayTeamBgLogo1.Visibility = ViewStates.Invisible;
		}

		void ShowSpinner()
		{
			ImageView spinner = FindViewById<ImageView>(Resource.Id.spinner);
			Animation rotation = AnimationUtils.LoadAnimation(this, Resource.Animation.Rotation);
			spinner.StartAnimation(rotation);
			FindViewById<FrameLayout>(Resource.Id.spinner_container).Visibility = ViewStates.Visible;
		}

		void HideSpinner()
		{
			FindViewById<FrameLayout>(Resource.Id.spinner_container).Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// Disables paging and the button so a second join cannot start while this one is pending.
		/// On success the spinner stays up while the Draft activity opens and OnStop hides it; on a
		/// null or empty result the spinner is hidden at once. Both controls are enabled again on
		/// either path.
		/// </summary>
		public async void JoinPublicGame(JObject _selectedMatchup)
		{
			scheduleRecyclerView.Enabled = false;
			fullGameBtn.Enabled = false;
			ShowSpinner();

			var isGameEntered = await CreatePlayerNameShared.OnCreatePublicGameEntry(_selectedMatchup, null);
		
			if (isGameEntered != null && isGameEntered.HasValues)
			{
				// Subscribes this device to the topic "game_" plus the matchup id before loading
				// draft data.
				Helpers.SubscribeToFirebaseTopic(this, "game_" + ScheduleShared.GetMatchupId(_selectedMatchup));

				await ConnectToAGame.LoadInitialDraftGameData(DeviceState._turboMain.audioSyncManager.audioSyncShared);
				StartActivity(typeof(Draft));
			}
			else
			{
				HideSpinner();
			}
			
			fullGameBtn.Enabled = true;
			scheduleRecyclerView.Enabled = true;
		}

		/// <summary>
		/// Handler bound to the main thread, so TimerUpdate's posts run where views can be changed.
		/// </summary>
		Handler mainLooper = new Handler(Looper.MainLooper);

		/// <summary>
		/// Set only by the four Set...ButtonState methods from UpdateHeaderContent; TimerUpdate
		/// picks its countdown text from it.
		/// </summary>
		public enum ScheduleButtonState
		{
			LIVE = 0,
			DRAFT = 1,
			PREDRAFT = 2,
			REMINDED = 3,
		}
	}
}
