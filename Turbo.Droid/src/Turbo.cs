/*
 * Drives the turbo panel of the gameplay screen. It inflates the panel into the parent's layout,
 * fills it from the shared TurboState, and refreshes the clock, period and player fields as socket
 * updates arrive. InflateToLayout must run first, because the other methods look up views in the
 * inflated panel and use the player images it stores. Scoring celebrations are serialized through
 * animationLock: AutoSetOnFire dequeues only when unlocked, ManageOnFire locks, and RecallOnFire
 * later unlocks and pulls the next message, so queued entries play one after another.
 */
using System;
using System.Threading.Tasks;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Java.Lang;
using Newtonsoft.Json.Linq;
using Turbo.Droid.Extensions;
using FFImageLoading.Views;
using Color = Android.Graphics.Color;
using FFImageLoading;

namespace Turbo.Droid
{
    public class Turbo
    {
        Gameplay parent;
        View view;
        /// <summary>
        /// Read once when the instance is created. Every later update reads game, athlete and entry
        /// data through this reference.
        /// </summary>
        TurboState t = ApplicationState.TurboState;
        private static Random random = new Random();
        /// <summary>
        /// True while a scoring celebration runs. It is cleared only by RecallOnFire, once the
        /// celebration ends, or when ManageOnFire throws.
        /// </summary>
        private bool animationLock;
        /// <summary>
        /// Screen size and density of the current activity, read at construction. The camera flash
        /// uses the width and half the height, and density converts dp offsets to pixels.
        /// </summary>
        int widthPixels = DeviceState.currentActivity.Resources.DisplayMetrics.WidthPixels;
        int heightPixels = DeviceState.currentActivity.Resources.DisplayMetrics.HeightPixels;
        float density = DeviceState.currentActivity.Resources.DisplayMetrics.Density;

        // PlayTimeIndicator
        Handler handler;
        Runnable TimedTask;
        ImageViewAsync playerImage; //default player image
        ImageViewAsync playerCelebrationImage; // player image with horns

        /// <summary>
        /// Starts with an empty placeholder View, which InflateToLayout replaces with the real
        /// panel.
        /// </summary>
        public Turbo(Gameplay _parent)
        {
            parent = _parent;
            view = new View(parent);
        }

        /// <summary>
        /// Places the panel to the right of the parent's stats layout, as wide as layoutMetrics and
        /// as tall as its container. It then keeps the regular and celebration player images for
        /// later swaps.
        /// </summary>
        public void InflateToLayout(RelativeLayout layout, DisplayMetrics layoutMetrics)
        {
            view = parent.LayoutInflater.Inflate(Resource.Layout.turbo_layout, null);
            view.Id = parent.GetTurboLayoutId();
            var turboLayoutParams = new RelativeLayout.LayoutParams(layoutMetrics.WidthPixels, ViewGroup.LayoutParams.MatchParent);
            turboLayoutParams.AddRule(LayoutRules.RightOf, parent.GetStatsLayoutId());
            view.LayoutParameters = turboLayoutParams;
            layout.AddView(view);

            playerImage = view.FindViewById<ImageViewAsync>(Resource.Id.turbo_player_image);
            playerCelebrationImage = view.FindViewById<ImageViewAsync>(Resource.Id.turbo_player_celebration_image);
        }

        /// <summary>
        /// Fills the image, texts and clock state, checks for game over at once, then starts the
        /// once-per-second status timer.
        /// </summary>
        public void PageLoader()
        {
            SetAthleteImage();
            LoadViewData();
            CheckGameOver();
            GetTimeToGame();
        }

        public View GetView()
        {
            return view;
        }

        void LoadViewData()
        {
            view.FindViewById<TextView>(Resource.Id.turbo_clock).Text = t.gametableGameData.GetGameClock();
            view.FindViewById<TextView>(Resource.Id.turbo_period_score).Text = t.entriesGameData.GetPeriodScore().ToString("N1");

            var scaleSize = view.Resources.DisplayMetrics.WidthPixels;
            var height = view.Resources.DisplayMetrics.HeightPixels;
            // Places the main lens flare 1.15 screen widths above the bottom edge. On a 1080 by
            // 1920 screen, its y is 1920 - 1242 = 678 px.
            view.FindViewById<LensFlareImageView>(Resource.Id.turbo_scoring_lens_flare_main).SetY(height - scaleSize * 1.15f);

            SetGameClock();
            SetClockState();
        }

        void SetGameClock()
        {
            var period =  t.gametableGameData.GetCurrentPeriod();
            // Periods below 1, such as 0 before tip-off, show as the first period. Anything above
            // 4 shows "OT", so period 5 and later all read as overtime.
            period = period < 1 ? 1 : period;
            if (period > 4)
            {
                view.FindViewById<TextView>(Resource.Id.turbo_period).Text = "OT";
            }
            else
            {
                view.FindViewById<TextView>(Resource.Id.turbo_period).TextFormatted = Helpers.GetGameClockAttributedText(period);
            }
                
        }


        void SetClockState()
        {
            var clockLabel = view.FindViewById<TextView>(Resource.Id.turbo_on_court_player_label);
            var playerName = view.FindViewById<TextView>(Resource.Id.gameplay_player_name);
            var clockState = view.FindViewById<TextView>(Resource.Id.turbo_clock_state);

            var clockStateText = t.gametableGameData.GetGameStatus();
           
            // An empty status means play is running: the on-court label and player name are shown
            // and the status line is hidden. Any other status replaces those two labels.
            if (clockStateText == string.Empty)
            {
                clockLabel.Text = t.athletesGameData.GetOnCourt();
                playerName.Text = t.athletesGameData.GetCurrentAthleteNameAndNumber();

                clockLabel.Visibility = ViewStates.Visible;
                playerName.Visibility = ViewStates.Visible;
                clockState.Visibility = ViewStates.Gone;
            }
            else
            {
                clockState.Text = clockStateText;

                clockLabel.Visibility = ViewStates.Gone;
                playerName.Visibility = ViewStates.Gone;
                clockState.Visibility = ViewStates.Visible;
            }
        }

        // sets player image via ffimageloader
        void SetAthleteImage()
        {
            var currentAth = t.athletesGameData.GetAthleteForPeriod(t.gametableGameData.GetCurrentPeriod());
            // Without an athlete for the current period, both ids fall back to "-1" and the loader
            // is still called.
            var teamId = currentAth != null ? currentAth.SelectToken("external_team_id").ToString() : "-1";
            var playerId = currentAth != null ? currentAth.SelectToken("external_athlete_id").ToString() : "-1";
            playerImage.LoadPlayerTorso(teamId, playerId);
        }

        #region Socket Data (everything fed from the Websocket connection will run something in here)

        /// <summary>
        /// Handles a quick-play update: shows the message's time value and labels the status line
        /// "Quick Play".
        /// </summary>
        public void AutoUpdateQuickPlayClock(JObject msg)
        {
            var clock = msg.SelectToken("time").ToString();
            view.FindViewById<TextView>(Resource.Id.turbo_clock).Text = clock;
            view.FindViewById<TextView>(Resource.Id.turbo_clock_state).Text = "Quick Play";
        }

        public void AutoUpdateGameTable()
        {
            view.FindViewById<TextView>(Resource.Id.turbo_clock).Text = t.gametableGameData.GetGameClock();
            SetGameClock();
            SetClockState();
        }

        public void AutoUpdateNewPeriod()
        {
            view.FindViewById<TextView>(Resource.Id.turbo_period_score).Text = t.entriesGameData.GetPeriodScore().ToString("N1");
            view.FindViewById<TextView>(Resource.Id.turbo_on_court_player_label).Text = t.athletesGameData.GetOnCourt();
            view.FindViewById<TextView>(Resource.Id.gameplay_player_name).Text = t.athletesGameData.GetCurrentAthleteLastName();
            SetGameClock();
            SetAthleteImage();
            // SetClockState runs last, so when the status is empty it overwrites the last name set
            // above with the name and number.
            SetClockState();
        }

        /// <summary>
        /// Entry point for new entry messages. While a celebration holds the lock, nothing is
        /// dequeued; the message stays queued until RecallOnFire calls back here.
        /// </summary>
        public void AutoSetOnFire()
        {
            if (!animationLock)
            {
                var entryMessage = ApplicationState.TurboState.entriesGameData.DequeueMessage();
                if (entryMessage != null)
                {
                    ManageOnFire(entryMessage);
                }
            }
        }

        #endregion

        #region TimetoGame
        void GetTimeToGame()
        {
            handler = new Handler();
            // Copies the game status into the status line every second. It reposts only while the
            // seconds to game start stay above zero, so its final run comes just after the
            // countdown reaches zero.
            TimedTask = new Java.Lang.Runnable(() =>
            {
                view.FindViewById<TextView>(Resource.Id.turbo_clock_state).Text = t.gametableGameData.GetGameStatus();
                if (t.gametableGameData.GetSecondsToGameStart() > 0)
                {
                    handler.PostDelayed(TimedTask, 1000);
                }
            });
            handler.PostDelayed(TimedTask, 1000);
        }
        #endregion

        /// <summary>
        /// Sends a fixed turnover message through ManageOnFire, which plays the red turnover
        /// variant.
        /// </summary>
        public void SimulateOnfire()
        {
            var jobj = JObject.Parse("{\"wall_clock\": 1506989119000000, \"type\": \"turnover\", \"total_points\": -1.0, \"team_id\": \"1610612738\", \"id\": \"151\", \"extra\": {}, \"clock\": 77.0, \"bonuses\": [], \"base_points\": -1.0, \"athlete_id\": 4 }");
            ManageOnFire(jobj);
        }


        /// <summary>
        /// Messages that are not turnovers play a sound, background and camera flashes, rolling
        /// points, the action message, the large score and the celebration image; SetPlayerImage
        /// then releases the lock. Turnovers only roll the points and show the message in red, and
        /// a 2400 ms timer releases the lock. The type comparison ignores case.
        /// </summary>
        void ManageOnFire(JObject arg)
        {
            // The lock is released through RecallOnFire once the celebration ends, or when an
            // exception is thrown.
            animationLock = true;
            try
            {
                var totalPointsString = ReturnTotalPoints(arg);

                var athleteId = (string)arg.SelectToken("athlete_id");
                var scoreType = (string)arg.SelectToken("type");
                string scoreExtra = null;
                // point_type is optional, so scoreExtra stays null when it is absent or empty.
                if (!arg.SelectToken("extra.point_type").IsNullOrEmpty())
                {
                    scoreExtra = (string)arg.SelectToken("extra.point_type");
                }

                if (scoreType.ToLower() != "turnover")
                {
                    //play sound
                    var sfxhandler = new Handler();
                    var playsfx = new Runnable(() =>
                    {
                        Sounds.PlayCelebrateSound();
                    });
                    // Posting to the handler runs the sound after this method returns rather than
                    // inline.
                    sfxhandler.Post(playsfx);

                    AnimateBgFlash();
                    double totalPoints = double.Parse(totalPointsString);
                    AnimateCameraFlash(totalPoints);
                    AnimatePoints(float.Parse(totalPointsString), Resource.Color.fd_gameplay_yellow_color);
                    AnimateAction(totalPointsString, athleteId, scoreType, scoreExtra, Resource.Color.gameplay_turbo_bg_color);
                    AnimateLargeScore(totalPointsString);
                    SetPlayerImage(athleteId);
                }
                else
                {
                    AnimatePoints(float.Parse(totalPointsString), Resource.Color.fd_red_color);
                    AnimateAction(totalPointsString, athleteId, scoreType, scoreExtra, Resource.Color.fd_red_color);
                    // The turnover path has no player-image step, so this timer does the release
                    // that SetPlayerImage performs on the scoring path.
                    new Handler().PostDelayed(new Runnable(() => RecallOnFire()), 2400);
                }
            }
            catch (System.Exception)
            {
                // A missing type or an unparseable points value lands here. The lock is released,
                // but no next message is pulled until AutoSetOnFire is called again.
                animationLock = false;
            }
        }

        void RecallOnFire()
        {
            // Releasing before calling AutoSetOnFire matters, since otherwise the lock check there
            // would skip the next queued message.
            animationLock = false;
            AutoSetOnFire();
        }

        void AnimatePoints(float totalPoints, int animationTextColor)
        {
            TextView turboPoints = view.FindViewById<TextView>(Resource.Id.turbo_period_score);
            TextView turboPointsLbl = view.FindViewById<TextView>(Resource.Id.turbo_period_score_label);

            string currentText = turboPoints.Text;
            float startValue = float.Parse(currentText);
            // Counts up from the value now displayed. On the last queued message, the end value
            // snaps to the entry data's period score, which corrects drift between the summed
            // points and the real score. For example, showing 12.5 with 2.0 points animates to
            // 14.5, or to the period score if the queue is empty.
            float endValue = startValue + totalPoints;
            if (t.entriesGameData.GetMessageQueueCount() == 0)
                endValue = float.Parse(ApplicationState.TurboState.entriesGameData.GetPeriodScore().ToString());

            var pulseAnimation = AnimationUtils.LoadAnimation(DeviceState.currentActivity, Resource.Animation.pointsUpPulseAnimation);

            ValueAnimator valueAnimator = ValueAnimator.OfFloat(startValue, endValue);
            // The 2400 ms duration matches the other celebration timers, so the count ends as the
            // celebration does.
            valueAnimator.SetDuration(2400);
            valueAnimator.SetInterpolator(new DecelerateInterpolator(1f));
            valueAnimator.Update += (sender, e) =>
            {
                var animatedValue = (float)e.Animation.AnimatedValue;
                turboPoints.Text = animatedValue.ToString("N1");
            };
            valueAnimator.Start();

            turboPoints.StartAnimation(pulseAnimation);

            var yMove = density * 37.5f * -1;

            turboPoints.SetTextColor(ContextCompat.GetColorStateList(parent, animationTextColor));
            // Task.Delay continues on a pool thread, so the color reset is sent back to the UI
            // thread with RunOnUiThread.
            Task.Delay(2400).ContinueWith(task =>
            {
                DeviceState.currentActivity.RunOnUiThread(() =>
                {
                    turboPoints.SetTextColor(ContextCompat.GetColorStateList(parent, Resource.Color.fd_gameplay_yellow_color));
                });
            });

            // The label slides up 37.5 dp in 250 ms, waits 1900 ms, then slides back in 250 ms,
            // 2400 ms in total like the rest of the celebration.
            turboPointsLbl.Animate().TranslationY(yMove).SetInterpolator(new LinearInterpolator()).SetStartDelay(0)
                .SetDuration(250)
                .WithEndAction(new Runnable(() =>
                {
                    turboPointsLbl.Animate().SetInterpolator(new LinearInterpolator()).SetStartDelay(1900).SetDuration(250)
                        .TranslationY(0);
                }));
        }

        public void AnimateClockStopped()
        {
            var clockState = view.FindViewById<TextView>(Resource.Id.turbo_clock_state);
            Animation breatheAnimation = AnimationUtils.LoadAnimation(DeviceState.currentActivity, Resource.Animation.ClockStoppedAnimation);
            clockState.StartAnimation(breatheAnimation);

        }

        /// <summary>
        /// Shows text in the message slot and pulses it to 1.2x and back twice, at 500 ms per step
        /// (2 s total). It then hides the text and restores the three labels it faded out. It does
        /// not touch animationLock.
        /// </summary>
        public void DisplayCustomText(string text, int colorId)
        {
            TextView messagingLabel = view.FindViewById<TextView>(Resource.Id.turbo_scoring_action_message_label);
            TextView onCourt = view.FindViewById<TextView>(Resource.Id.turbo_on_court_player_label);
            TextView playerName = view.FindViewById<TextView>(Resource.Id.gameplay_player_name);
            TextView clockState = view.FindViewById<TextView>(Resource.Id.turbo_clock_state);

            messagingLabel.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, colorId));
            messagingLabel.Text = text;

            messagingLabel.Visibility = ViewStates.Visible;
            onCourt.Alpha = 0;
            playerName.Alpha = 0;
            clockState.Alpha = 0;

            messagingLabel.Animate().SetDuration(500).ScaleX(1.2f).ScaleY(1.2f)
                .WithEndAction(new Runnable(() =>
                {
                    messagingLabel.Animate().SetDuration(500).ScaleX(1f).ScaleY(1f)
                        .WithEndAction(new Runnable(() =>
                        {
                            messagingLabel.Animate().SetDuration(500).ScaleX(1.2f).ScaleY(1.2f)
                                .WithEndAction(new Runnable(() =>
                                {
                                    messagingLabel.Animate().SetDuration(500).ScaleX(1f).ScaleY(1f)
                                        .WithEndAction(new Runnable(() =>
                                        {
                                            messagingLabel.Visibility = ViewStates.Gone;
                                            onCourt.Alpha = 1;
                                            playerName.Alpha = 1;
                                            clockState.Alpha = 1;
                                        }));
                                }));
                        }));
                }));
        }

        void AnimateAction(string points, string athleteId, string scoreType, string scoreExtra, int colorId)
        {
            TextView messagingLabel = view.FindViewById<TextView>(Resource.Id.turbo_scoring_action_message_label);
            TextView onCourt = view.FindViewById<TextView>(Resource.Id.turbo_on_court_player_label);
            TextView playerName = view.FindViewById<TextView>(Resource.Id.gameplay_player_name);
            TextView clockState = view.FindViewById<TextView>(Resource.Id.turbo_clock_state);

            messagingLabel.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, colorId));
            messagingLabel.Text = OnFireShared.GetScoringActionMessage(athleteId, double.Parse(points), scoreType, scoreExtra);

            messagingLabel.Visibility = ViewStates.Visible;
            onCourt.Alpha = 0;
            playerName.Alpha = 0;
            clockState.Alpha = 0;

            // Animating alpha to 1 after a 2400 ms start delay serves as a timer. Its end action
            // hides the message and brings the three labels back.
            messagingLabel.Animate().Alpha(1).SetStartDelay(2400)
                .WithEndAction(new Runnable(() =>
                {
                    messagingLabel.Visibility = ViewStates.Gone;
                    onCourt.Alpha = 1;
                    playerName.Alpha = 1;
                    clockState.Alpha = 1;
                }));
        }

        void AnimateLargeScore(string points)
        {
            // The absolute value is shown with a leading plus, so no minus sign ever appears: "12"
            // becomes "+12.0".
            var pointsDouble = System.Math.Round(System.Math.Abs(double.Parse(points)), 1);
            points = pointsDouble.ToString("N1");
            var fixedString = "+" + points;
            SpannableString spannable = new SpannableString(fixedString);
            // Sets only the first character, the plus sign, to 24 dp.
            spannable.SetSpan(new AbsoluteSizeSpan(24, true), 0, 1, SpanTypes.ExclusiveExclusive);

            TextView scoringLargePointLabel = view.FindViewById<TextView>(Resource.Id.turbo_large_point);
            scoringLargePointLabel.SetLayerType(LayerType.Software, null);
            scoringLargePointLabel.TextFormatted = spannable;
            scoringLargePointLabel.Visibility = ViewStates.Visible;

            Animation breatheAnimation = AnimationUtils.LoadAnimation(DeviceState.currentActivity, Resource.Animation.scoringLargePointsAnimation);
            breatheAnimation.AnimationEnd += (a, c) =>
            {
                scoringLargePointLabel.Visibility = ViewStates.Gone;
            };
            scoringLargePointLabel.StartAnimation(breatheAnimation);
        }

        void AnimateCameraFlash(double points)
        {
            // Asks OnFireShared for the flash placements. Each flash then gets its own ImageView,
            // which removes itself after its animation.
            var flashAnimations = OnFireShared.GetFlashAnimations(widthPixels, heightPixels * .5f, points, 2.25);
            FrameLayout lensFlareLayout = view.FindViewById<FrameLayout>(Resource.Id.lens_flare_layout);

            // The bitmaps are decoded only to read the drawable sizes and are recycled at once.
            // Each view loads its drawable again through SetBackgroundResource.
            Bitmap flare1 = BitmapFactory.DecodeResource(view.Resources, Resource.Drawable.camera_flash);
            Bitmap flare2 = BitmapFactory.DecodeResource(view.Resources, Resource.Drawable.sunburst_flash);

            int flare1width = flare1.Width;
            int flare1height = flare1.Height;

            int flare2width = flare2.Width;
            int flare2height = flare2.Height;

            flare1.Recycle();
            flare2.Recycle();

            foreach (var flash in flashAnimations)
            {
                var imageView = new ImageView(parent);
                int drawableId, flareWidth, flareHeight;
                ViewGroup.LayoutParams flareParams;

                // Any image name other than "camera_flash.png" uses the sunburst drawable.
                if (flash.ImageName == "camera_flash.png")
                {
                    flareParams = new RelativeLayout.LayoutParams(flare1width, flare1height);
                    drawableId = Resource.Drawable.camera_flash;
                    flareWidth = flare1width;
                    flareHeight = flare1height;
                }
                else
                {
                    flareParams = new RelativeLayout.LayoutParams(flare2width, flare2height);
                    drawableId = Resource.Drawable.sunburst_flash;
                    flareWidth = flare2width;
                    flareHeight = flare2height;
                }
                imageView.SetBackgroundResource(drawableId);
                imageView.LayoutParameters = flareParams;
                // Subtracting half the drawable size centers the image on the flash point.
                imageView.SetX(flash.X - flareWidth / 2);
                imageView.SetY(flash.Y - flareHeight / 2);
                imageView.Alpha = 0;
                imageView.ScaleX = flash.StartScale;
                imageView.ScaleY = flash.StartScale;

                lensFlareLayout.AddView(imageView);

                // Delay and Duration are in seconds, so 0.25 becomes 250 ms. The flash fades in
                // over 100 ms after its delay, then scales to its end scale.
                var delay = (long)(flash.Delay * 1000);
                imageView.Animate().Alpha(1).SetDuration(100).SetStartDelay(delay).WithEndAction(new Runnable(() =>
                {
                    var duration = (long)(flash.Duration * 1000);
                    imageView.Animate().Alpha(1).ScaleX(flash.EndScale).ScaleY(flash.EndScale).SetDuration(duration).SetStartDelay(0).WithEndAction(new Runnable(() =>
                    {
                        imageView.SetImageBitmap(null);
                        lensFlareLayout.RemoveView(imageView);
                    }));
                }));
            }
        }

        /// <summary>
        /// Swaps the page background to the on-fire drawable and spins the main lens flare. After
        /// 2400 ms it hides the flare and sets the background to game_bg1.
        /// </summary>
        void AnimateBgFlash()
        {

            LensFlareImageView lensFlareMain = view.FindViewById<LensFlareImageView>(Resource.Id.turbo_scoring_lens_flare_main);
            var gameplayBg = ((Activity)parent).FindViewById<RelativeLayout>(Resource.Id.gameplay_page);
            gameplayBg.SetBackgroundResource(Resource.Drawable.game_on_fire);
            lensFlareMain.Visibility = ViewStates.Visible;
            Animation breatheAnimation = AnimationUtils.LoadAnimation(DeviceState.currentActivity, Resource.Animation.lensFlareRotateAnimation);
            lensFlareMain.StartAnimation(breatheAnimation);

            Android.OS.Handler fireHandler = new Android.OS.Handler();
            Runnable fireMethod = new Runnable(() =>
            {
                lensFlareMain.Visibility = ViewStates.Gone;
                gameplayBg.SetBackgroundResource(Resource.Drawable.game_bg1);
            });
            fireHandler.PostDelayed(fireMethod, 2400);
        }

        void SetPlayerImage(string playerId = null)
        {
            
            // If no athlete matches, nothing is shown and RecallOnFire runs after the same delay.
            if (ApplicationState.TurboState.athletesGameData.GetAthleteById(playerId) is JObject athlete)
            {
                string teamId = (string)athlete.SelectToken("external_team_id");
                string playerImageId = (string)athlete.SelectToken("external_athlete_id");

                playerCelebrationImage.LoadPlayerAction(teamId, playerImageId);

                playerImage.Visibility = ViewStates.Invisible;
                playerCelebrationImage.Visibility = ViewStates.Visible;

                Animation breatheAnimation = AnimationUtils.LoadAnimation(DeviceState.currentActivity, Resource.Animation.fadeUpAndOutAnimation);
                playerCelebrationImage.StartAnimation(breatheAnimation);
                // After the 2400 ms start delay the regular image returns, and after a further 250
                // ms delay RecallOnFire releases the lock. This path therefore holds the lock
                // somewhat longer than 2400 ms.
                playerCelebrationImage.Animate().Alpha(1).SetStartDelay(2400)
                    .WithEndAction(new Runnable(() =>
                    {
                        playerImage.Visibility = ViewStates.Visible;
                        playerCelebrationImage.Visibility = ViewStates.Invisible;
                        playerImage.Animate().Alpha(1).SetStartDelay(250)
                            .WithEndAction(new Runnable(() =>{RecallOnFire();
                            }));
                    }));
            }
            else
            {
                new Handler().PostDelayed(new Runnable(() => RecallOnFire()), 2400);
            }
        }

        string ReturnTotalPoints(JObject obj)
        {
            // bonus stays 0, so the result is just total_points as a string, with -1.0 becoming
            // "-1". A missing token makes the cast throw, which ManageOnFire catches.
            float points = (float)obj.SelectToken("total_points");
            float bonus = 0;
            return (points + bonus).ToString();
        }

        #region GameOver (both QuarterOver, and EndGameStats all utilize EndGameStatsFragment)
        internal void CheckGameOver()
        {
            // Called from PageLoader; opens the stats dialog if the game data already marks the
            // game as over.
            if (t.gametableGameData.GetIsGameOver())
            {
                GameOver();
            }
        }
        public void GameOver()
        {
            System.Console.WriteLine("GAME OVER");
            var transaction = parent.FragmentManager.BeginTransaction();
            var dialogFragment = EndGameStatsFragment.NewInstance(null);
            dialogFragment.Show(transaction, "endGameStatsDialog");
        }

        public void QuarterOver()
        {
            // Shows the same dialog, under the same tag and with the same null argument, as
            // GameOver; only the console message differs.
            System.Console.WriteLine("Quarter Over");
            var transaction = parent.FragmentManager.BeginTransaction();
            var dialogFragment = EndGameStatsFragment.NewInstance(null);
            dialogFragment.Show(transaction, "endGameStatsDialog");
        }
        #endregion
    }
}
