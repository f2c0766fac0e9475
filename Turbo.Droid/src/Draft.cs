/*
 * Shows a draft screen where the user moves athletes from a scrollable pool into a lineup and then
 * starts gameplay. OnCreate builds both lists through helpers and starts one unawaited data fetch
 * that fills lineupList and then athletesList, leaving out any athlete already in the lineup. A
 * one-second timer, started in OnResume and disposed in OnStop and before each restart, posts to
 * the main thread: it swaps the pool for a countdown message, blinks a logo, and reveals the
 * play-now button when drafting opens. Selecting an athlete fills a detail panel with animated
 * points, quarter stats, team, name, status and logo.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Turbo.Droid.Extensions;
using static Turbo.Droid.AndroidLocalizer;
using System.Runtime.CompilerServices;

namespace Turbo.Droid
{

    [Activity(Label = "Draft", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Draft : FullscreenActivity
    {
        /// <summary>
        /// The lineup view, its layout manager and its adapter are never assigned in this file, yet
        /// LoadLineup, ShowPlayNow and HidePlayNow dereference them, so they must be set before
        /// those methods run.
        /// </summary>
        public RecyclerView lineupRecyclerView;
        internal RecyclerView.LayoutManager lineupLayoutManager;
        internal RecyclerView.Adapter lineupAdapter;

        public RecyclerView athleteRecyclerView;
        internal RecyclerView.LayoutManager athleteLayoutManager;
        internal RecyclerView.Adapter athleteAdapter;

        /// <summary>
        /// Neither list is reassigned here; LoadAthletes and LoadLineup clear and refill them in
        /// place, so both must exist before the first load completes.
        /// </summary>
        public JArray athletesList;
        public JArray lineupList;

        /// <summary>
        /// The play-now button container, sized in OnCreate to one fifth of the screen width.
        /// </summary>
        RelativeLayout gameplay;

        /// <summary>
        /// Id of the athlete now shown in the detail panel; it starts at 0 and lets LoadContentView
        /// skip a redraw when the same athlete is chosen again.
        /// </summary>
        int athleteContentId;

        internal RelativeLayout clonePlayerImage;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // This static flag is shared across instances, so it is reset here, before the layout
            // listener below is attached, for this new screen.
            DraftViewHelper.globalLayoutBool = false;
            SetContentView(Resource.Layout.Draft);
            DraftViewHelper.AddSpinner(this);
            DraftViewHelper.CreateRecyclerViews(this);
            BottomScrollViewHelper.CreateClonePlayer(this);

            RelativeLayout draftContainer = (RelativeLayout)FindViewById(Resource.Id.gameplayDraftContainer);
            ViewTreeObserver vto = draftContainer.ViewTreeObserver;
            // GlobalLayout fires on every layout pass and the handler is not removed here, so
            // SetGlobalContent can run many times.
            vto.GlobalLayout += Globallayout_handler;

            ImageView menu = FindViewById<ImageView>(Resource.Id.Menu);
            menu.Click += (object sender, System.EventArgs e) =>
              {
                  onMenu();
              };


            gameplay = FindViewById<RelativeLayout>(Resource.Id.gameplay);
            gameplay.Click += (object sender, System.EventArgs e) =>
              {
                  onGameplay();
              };
            var displayMetrics = Resources.DisplayMetrics;
            // For example, a 1080 px wide screen gives a 216 px button; HidePlayNow relies on the
            // same one-fifth ratio.
            var gameplayWidth = displayMetrics.WidthPixels / (float)5.0;
            gameplay.LayoutParameters.Width = (int)gameplayWidth;

            // Not awaited, so OnCreate returns while the fetch runs, and exceptions from it are
            // not observed here.
            GetDraftInfo();
            PreloadAthleteHeadImages();

            var audyo = DeviceState._turboMain.audioSyncManager.audioSyncShared;

            // Audio sync starts only when no valid sync has been received and the debug bypass is
            // off.
            if (!audyo.ReceivedValidAudioSync() && !audyo.BypassAudioSyncForDebug())
            {
                StartAudioSync();
            }

            // The permission check runs whether or not sync was started above.
            CheckForAudioPermissions();

        }



        /// <summary>
        /// DisposeTimer runs before the new timer is created so that repeated resumes never leave
        /// two timers ticking; the timer first fires after 1000 ms and then every 1000 ms on a
        /// thread-pool thread.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            CanUserDraft();
            DisposeTimer();
            TimerCallback timerDelegate = TimerUpdate;
            clockTimer = new System.Threading.Timer(timerDelegate, null, 1000, 1000);
            // lineupList may still be empty if the initial fetch has not finished; LoadLineup
            // calls SetPlayNow again once data arrives.
            SetPlayNow();

            AmplitudeEventProperties.TrackAssetImpression("dalradex", "draft");

            AmplitudeEventProperties.LogEvent("Draft viewed");
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Stops the ticks so no UI work is posted while the screen is not visible.
            DisposeTimer();
        }

        /// <summary>
        /// Returns the localized status when the athlete is in play, or when there is no reason and
        /// the athlete is inactive; otherwise returns the reason, which is null for an active
        /// athlete that is not in play and has no reason.
        /// </summary>
        internal static string AthleteStatusText(JObject data)
        {
            var reason = DraftShared.AthleteStatusReason(data);
            var status = AndroidLocalizer.StringForKey(DraftShared.AthleteStatusDescription(data));

            if (DraftShared.IsAthleteInPlay(data)) return status;
            if (reason == null && !DraftShared.IsAthleteActive(data)) return status;

            return reason;
        }

        void CheckForAudioPermissions()
        {
            // When permission is missing, opens AudioSyncActivity with an extra that marks the
            // draft screen as the caller.
            if (!DeviceState._turboMain.CheckForAudioPermission(this))
            {
                var intent = new Intent(DeviceState.currentActivity, typeof(AudioSyncActivity));
                intent.PutExtra("CallingActivity", "draft");
                this.StartActivity(intent);

            }
        }

        void CallAdjustOnGameplay()
        {
            // Reports a draft-complete event to Adjust; onGameplay calls it right after launching
            // gameplay.
            Com.Adjust.Sdk.AdjustEvent adjEvent = new Com.Adjust.Sdk.AdjustEvent(AdjustConstants.DraftComplete());
            Com.Adjust.Sdk.Adjust.TrackEvent(adjEvent);
        }

        void Globallayout_handler(object sender, System.EventArgs e)
        {

            DraftViewHelper.SetGlobalContent(Window, this);

        }

        /// <summary>
        /// Each loader below fetches the full draft info again and then hides the loading overlay;
        /// this one reloads only the lineup half.
        /// </summary>
        public async Task GetLineupInfo(int position = -1)
        {
            JObject response = await DraftShared.GetAllDraftInfo();
            LoadLineup((JArray)response.GetValue("gameList"));
            FindViewById<RelativeLayout>(Resource.Id.draftCompleteLoadingElements).Visibility = ViewStates.Gone;

        }

        /// <summary>
        /// Reloads only the pool, filtered against whatever lineupList currently holds; position is
        /// passed on for scrolling.
        /// </summary>
        public async Task GetAthleteInfo(int position = -1)
        {

            JObject response = await DraftShared.GetAllDraftInfo();
            LoadAthletes((JArray)response.GetValue("teamList"), position);
            FindViewById<RelativeLayout>(Resource.Id.draftCompleteLoadingElements).Visibility = ViewStates.Gone;

        }

        /// <summary>
        /// The lineup is loaded before the athletes because LoadAthletes filters against
        /// lineupList.
        /// </summary>
        public async Task GetDraftInfo(int position = -1)
        {
            JObject response = await DraftShared.GetAllDraftInfo();
            LoadLineup((JArray)response.GetValue("gameList"));
            LoadAthletes((JArray)response.GetValue("teamList"), position);
            FindViewById<RelativeLayout>(Resource.Id.draftCompleteLoadingElements).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// The server's teamList is ignored here: UpdateAthletes edits the pool locally from the
        /// two view holders, and it runs before LoadLineup so that it reads the lineup entry being
        /// replaced rather than the new one.
        /// </summary>
        public async Task UpdateDraftInfo(global::Turbo.Droid.AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer, LineupRecyclerAdapter.LineupViewHolder topPlayer, int position = -1)
        {

            JObject response = await DraftShared.GetAllDraftInfo();
            UpdateAthletes(bottomPlayer, topPlayer, position);
            LoadLineup((JArray)response.GetValue("gameList"));
            FindViewById<RelativeLayout>(Resource.Id.draftCompleteLoadingElements).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// The button shows only when the lineup has items and drafting is currently allowed.
        /// </summary>
        void SetPlayNow()
        {
            if (DraftShared.HasLineupItems(lineupList) && DraftShared.CanUserDraft())
            {
                ShowPlayNow();
            }
            else
            {
                HidePlayNow();
            }
        }
        void HidePlayNow()
        {
            gameplay.Visibility = ViewStates.Gone;
            var displayMetrics = Resources.DisplayMetrics;
            // Moves the lineup right by half the button width to center it in the freed space, for
            // example 1080 / 5 / 2 = 108 px.
            var centerOffset = displayMetrics.WidthPixels / (float)5.0 / (float)2.0;
            lineupRecyclerView.SetX((float)centerOffset);
        }
        void ShowPlayNow()
        {
            // A positive X means the lineup is still shifted by HidePlayNow, so it slides back
            // over 300 ms, the button fades in over 200 ms, and then it pulses; otherwise the
            // button is shown and pulses at once.
            if (lineupRecyclerView.GetX() > 0)
            {
                gameplay.Alpha = 0;
                gameplay.Visibility = ViewStates.Visible;
                // SetX in HidePlayNow works through translation, so animating TranslationX to 0
                // undoes that shift.
                lineupRecyclerView.Animate()
                                  .TranslationX(0)
                                  .SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator())
                                  .SetDuration(300)
                                  .WithEndAction(new Java.Lang.Runnable(() =>
                                  {
                                      gameplay.Animate()
                                      .Alpha(1)
                                      .SetInterpolator(new Android.Views.Animations.LinearInterpolator())
                                      .SetDuration(200)
                                      .WithEndAction(new Java.Lang.Runnable(() =>
                                      {
                                          AnimatePlayNowButton();

                                      }));
                                  }));
            }
            else
            {
                gameplay.Visibility = ViewStates.Visible;
                AnimatePlayNowButton();
            }
        }

        /// <summary>
        /// Casts to LinearLayoutManager, so another layout manager type would throw here.
        /// </summary>
        public void ShiftAthletes(int position = -1)
        {
            LinearLayoutManager mLayoutManager = (LinearLayoutManager)athleteRecyclerView.GetLayoutManager();
            // Read before the scrolls below so that the nudge direction reflects the position
            // before scrolling.
            var firstVisiblePosition = mLayoutManager.FindFirstCompletelyVisibleItemPosition();

            // A non-negative position jumps straight to that row; the default -1 smooth-scrolls to
            // the top.
            if (position > -1)
            {
                athleteRecyclerView.ScrollToPosition(position);
            }
            else
            {
                athleteRecyclerView.SmoothScrollToPosition(0);
            }

            // Then a one-pixel horizontal smooth scroll follows: right when item 0 was fully
            // visible and left otherwise, including when no item was fully visible.
            if (firstVisiblePosition == 0)
            {
                athleteRecyclerView.SmoothScrollBy(1, athleteRecyclerView.ScrollY);
            }
            else
            {
                athleteRecyclerView.SmoothScrollBy(-1, athleteRecyclerView.ScrollY);
            }

        }


        /// <summary>
        /// Timer callbacks run off the main thread, so every view access is posted through this
        /// main-looper handler.
        /// </summary>
        private Handler mainLooper = new Handler(Looper.MainLooper);
        void TimerUpdate(object state)
        {
            mainLooper.Post(() =>
            {
                // Comparing visibility before and after CanUserDraft detects the tick when
                // drafting opens, so SetPlayNow and its pulse animation run once then rather than
                // on every tick.
                var oldCanDraftStatus = FindViewById<RecyclerView>(Resource.Id.athleteRecyclerView).Visibility == ViewStates.Visible;
                CanUserDraft();
                var newCanDraftStatus = FindViewById<RecyclerView>(Resource.Id.athleteRecyclerView).Visibility == ViewStates.Visible;


                if (oldCanDraftStatus == false && newCanDraftStatus == true)
                {
                    SetPlayNow();
                }

                var time = DraftShared.TimeUntilUserCanDraft();
                // The countdown text is refreshed every tick, even while the message is hidden.
                FindViewById<TextView>(Resource.Id.draftCompleteMsg).Text = String.Format("draft starts in {0}", time);
                BoltAnimater();
            });

        }

        bool showBolt = false;
        /// <summary>
        /// Alternates a 900 ms fade to 1 and to 0 on each one-second tick, so each fade finishes
        /// before the next begins and the bolt blinks with a two-second cycle; the first tick fades
        /// it out because showBolt starts false.
        /// </summary>
        void BoltAnimater()
        {
            ImageView bolt = FindViewById<ImageView>(Resource.Id.logoBolt);
            if (showBolt)
            {
                bolt.Animate().Alpha(1).SetInterpolator(new Android.Views.Animations.LinearInterpolator()).SetDuration(900);
            }
            else
            {
                bolt.Animate().Alpha(0).SetInterpolator(new Android.Views.Animations.LinearInterpolator()).SetDuration(900);
            }
            showBolt = !showBolt;
        }


        System.Threading.Timer clockTimer = null;

        /// <summary>
        /// Setting the field to null makes repeated calls harmless, as OnResume and OnStop both
        /// call this.
        /// </summary>
        private void DisposeTimer()
        {
            if (clockTimer != null)
            {
                clockTimer.Dispose();
                clockTimer = null;
            }
        }

        /// <summary>
        /// Chains six 400 ms legs through end actions, giving three pulses to 1.25 and back, for
        /// 2.4 s in total, ending at scale 1.
        /// </summary>
        void AnimatePlayNowButton()
        {

            var duration = 400;
            var scale = 1.25f;

            gameplay.Animate()
            .ScaleX(scale)
            .ScaleY(scale)
            .SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator())
            .SetDuration(duration)
            .WithEndAction(new Java.Lang.Runnable(() =>
            {
                gameplay.Animate()
                    .ScaleX(1)
                    .ScaleY(1)
                    .SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator())
                    .SetDuration(duration)
                    .WithEndAction(new Java.Lang.Runnable(() =>
                    {
                        gameplay.Animate()
                        .ScaleX(scale)
                        .ScaleY(scale)
                        .SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator())
                        .SetDuration(duration)
                        .WithEndAction(new Java.Lang.Runnable(() =>
                        {
                            gameplay.Animate()
                            .ScaleX(1)
                            .ScaleY(1)
                            .SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator())
                            .SetDuration(duration)
                            .WithEndAction(new Java.Lang.Runnable(() =>
                            {
                                gameplay.Animate()
                                .ScaleX(scale)
                                .ScaleY(scale)
                                .SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator())
                                .SetDuration(duration)
                                .WithEndAction(new Java.Lang.Runnable(() =>
                                {
                                    gameplay.Animate()
                                    .ScaleX(1)
                                    .ScaleY(1)
                                    .SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator())
                                    .SetDuration(duration);
                                }));
                            }));
                        }));
                    }));
            }));

        }

        void CanUserDraft()
        {
            if (DraftShared.CanUserDraft() == false)
            {
                // Invisible keeps the pool's layout space, while the message switches between
                // Visible and Gone.
                FindViewById<RecyclerView>(Resource.Id.athleteRecyclerView).Visibility = ViewStates.Invisible;
                FindViewById<TextView>(Resource.Id.draftCompleteMsg).Visibility = ViewStates.Visible;
            }
            else
            {
                FindViewById<RecyclerView>(Resource.Id.athleteRecyclerView).Visibility = ViewStates.Visible;
                FindViewById<TextView>(Resource.Id.draftCompleteMsg).Visibility = ViewStates.Gone;
            }
        }

        public void LoadContentView(JObject selectedAthlete = null)
        {

            // Nothing changes for a null or empty athlete, or for the athlete already shown, so
            // repeated taps do not restart the animations.
            if (selectedAthlete != null && !selectedAthlete.IsNullOrEmpty() && athleteContentId != (int)selectedAthlete.SelectToken("external_athlete_id"))
            {
                athleteContentId = (int)selectedAthlete.SelectToken("external_athlete_id");
                string token = GetToken("all_time_stats.turbo_average_fantasy_points_per_game", selectedAthlete);
                // A missing average is shown as 0.
                var athleteTaPpg = string.IsNullOrEmpty(token) ? 0 : float.Parse(token);
                AnimatePPG(athleteTaPpg);

                var stats = AthleteStatsShared.FormatAthleteStats(selectedAthlete);
                // Each quarter label falls back to an empty string through GetToken when its key
                // is missing from the formatted stats.
                FindViewById<TextView>(Resource.Id.playerStatsMainLeftTopGraphLabel).Text = GetToken("q1", stats);
                FindViewById<TextView>(Resource.Id.playerStatsMainLeftBottomGraphLabel).Text = GetToken("q2", stats);
                FindViewById<TextView>(Resource.Id.playerStatsMainRightTopGraphLabel).Text = GetToken("q3", stats);
                FindViewById<TextView>(Resource.Id.playerStatsMainRightBottomGraphLabel).Text = GetToken("q4", stats);
                AthleteStats.DrawLines(this, stats);

                TextView draftTeam = FindViewById<TextView>(Resource.Id.bottomDraftPlayerTeamName);
                string tokenTeam = ApplicationState.TurboState.gametableGameData.GetTeamName(selectedAthlete.SelectToken("external_team_id").ToString());
                draftTeam.Text = tokenTeam;

                TextView draftPlayerName = FindViewById<TextView>(Resource.Id.bottomDraftPlayerName);
                string tokenPlayerName = ApplicationState.TurboState.athletesGameData.GetAthleteFullName(selectedAthlete);
                draftPlayerName.Text = tokenPlayerName;
                // Posted so that it runs after layout, when the measured widths reflect the new
                // name; the uniform takes the wider of name and team.
                draftPlayerName.Post(() =>
                {
                    var uniform = FindViewById<ImageView>(Resource.Id.bottomDraftUniform);
                    var uLP = uniform.LayoutParameters;
                    var larger = draftPlayerName.MeasuredWidth > draftTeam.MeasuredWidth ? draftPlayerName.MeasuredWidth : draftTeam.MeasuredWidth;
                    uLP.Width = larger;
                });

                TextView statusTextLabel = FindViewById<TextView>(Resource.Id.bottomPlayerStatusText);
                ImageView statusImage = FindViewById<ImageView>(Resource.Id.athleteStatus);

                bool hasStatus = DraftShared.AthleteHasStatus(selectedAthlete);
                StringKey statusTextString = DraftShared.AthleteStatusDescription(selectedAthlete);
                String statusTextValue = DraftShared.AthleteStatusColor(selectedAthlete);
                // Color.ParseColor throws if the status color string is not a valid color.
                var color = Color.ParseColor(statusTextValue);

                statusTextLabel.Visibility = hasStatus ? ViewStates.Visible : ViewStates.Gone;
                statusTextLabel.SetTextColor(color);
                statusTextLabel.Text = AndroidLocalizer.StringForKey(statusTextString);
                UpdateStatusImageForAthlete(statusImage, selectedAthlete);

                var draftTeamLogo = FindViewById<ImageView>(Resource.Id.bottomDraftTeamLogo);
                var draftTeamLogoId = Helpers.GetTeamLogoResource(draftTeamLogo.Context, selectedAthlete.SelectToken("external_team_id").ToString(), "logo");
                var parent = FindViewById<RelativeLayout>(Resource.Id.bottomDraftTeamLogoContainer);
                Bitmap originalBitmap = BitmapFactory.DecodeResource(Resources, draftTeamLogoId);
                // Scales the logo to the container height while keeping its aspect ratio, for
                // example 200x100 into a 60 px container gives 200 * (60 / 100) = 120, so 120x60.
                var scaledWidth = originalBitmap.Width * ((float)parent.Height / (float)originalBitmap.Height);
                Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(originalBitmap, (int)scaledWidth, parent.Height, true);
                draftTeamLogo.SetImageBitmap(scaledBitmap);

                // A short bounce to 1.08 and back, 150 ms each way, marks the change of athlete.
                draftTeamLogo.Animate()
                    .ScaleX(1.08f)
                    .ScaleY(1.08f)
                    .SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator())
                    .SetDuration(150)
                    .WithEndAction(new Java.Lang.Runnable(() =>
                    {
                        draftTeamLogo.Animate()
                                    .ScaleX(1)
                                    .ScaleY(1)
                                    .SetInterpolator(new Android.Views.Animations.AccelerateDecelerateInterpolator())
                                    .SetDuration(150);
                    }));

            }

        }

        internal void UpdateStatusImageForAthlete(ImageView statusImage, JObject athlete)
        {
            bool hasStatus = DraftShared.AthleteHasStatus(athlete);
            string imageName = DraftShared.AthleteStatusImage(athlete);
            // Resolves the drawable by name at runtime; GetIdentifier returns 0 when no drawable
            // has that name.
            var iconResource = Resources.GetIdentifier(imageName, "drawable", DeviceState._turboMain.PackageName);

            statusImage.Visibility = hasStatus ? ViewStates.Visible : ViewStates.Gone;
            statusImage.SetImageResource(iconResource);
        }

        /// <summary>
        /// Reads a JSON path and returns an empty string when the path is absent.
        /// </summary>
        string GetToken(string token, JObject o)
        {
            if (o.SelectToken(token) != null)
            {
                return o.SelectToken(token).ToString();
            }
            return "";
        }

        void AnimatePPG(float newPPG)
        {
            TextViewNoPadding draftFanPointsLeft = FindViewById<TextViewNoPadding>(Resource.Id.bottomDraftPlayerPPGLeft);
            TextViewNoPadding draftFanPointsRight = FindViewById<TextViewNoPadding>(Resource.Id.bottomDraftPlayerPPGRight);
            // The animation starts from the number now shown in the left view, so that view must
            // hold text float.Parse accepts.
            string currentString = draftFanPointsLeft.Text.ToString();
            float currentPPG = float.Parse(currentString);
            Animation a = AnimationUtils.LoadAnimation(DeviceState.currentActivity, Resource.Animation.ppg);

            // Counts from the old to the new value over one second with deceleration, writing the
            // whole part to the left view and the decimal part to the right view on each frame.
            ValueAnimator anim = ValueAnimator.OfFloat(currentPPG, newPPG);
            anim.SetDuration(1000);
            anim.SetInterpolator(new DecelerateInterpolator(1));
            anim.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs e) =>
            {
                var value = (float)e.Animation.AnimatedValue;
                draftFanPointsLeft.Text = Helpers.GetWholeNumber(value);
                draftFanPointsRight.Text = Helpers.GetDecimalNumber(value, 10);
            };
            anim.Start();

        }


        void UpdateAthletes(global::Turbo.Droid.AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer, LineupRecyclerAdapter.LineupViewHolder topPlayer, int position)
        {
            // Removes the dragged pool athlete at its current adapter position.
            int bottomPlayerPos = bottomPlayer.AdapterPosition;
            athletesList.RemoveAt(bottomPlayerPos);
            athleteAdapter.NotifyItemRemoved(bottomPlayerPos);
            athleteAdapter.NotifyItemRangeChanged(bottomPlayerPos, athletesList.Count);

            int addPlayerOffset = 0;


            var topPlayerPos = topPlayer.AdapterPosition;
            var topPlayerValue = (JObject)lineupList[topPlayerPos];

            // If the lineup slot held an athlete, that athlete returns to the head of the pool,
            // shifting later rows down by one; addPlayerOffset records that shift.
            if (!topPlayerValue.IsNullOrEmpty())
            {
                athletesList.Insert(0, topPlayerValue);
                athleteAdapter.NotifyItemInserted(0);
                addPlayerOffset = 1;
            }

            // When the removed row was the last one or next to last, scroll to the row above it, or
            // to the top when it was row 0.
            // Example: 5 rows, remove position 4, 4 left, so 4 + 1 >= 4 and the list scrolls to 3.
            if (bottomPlayerPos + 1 >= athletesList.Count)
            {
                athleteRecyclerView.SmoothScrollToPosition(System.Math.Max(bottomPlayerPos - 1, 0));
                athleteAdapter.NotifyDataSetChanged();
            }
            else
            {
                // Example: 10 rows, remove row 3, then insert at 0, leaving 10; 3 + 1 < 10, so the
                // list scrolls to row 4, which holds the row that followed the removed one.
                athleteRecyclerView.SmoothScrollToPosition(bottomPlayerPos + addPlayerOffset);
                athleteAdapter.NotifyDataSetChanged();
            }


        }

        bool CompareAthlete(JObject a1, JObject a2)
        {
            // Two athletes match when their integer "id" values are equal.
            return (int)a1.SelectToken("id") == (int)a2.SelectToken("id");
        }


        void LoadAthletes(JArray _athletesList, int position)
        {

            athletesList.Clear();
            // Converts the lineup to a list for the membership check, so the pool excludes anyone
            // already drafted.
            List<JObject> lineupListClone = lineupList.ToObject<List<JObject>>();
            foreach (JObject athlete in _athletesList)
            {
                if (!DraftShared.IsPlayerInLineup(athlete, lineupListClone))
                {
                    athletesList.Add(athlete);
                }
                else
                {

                    Console.WriteLine("DO NOT ADD");
                }

            }

            athleteAdapter.NotifyDataSetChanged();

            // Scrolls after the data change is announced so that the target position exists.
            ShiftAthletes(position);


        }

        public void AddEmptyAthlete(JArray _athletesList, JObject athlete)
        {
            // The insert index comes from DraftShared.FindIndexInLineup run against the pool; the
            // pool then scrolls back to the top through ShiftAthletes.
            var index = DraftShared.FindIndexInLineup(athlete, athletesList);
            athletesList.Insert(index, athlete);
            athleteAdapter.NotifyDataSetChanged();
            ShiftAthletes();
        }

        public void RemoveEmptyAthlete(JArray _athletesList, JObject athlete)
        {
            // Mirrors AddEmptyAthlete: it finds the index the same way and removes that entry.
            var index = DraftShared.FindIndexInLineup(athlete, athletesList);
            athletesList.RemoveAt(index);
            athleteAdapter.NotifyDataSetChanged();
            ShiftAthletes();
        }

        void LoadLineup(JArray _lineupList)
        {

            lineupList.Clear();
            // Entries are copied one by one into the existing array, and each must be a JSON
            // object or the foreach cast throws.
            foreach (JObject team in _lineupList)
            {
                lineupList.Add(team);
            }

            lineupAdapter.NotifyDataSetChanged();
            // Re-evaluates the play-now button, since the lineup may have gained or lost its
            // items.
            SetPlayNow();

        }


        public void onMenu()
        {
            // Shows the settings dialog fragment under the tag "settingsDialog".
            var alert = this.FragmentManager.BeginTransaction();
            var settingsFragment = SettingsFragment.NewInstace(null);
            settingsFragment.Show(alert, "settingsDialog");
        }

        public void onGameplay()
        {
            var intent = new Intent(DeviceState.currentActivity, typeof(Gameplay));
            // ClearTop makes an existing Gameplay instance in the task come forward, with the
            // activities above it finished, instead of a new copy being stacked.
            intent.AddFlags(ActivityFlags.ClearTop);
            DeviceState.currentActivity.StartActivity(intent);

            CallAdjustOnGameplay();
        }

        /// <summary>
        /// Base is not called, so Back does not close the screen; it shows a leave confirmation and
        /// logs the press instead.
        /// </summary>
        public override void OnBackPressed()
        {
            var message = this.GetString(Resource.String.Leave_Draft_Message_reprint);
            var buttonText = this.GetString(Resource.String.Leave_Draft_Confirm);
            ModalDialog.ShowLeaveGameModal(message, buttonText, "LeaveGame");
            AmplitudeEventProperties.ButtonPressed("Settings", "Start New Game");
        }

        private void StartAudioSync()
        {
            DeviceState._turboMain.audioSyncManager.StartAxe(this);
        }

        public void PreloadAthleteTorsoImage(JObject athlete)
        {
            // Preloads the torso image keyed by team id and athlete id.
            FFImageExtensions.PreloadAthleteTorso(athlete.SelectToken("external_team_id").ToString(), athlete.SelectToken("external_athlete_id").ToString());
        }

        void PreloadAthleteHeadImages()
        {
            // The preload runs only while the shared flag is set and clears it afterwards, so
            // later draft screens skip it until something sets the flag again.
            if (DraftShared.PreloadImages())
            {
                var athletes = ImageMgmtShared.GetAthletesHeadForPreload();
                foreach (JObject athlete in athletes)
                {
                    FFImageExtensions.PreloadAthleteHead(athlete.SelectToken("external_team_id").ToString(), athlete.SelectToken("external_athlete_id").ToString());
                }

                DraftShared.SetPreloadImages(false);
            }
        }
    }
}
