/*
 * Drives the animated turbo button of the gameplay screen: it inflates the button layout into a
 * host layout, reacts to taps by asking the shared gameplay logic to start a turbo, and plays the
 * activation sequence of web animation, video, shake, fire ring and live multiplier text.
 * Remaining and spent turbos are drawn twice, as rings of 48 arc segments around the button and as
 * a row of up to seven small lights, both read from ApplicationState.TurboState. PubSub messages
 * drive the lifecycle after inflation: a new period ends any running turbo, a websocket
 * resubscribe restores a turbo already active on the server, and each countdown tick advances the
 * fire fill and the arrow until the time left reaches zero. InflateToLayout must run before
 * anything else, since it builds the view tree that every other method looks up.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Android.Widget;
using FFImageLoading.Views;
using Android.Media;
using Newtonsoft.Json.Linq;
using PubSubLib;

using System.Collections;
using Android.Animation;
using Android.Support.V4.Content;
using Android.Text;
using System.Collections.Generic;

namespace Turbo.Droid
{
    public class TurboButtonView : View
    {
        private Gameplay parent;
        /// <summary>
        /// Static, so every instance posts its sound and delayed release tasks to this one handler.
        /// </summary>
        public static Handler handler = new Handler();
        /// <summary>
        /// Separate handler so that removing the repeating multiplier task cannot cancel the posted
        /// sound or release tasks.
        /// </summary>
        private Handler turboMultiplierHandler = new Handler();
        private float viewWidth;


        /// <summary>
        /// One entry per white, non-persistent turbo ring; each entry is an ArrayList of its 48
        /// TurboSlots segments, emptied rather than removed when the ring is cleared.
        /// </summary>
        private ArrayList turboSlotList;
        private TurboFireRing fire;
        private Context _context;

        /// <summary>
        /// Starts as an empty placeholder and is replaced by the inflated turbo_button_layout in
        /// InflateToLayout.
        /// </summary>
        internal View view;
        /// <summary>
        /// Found on the hosting Activity, not inside the inflated layout, so it lives outside this
        /// button's view tree.
        /// </summary>
        internal WebView webView;
        private ImageView turboOuterRing;
        private ImageView turboHue;
        private ClipMovieLayout clipMovieLayout;
        private ImageView darkInnerBase;
        private ImageView shadow;
        private ImageView turboOn;
        private RelativeLayout turboOff;
        private ImageView arrow;
        private TextView turboButtonLabel;
        private RelativeLayout turboRing;

        private RelativeLayout relativeLayoutTurboSlots;
        private TextView turboMultiplier;
        private Java.Lang.IRunnable multiplierTask;

        /// <summary>
        /// Only stores references; no layout exists until InflateToLayout runs.
        /// </summary>
        public TurboButtonView(Context context, Gameplay _parent) : base(context)
        {
            _context = context;
            parent = _parent;
            view = new View(parent);
        }

        /// <summary>
        /// Builds the button and wires its input and messages; it must run once before any other
        /// method, because all of them look up children of the inflated view.
        /// </summary>
        public void InflateToLayout(RelativeLayout layout, DisplayMetrics layoutMetrics)
        {
            view = ((Activity)parent).LayoutInflater.Inflate(Resource.Layout.turbo_button_layout, null);
            // The button frame is 70% of the screen width, for example a 1080 px wide screen gives
            // 1080 - 324 = 756 px.
            viewWidth = (float)((float)layoutMetrics.WidthPixels - ((float)layoutMetrics.WidthPixels * .3f));

            RelativeLayout.LayoutParams turboParentLayoutParams =
                new RelativeLayout.LayoutParams(layoutMetrics.WidthPixels, RelativeLayout.LayoutParams.MatchParent);
            var statsLayout = parent.GetStatsLayoutId();
            // Places the whole button area to the right of the stats panel, so the parent layout
            // must already contain that panel.
            turboParentLayoutParams.AddRule(LayoutRules.RightOf, statsLayout);
           
          
            view.LayoutParameters = turboParentLayoutParams;
            layout.AddView(view);

            RelativeLayout.LayoutParams innerTurboRingLayoutParams =
                new RelativeLayout.LayoutParams((int)viewWidth, (int)viewWidth);
            innerTurboRingLayoutParams.AddRule(LayoutRules.CenterHorizontal);
            innerTurboRingLayoutParams.AddRule(LayoutRules.AlignParentBottom);
            // Converts 5 dp to pixels, for example 10 px at a density of 2.0.
            innerTurboRingLayoutParams.BottomMargin = (int)(5 * this.Resources.DisplayMetrics.Density);
            view.FindViewById<RelativeLayout>(Resource.Id.turboFrame).LayoutParameters = innerTurboRingLayoutParams;

            turboRing = view.FindViewById<RelativeLayout>(Resource.Id.turboRing);
            // The fire ring sits inside turboRing and stays invisible until StartTurboTimerTicking
            // fades it in.
            fire = new TurboFireRing(turboRing.Context, 0);
            ((ViewGroup)turboRing).AddView(fire);
            fire.Alpha = 0;

            // Created before SetElements and SetWebView so StartAnimations can attach it to the
            // web view later.
            this.webViewClient = new WVClient(this);
            this.SetElements();
            this.SetWebView();

            var turboButton = view.FindViewById<ImageView>(Resource.Id.turboButton);
            turboButton.Click += (sender, e) =>
            {
                // A tap only counts while the button is fully opaque; taps during a dimmed or
                // fading state are ignored.
                if (view.FindViewById<ImageView>(Resource.Id.turboButton).Alpha >= 1f)
                {
                    OnTurbo();
                }
            };

            // At a new period any running turbo is ended, and the dimming and small lights are
            // refreshed for the new counts.
            PubSub.SubscribeOnMainThread(this, "gametableNewPeriodUpdate",
                delegate (JObject arg)
                {
                    this.StopTurboCountdown();
                    this.UpdateTurboState();
                    this.UpdateSmallTurboCount();
                });

            // After the game channels are (re)subscribed, a turbo that is still active on the
            // server is restored on screen.
            PubSub.SubscribeOnMainThread(this, "SubscribeGameWebsocketChannels",
                delegate (JObject arg)
                {
                    this.CheckIfTurboIsActive();
                });
            
            // Each countdown tick advances the fire fill and arrow, and ends the turbo when time
            // runs out.
            PubSub.SubscribeOnMainThread(this, "countdownClockForTurbo",
                delegate (JObject arg)
                {
                    this.HandleClockTick();
                });
        }

        /// <summary>
        /// Caches the child views that the animation methods use; later FindViewById calls
        /// elsewhere look up the same ids again.
        /// </summary>
        private void SetElements()
        {
            this.turboOuterRing = view.FindViewById<ImageView>(Resource.Id.turboOuterRing);
            this.turboHue = view.FindViewById<ImageView>(Resource.Id.turboHue);
            this.clipMovieLayout = view.FindViewById<ClipMovieLayout>(Resource.Id.clipMovieLayout);
            this.darkInnerBase = view.FindViewById<ImageView>(Resource.Id.darkInnerBase);
            this.shadow = view.FindViewById<ImageView>(Resource.Id.shadow);
            this.turboOff = view.FindViewById<RelativeLayout>(Resource.Id.turboOff);
            this.turboOn = view.FindViewById<ImageView>(Resource.Id.turboOn);
            this.arrow = view.FindViewById<ImageView>(Resource.Id.arrow);
            this.turboButtonLabel = view.FindViewById<TextView>(Resource.Id.turboButtonLabel);
            this.turboMultiplier = view.FindViewById<TextView>(Resource.Id.turboMultiplier);

            this.relativeLayoutTurboSlots = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutTurboSlots);
        }

        private void SetWebView()
        {
            // JavaScript is enabled so the local animation page can run, and the transparent
            // background lets the button show through behind it.
            this.webView = ((Activity)parent).FindViewById<WebView>(Resource.Id.webView);
            this.webView.Settings.JavaScriptEnabled = true;
            this.webView.SetBackgroundColor(Color.Transparent);
        }

        /// <summary>
        /// Created in InflateToLayout and attached to the web view on each activation.
        /// </summary>
        WVClient webViewClient;

        /// <summary>
        /// Plays the whole activation sequence: web animation, activation sound, video clip, then a
        /// two-step outer ring pulse that triggers the shake, the multiplier and the hue glow.
        /// </summary>
        private void StartAnimations()
        {
            this.webView.LoadUrl("file:///android_asset/content/dust_bowl/index.html");
            this.webView.Alpha = 1;
            // OnPageFinished is called directly, before the client is set, rather than waiting for
            // the load to finish.
            this.webViewClient.OnPageFinished(this.webView, "file:///android_asset/content/dust_bowl/index.html");
            this.webView.SetWebViewClient(this.webViewClient);

            // The video view is found on the Activity and kept in the movie field, which
            // StopTurboCountdown later checks for null.
            this.movie = ((Activity)parent).FindViewById<VideoView>(Resource.Id.movie);

            Android.Net.Uri uri = Android.Net.Uri.Parse("android.resource://" + this._context.PackageName + "/" + Resource.Raw.small_activate);
            this.movie.SetVideoURI(uri);
            this.movie.SetOnPreparedListener(null);
            // The handler unsubscribes itself on its first call, so each activation plays the
            // activation clip once.
            this.movie.Completion += OnMovieCompletion;

            Java.Lang.IRunnable soundTask = new Java.Lang.Runnable(() =>
            {
                Sounds.PlayActivateSound();
            });

            handler.Post(soundTask);

            // The shadow is hidden while the turbo is active; StopTurboCountdown fades it back to
            // 1.
            this.shadow.Alpha = 0;
            this.turboRing.Alpha = 1;

            // Step one, 200 ms: the outer ring grows to 95% and becomes opaque; its end action
            // shakes the screen and swaps the button face for the video layout.
            this.turboOuterRing.Animate()
                          .ScaleX(.95f)
                          .ScaleY(.95f)
                          .Alpha(1)
                          .SetStartDelay(0)
                          .SetDuration(200)
                          .SetInterpolator(new DecelerateInterpolator())
                          .WithEndAction(new Java.Lang.Runnable(() =>
                          {
                              this.ShakeTurbo();
                              this.turboOn.Alpha = 0;
                              this.turboOuterRing.Alpha = 0;
                              this.clipMovieLayout.Alpha = 1;
                              this.darkInnerBase.Alpha = 0;
                              this.movie.Start();

                              // Step two, another 200 ms: the hidden outer ring shrinks to 50%,
                              // then the button face returns with the inner base at 65% and the
                              // multiplier starts counting.
                              this.turboOuterRing.Animate()
                                          .ScaleX(.5f)
                                          .ScaleY(.5f)
                                          .SetStartDelay(0)
                                          .SetDuration(200)
                                          .SetInterpolator(new DecelerateInterpolator())
                                          .WithEndAction(new Java.Lang.Runnable(() =>
                                          {
                                              this.turboOuterRing.Alpha = 1;
                                              this.turboOn.Alpha = 1;

                                              this.darkInnerBase.Alpha = 1;
                                              this.darkInnerBase.ScaleX = .65f;
                                              this.darkInnerBase.ScaleY = .65f;

                                              this.StartTurboMultiplier();

                                              // The hue glow waits 200 ms after step two, then
                                              // fades to 0.7 over 200 ms; StopTurboCountdown fades
                                              // it back to 0.
                                              this.turboHue.Animate()
                                                        .Alpha(.7f)
                                                        .SetStartDelay(200)
                                                        .SetDuration(200)
                                                        .SetInterpolator(new DecelerateInterpolator());
                                          }));
                          }));
        }

        /// <summary>
        /// Runs when the activation clip ends and swaps in the blank clip with a VideoLoop prepared
        /// listener.
        /// </summary>
        private void OnMovieCompletion(object sender, EventArgs e)
        {
            // Removed first so that the completion of the blank clip does not run this handler
            // again.
            this.movie.Completion -= this.OnMovieCompletion;

            Android.Net.Uri uri = Android.Net.Uri.Parse("android.resource://" + this._context.PackageName + "/" + Resource.Raw.blank);
            this.movie.SetVideoURI(uri);
            this.movie.SetOnPreparedListener(new VideoLoop());
            this.movie.Start();
         
        }

        /// <summary>
        /// Tears down an active turbo: fades the web view, video, glow, fire and arrow over about
        /// 1.5 s, stops the multiplier, clears the white rings at once, and after a 2 s wait runs
        /// the ring animation that releases the button.
        /// </summary>
        public void StopTurboCountdown()
        {
            // Cleared first so that HandleClockTick treats later out-of-range times as no running
            // turbo.
            this.isActiveTurbo = false;
            this.webView.Animate()
                          .Alpha(0)
                          .SetStartDelay(0)
                          .SetDuration(1500)
                          .SetInterpolator(new DecelerateInterpolator());

            this.clipMovieLayout.Animate()
                          .Alpha(0)
                          .SetStartDelay(0)
                          .SetDuration(1500)
                          .SetInterpolator(new DecelerateInterpolator());

            this.turboHue.Animate()
                          .Alpha(0)
                          .SetStartDelay(0)
                          .SetDuration(200)
                          .SetInterpolator(new DecelerateInterpolator());                      

            this.shadow.Animate()
                          .Alpha(1)
                          .SetStartDelay(0)
                          .SetDuration(1500)
                          .SetInterpolator(new DecelerateInterpolator());

            // Stops the repeating 100 ms text update and hides the multiplier label.
            this.StopTurboMultiplier();

            this.darkInnerBase.Animate()
                          .ScaleX(.7f)
                          .ScaleY(.7f)
                          .SetStartDelay(0)
                          .SetDuration(200)
                          .SetInterpolator(new DecelerateInterpolator());
            
            // This second fade of the web view carries the end action that blanks the page once it
            // is invisible.
            this.webView.Animate()
                          .Alpha(0)
                          .SetStartDelay(0)
                          .SetDuration(1500)
                          .SetInterpolator(new DecelerateInterpolator())
                          .WithEndAction(new Java.Lang.Runnable(() =>
                          {
                              this.webView.LoadUrl("about:blank");
                          }));

             // The outer ring is shown again at once, then after 2000 ms shrinks to 88% and fades
             // to 0.35 over 450 ms; only then is the button released and restyled.
             this.turboOuterRing.Alpha = 1;
             this.turboOuterRing.Animate()
                          .ScaleX(.88f)
                          .ScaleY(.88f)
                          .Alpha(.35f)
                          .SetStartDelay(2000)
                          .SetDuration(450)
                          .SetInterpolator(new DecelerateInterpolator())
                          .WithEndAction(new Java.Lang.Runnable(() =>
                          	{
                             this.webView.LoadUrl("about:blank");
                             // movie is only assigned in StartAnimations, so it is null if no
                             // turbo has been shown by this instance.
                             if (this.movie != null)
                             {
                                 this.movie.Pause();
                                 this.movie.SeekTo(0);
                             }
                             this.DeanimatePress();
                             // Re-applies the dimmed or normal styling based on the turbos
                             // remaining after this turbo.
                             this.UpdateTurboState();

                          }));

            this.fire.Animate()
                .Alpha(0)
                .SetStartDelay(0)
                .SetDuration(1500)
                .SetInterpolator(new DecelerateInterpolator())
                .WithEndAction(new Java.Lang.Runnable(() =>
                                    {
                
                                    }));

            this.arrow.Animate()
                .Alpha(0)
                .SetStartDelay(0)
                .SetDuration(1500)
                .SetInterpolator(new DecelerateInterpolator())
                .WithEndAction(new Java.Lang.Runnable(() =>
                                   {
                
                                   }));

            // Removes the white rings immediately, while the fades above are still running.
            RemoveTurbos();
        }

        /// <summary>
        /// Redraws the orange rings, one per starting turbo, and refreshes the small lights; it
        /// clears the slot container first, so any white rings drawn before it are removed too.
        /// </summary>
        public void AddPersistentTurbos()
        {
            var turbos = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutTurboSlots);
            turbos.RemoveAllViews();

            int turboCount = ApplicationState.TurboState.gametableGameData.GetStartingTurbos();
            int remainingCount = ApplicationState.TurboState.entriesGameData.GetRemainingTurbos();

            for (int i = 0; i < turboCount; i++)
            {
                // persist is true, so these rings are not added to turboSlotList and are never
                // removed segment by segment.
                AddOneTurbo(i, turboCount, new Color(ContextCompat.GetColor(DeviceState.currentActivity, Resource.Color.myentries_bright_orange)), true);
            }

            this.UpdateSmallTurboCount();
        }

        /// <summary>
        /// Rebuilds all rings: orange ones for every starting turbo, white ones for every remaining
        /// turbo on top, and optionally one extra white ring that drains away over 2.5 s.
        /// </summary>
        public void AddDynamicTurbos(bool addExtraAnimatingTurbo)
        {
            RelativeLayout turbos = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutTurboSlots);

            if (this.turboSlotList != null)
            {
                this.turboSlotList.Clear();
            }

            // A fresh list is needed before AddOneTurbo runs with persist false, since that call
            // appends each new ring to it.
            this.turboSlotList = new ArrayList();

            turbos.RemoveAllViews();

            int turboCount = ApplicationState.TurboState.gametableGameData.GetStartingTurbos();
            int remainingCount = ApplicationState.TurboState.entriesGameData.GetRemainingTurbos();

            // Clears the container again and draws the orange rings, so the white rings added next
            // sit above them.
            this.AddPersistentTurbos();

            for (int i = 0; i < remainingCount; i++)
            {
                AddOneTurbo(i, turboCount, Color.White, false);
            }

            // For example with 3 starting and 2 remaining turbos, white rings are drawn at indices
            // 0 and 1, the extra one at index 2, and that last ring is then removed piece by
            // piece.
            if (addExtraAnimatingTurbo)
            {
                AddOneTurbo(remainingCount, turboCount, Color.White, false);
                var slotToRemove = this.FindSlotToRemove();
                // The extra ring is the last entry of turboSlotList, so its removal is animated
                // while the others stay.
                this.RemoveOneTurboTimed(this.turboSlotList.Count - 1);
            }

            this.UpdateSmallTurboCount();
        }

        /// <summary>
        /// Removes every white ring at once; it returns early when no white rings have been built
        /// yet.
        /// </summary>
        private void RemoveTurbos()
        {
            if (this.turboSlotList == null)
            {
                return;
            }

            for (int i = 0; i < this.turboSlotList.Count; i++)
            {
                // Each entry is emptied but stays in the list, so indices of later entries do not
                // shift.
                RemoveOneTurboNotTimed(i);
            }

            this.UpdateSmallTurboCount();
        }

        /// <summary>
        /// Draws one turbo ring as 48 TurboSlots segments, each given its segment number, its ring
        /// index, the total ring count and the color.
        /// </summary>
        private void AddOneTurbo(int turboIndex, int totalTurbos, Color color, bool persist)
        {
            RelativeLayout turbos = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutTurboSlots);

            ArrayList turboArcArray = new ArrayList();

            for (int i = 0; i < 48; i++)
            {
                var newTurbo = new TurboSlots(turbos.Context, i, turboIndex, totalTurbos, color);
                turbos.AddView(newTurbo);
                turboArcArray.Add(newTurbo);
            }

            // Only white rings are recorded, since only those are removed later.
            if (persist == false)
            {
                turboSlotList.Add(turboArcArray);
            }
        }

        /// <summary>
        /// Shows one small light per starting turbo, up to the seven lights in the layout, lit for
        /// turbos still remaining and off for spent ones.
        /// </summary>
        private void UpdateSmallTurboCount()
        {
            List<ImageView> turboLights = new List<ImageView>();

            turboLights.Add(view.FindViewById<ImageView>(Resource.Id.light0));
            turboLights.Add(view.FindViewById<ImageView>(Resource.Id.light1));
            turboLights.Add(view.FindViewById<ImageView>(Resource.Id.light2));
            turboLights.Add(view.FindViewById<ImageView>(Resource.Id.light3));
            turboLights.Add(view.FindViewById<ImageView>(Resource.Id.light4));
            turboLights.Add(view.FindViewById<ImageView>(Resource.Id.light5)); ;
            turboLights.Add(view.FindViewById<ImageView>(Resource.Id.light6));

            int turboCount = ApplicationState.TurboState.gametableGameData.GetStartingTurbos();
            int remainingCount = ApplicationState.TurboState.entriesGameData.GetRemainingTurbos();

            // For example with 3 starting and 1 remaining, light0 is lit and light1 and light2 are
            // switched off; lights beyond the starting count are not touched here.
            for (int i = 0; i < turboCount; i++)
            {
                // Stops at the seventh light, because more starting turbos than lights cannot be
                // shown.
                if (i >= turboLights.Count)
                {
                    return;
                }

                var light = turboLights[i];
                light.Visibility = ViewStates.Visible;


                if (i >= remainingCount)
                {
                    light.SetImageResource(Resource.Drawable.turbo_small_light_off);
                }
                else
                {
                    light.SetImageResource(Resource.Drawable.turbo_small_light);
                }
            }
        }

        /// <summary>
        /// True only after a countdown tick has reported a time from 1 to 48; HandleClockTick uses
        /// it to decide whether an out-of-range time should end the turbo.
        /// </summary>
        private bool isActiveTurbo = false;

        /// <summary>
        /// Returns the constant 1.
        /// </summary>
        private int GetSmallTurboHeightOffset()
        {
            return 1;
        }

        /// <summary>
        /// Scans from the newest ring back and returns the index of the last ring that still has
        /// segments, or -1 if all are empty.
        /// </summary>
        private int FindSlotToRemove()
        {
            for (int i = this.turboSlotList.Count - 1; i >= 0; i--)
            {
                var slot = (ArrayList)this.turboSlotList[i];
                if (slot.Count > 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Removes one white ring piece by piece over 2.5 s; it returns early on a negative index
        /// or an already empty ring.
        /// </summary>
        private void RemoveOneTurboTimed(int turboIndex)
        {
            if (turboIndex < 0)
            {
                return;
            }

            if (this.turboSlotList.Count <= turboIndex - 1)
            {
                return;
            }

            var slot = (ArrayList)this.turboSlotList[turboIndex];

            if (slot.Count <= 0)
            {
                return;
            }

            var turbosView = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutTurboSlots);

            // The animator is used as a frame timer for 2500 ms with deceleration; its animated
            // value is read but not used to pick segments.
            ValueAnimator updateTimeValueAnimator = ValueAnimator.OfInt(0, slot.Count);
            updateTimeValueAnimator.SetDuration(2500);
            updateTimeValueAnimator.SetInterpolator(new DecelerateInterpolator());

            // Removal starts at the last segment, number 47 for a full ring, and walks down.
            int topNum = slot.Count - 1;

            // Each update callback removes one segment, so the pace follows the callback rate, not
            // the animated value.
            updateTimeValueAnimator.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs e) =>
            {
                int turboTimer = (int)e.Animation.AnimatedValue;

                if (topNum >= 0 && slot.Count > topNum)
                {
                    var turboSlot = (View)slot[topNum];
                    if (turboSlot is TurboSlots)
                    {
                        turbosView.RemoveView(turboSlot);
                    }

                    topNum--;
                }
            };

            // Whatever segments are still attached when the animator ends are removed here, and
            // the ring is emptied so later calls skip it.
            updateTimeValueAnimator.AnimationEnd += (object sender, EventArgs e) =>
            {
                var lastTopNum = slot.Count - 1;
                for (var i = 0; i < slot.Count; i++)
                {
                    var turboSlot = (View)slot[i];
                    if (turboSlot is TurboSlots)
                    {
                        turbosView.RemoveView(turboSlot);
                    }

                }
                slot.Clear();
            };

            updateTimeValueAnimator.Start();
        }

        /// <summary>
        /// Removes all 48 segments of one white ring in a single pass and empties its entry;
        /// out-of-range or empty rings are skipped.
        /// </summary>
        private void RemoveOneTurboNotTimed(int turboIndex)
        {
            if (turboIndex < 0)
            {
                return;
            }

            if (this.turboSlotList.Count <= turboIndex)
            {
                return;
            }

            var slot = (ArrayList)this.turboSlotList[turboIndex];

            if (slot.Count <= 0)
            {
                return;
            }

            var turbosView = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutTurboSlots);

            var topNum = slot.Count - 1;
            for (var i = 0; i < slot.Count; i++)
            {
                var turboSlot = (View)slot[i];
                if (turboSlot is TurboSlots)
                {
                    turbosView.RemoveView(turboSlot);
                }

            }

            slot.Clear();
        }

        /// <summary>
        /// Draws only the orange rings and the small lights, with no white rings and no turbo
        /// state.
        /// </summary>
        public void PageLoader()
        {
            this.AddPersistentTurbos();
        }

        /// <summary>
        /// Handles a tap: when no turbo is active it either rejects the tap with sound and a brief
        /// press, or asks the server to start a turbo and activates it on success; taps during an
        /// active turbo do nothing.
        /// </summary>
        private async void OnTurbo()
        {
            if (!GameplayShared.IsTurboActive())
            {
                // With no turbos left the press is flashed, released 105 ms later, and a message
                // is shown in the turbo text area.
                if (GameplayShared.OutOfTurbos())
                {
                    this.PlayNoTurboSound();
                    this.AnimatePress();
                    this.DelayedDeanimatePress();
                    this.parent.GetTurboCls().DisplayCustomText(AndroidLocalizer.StringForKey(StringKey.no_remaining_turbos), Resource.Color.turbo_pusher_no_turbo);
                } 
                else if (!GameplayShared.HaveValidAudioSync(DeviceState._turboMain.audioSyncManager.audioSyncShared))
                {
                    this.PlayNoTurboSound();
                    this.AnimatePress();
                    this.DelayedDeanimatePress();
                } 
                else if (GameplayShared.IsGameClockStopped())
                {
                    this.PlayNoTurboSound();
                    this.AnimatePress();
                    this.Vibrate(100);
                    this.parent.GetTurboCls().AnimateClockStopped();
                    this.DelayedDeanimatePress();
                }
                else
                {
                    AnimatePress();

                    // A local handler is used here for the 750 ms vibration, separate from the
                    // shared static one.
                    Handler handler = new Handler();
                    Java.Lang.IRunnable vibrationTask = new Java.Lang.Runnable(() =>
                    {
                        this.Vibrate(750);
                    });
                    handler.Post(vibrationTask);
                    
                    // The button stays pressed while this request runs; a null response means the
                    // turbo was not started, so the press is released.
                    JObject response = await GameplayShared.OnTurbo();
                    if (response != null)
                    {
                        this.ActivateTurbo();
                    }
                    else
                    {
                        this.DelayedDeanimatePress();
                    }
                }
            }
        }

        /// <summary>
        /// Posts the rejection sound to the shared handler rather than playing it inline.
        /// </summary>
        private void PlayNoTurboSound()
        {
            Java.Lang.IRunnable soundTask = new Java.Lang.Runnable(() =>
            {
                Sounds.PlayNoTurbosSound();
            });

            handler.Post(soundTask);
        }

        /// <summary>
        /// The release runs 105 ms after the press, just after the 75 to 100 ms press fades have
        /// finished.
        /// </summary>
        private void DelayedDeanimatePress()
        {
            Java.Lang.IRunnable deanimateTask = new Java.Lang.Runnable(() =>
            {
                DeanimatePress();
            });

            handler.PostDelayed(deanimateTask, 105);
        }

        /// <summary>
        /// Vibrates only on devices that report a vibrator; any exception is swallowed so a failed
        /// vibration never interrupts the tap handling.
        /// </summary>
        private void Vibrate(long duration)
        {
            try
            {
                Vibrator vibrator = (Vibrator)this.Context.GetSystemService(Context.VibratorService);
                if (vibrator.HasVibrator)
                {
                    vibrator.Vibrate(duration);
                }
            }
            catch (Exception e) { }
        }


        /// <summary>
        /// Shows the pressed face: label and small light row fade out in 75 ms while turboOn
        /// replaces turboOff over 100 ms.
        /// </summary>
        internal void AnimatePress()
        {
            TextView turboLabel = view.FindViewById<TextView>(Resource.Id.turboButtonLabel);
            LinearLayout turboSmallButton = view.FindViewById<LinearLayout>(Resource.Id.turboSmallRow);

            turboLabel.Animate()
                          .Alpha(0)
                          .SetStartDelay(0)
                          .SetDuration(75)
                          .SetInterpolator(new AccelerateInterpolator());

            turboSmallButton.Animate()
                          .Alpha(0)
                          .SetStartDelay(0)
                          .SetDuration(75)
                          .SetInterpolator(new AccelerateInterpolator());

            this.turboOn.Animate()
                          .Alpha(1)
                          .SetStartDelay(0)
                          .SetDuration(100)
                          .SetInterpolator(new DecelerateInterpolator());

            this.turboOff.Animate()
                          .Alpha(0)
                          .SetStartDelay(0)
                          .SetDuration(100)
                          .SetInterpolator(new AccelerateInterpolator());

        }

        /// <summary>
        /// Returns the button to its idle face; label and small light row come back after 350 ms
        /// over one second.
        /// </summary>
        internal void DeanimatePress()
        {
            TextView turboLabel = view.FindViewById<TextView>(Resource.Id.turboButtonLabel);
            LinearLayout turboSmallButton = view.FindViewById<LinearLayout>(Resource.Id.turboSmallRow);

            float labelToAnimate = 1;
            float rowToAnimate = 1;

            // With no turbos left they return dimmed, label at 0.25 and light row at 0.45,
            // matching the dimmed label and slot layout set in UpdateTurboState.
            if (ApplicationState.TurboState.entriesGameData.GetRemainingTurbos() <= 0)
            {
                labelToAnimate = .25f;
                rowToAnimate = .45f;
            }

            turboLabel.Animate()
                          .Alpha(labelToAnimate)
                          .SetStartDelay(350)
                          .SetDuration(1000)
                          .SetInterpolator(new DecelerateInterpolator());

            turboSmallButton.Animate()
                          .Alpha(rowToAnimate)
                          .SetStartDelay(350)
                          .SetDuration(1000)
                          .SetInterpolator(new DecelerateInterpolator());

            this.turboOff.Animate()
                          .Alpha(1)
                          .SetStartDelay(0)
                          .SetDuration(150)
                          .SetInterpolator(new DecelerateInterpolator());

            this.turboOn.Animate()
                          .Alpha(0)
                          .SetStartDelay(25)
                          .SetDuration(150)
                          .SetInterpolator(new AccelerateInterpolator());

            // The countdown arrow is hidden as well, since it only shows during an active turbo.
            this.arrow.Animate()
                .Alpha(0)
                .SetStartDelay(0)
                .SetDuration(150)
                .SetInterpolator(new DecelerateInterpolator());
        }

        /// <summary>
        /// Turns the arrow to match the turbo time left out of 48: rotation = 360 - 360 × (time /
        /// 48).
        /// </summary>
        private void RotateArrow()
        {
            float alpha = 1;
            ImageView arrow = view.FindViewById<ImageView>(Resource.Id.arrow);

            int activeTurboTime = ApplicationState.TurboState.entriesGameData.GetActiveTurboTimeLeft();
            // For example 24 left gives progress 0.5, total 50 and rotation 180; 30 left gives
            // 0.625 and rotation 135; 48 left gives 0.
            float progress = (float)activeTurboTime / (float)48;
            float totalProgress = progress * 100;
            float rotation = 360 - (360 * (totalProgress / 100));

            arrow.Animate()
                .Rotation(rotation)
                .SetDuration(900);

            // At zero time left the arrow is faded out within 50 ms; otherwise it is made fully
            // visible.
            if (activeTurboTime == 0)
            {
                alpha = 0;
            }

            arrow.Animate()
                .Alpha(alpha)
                .SetStartDelay(0)
                .SetDuration(50)
                .SetInterpolator(new LinearInterpolator());
        }

        /// <summary>
        /// Runs after the server accepts a turbo: starts the visuals and fire, records the
        /// analytics event, then rebuilds the lights and rings with the extra draining ring for the
        /// turbo just spent.
        /// </summary>
        private void ActivateTurbo()
        {
            this.StartAnimations();

            this.StartTurboTimerTicking();

            this.CallAdjustActivateTurbo();

            this.UpdateSmallTurboCount();
            // The extra animated ring shows the spent turbo being consumed, since the remaining
            // count has already dropped.
            this.AddDynamicTurbos(true);
        }

        /// <summary>
        /// Restores the on-screen turbo after a resubscribe when the server reports a valid active
        /// turbo, without the extra draining ring or the analytics event; otherwise it only
        /// refreshes the dimming.
        /// </summary>
        internal void CheckIfTurboIsActive()
        {
            if (ApplicationState.TurboState.entriesGameData.GetActiveTurboValid())
            {
                this.AnimatePress();
                this.StartAnimations();

                this.StartTurboTimerTicking();
                this.AddDynamicTurbos(false);
            }
            else
            {
                this.UpdateTurboState();
            }
        }

        /// <summary>
        /// Dims the button when no turbos remain: this view to 0.85, the slot rings to 0.45 and a
        /// gray label at 0.25; otherwise all return to full opacity with the normal label colors.
        /// </summary>
        internal void UpdateTurboState()
        {
            RelativeLayout slotsLayout = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutTurboSlots);

            int remainingCount = ApplicationState.TurboState.entriesGameData.GetRemainingTurbos();
            if (remainingCount <= 0)
            {
                this.Alpha = .85f;
                slotsLayout.Alpha = .45f;
                turboButtonLabel.Alpha = .25f;
                this.turboButtonLabel.SetTextColor(Android.Graphics.Color.Gray);
            }
            else
            {
                this.Alpha = 1;

                slotsLayout.Alpha = 1;
                turboButtonLabel.Alpha = 1;
                turboButtonLabel.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.turbo_pusher_text_selector));
            }
        }

        /// <summary>
        /// Shows the fire ring at full opacity at once, since its duration is zero, then makes the
        /// first arrow and fill update.
        /// </summary>
        private void StartTurboTimerTicking()
        {
            this.fire.Visibility = ViewStates.Visible;
            this.fire.Animate()
                .Alpha(1)
                .SetStartDelay(0)
                .SetDuration(0)
                .SetInterpolator(new DecelerateInterpolator());

            this.SubscribeToEvents();
        }

        public View GetView()
        {
            return this.view;
        }

        /// <summary>
        /// Makes one arrow and fill update; later updates come from HandleClockTick on each
        /// countdown message.
        /// </summary>
        private void SubscribeToEvents()
        {
            this.RotateArrow();

            this.fire.UpdateFill();
        }

        /// <summary>
        /// Advances the countdown each tick and ends the turbo when its time runs out.
        /// </summary>
        private void HandleClockTick()
        {
            int turboTimeLeft = ApplicationState.TurboState.entriesGameData.GetActiveTurboTimeLeft();

            // A time outside 0 to 48 means no running countdown; it ends the turbo only if a valid
            // tick was seen earlier, otherwise the tick is ignored.
            if (turboTimeLeft > 48 || turboTimeLeft < 0)
            {
                if (this.isActiveTurbo)
                {
                    this.InvalidateClock();
                }
                return;
            }

            // Zero ends the turbo; the fill and arrow are still updated below, which hides the
            // arrow.
            if (turboTimeLeft == 0)
            {
                this.InvalidateClock();
            } 
            else
            {
                this.isActiveTurbo = true;
            }

            this.fire.UpdateFill();
            this.RotateArrow();
        }

        /// <summary>
        /// Starts a task that rewrites the multiplier label every 100 ms, formatted to two
        /// decimals, for example 1.5 shows as "1.50x".
        /// </summary>
        private void StartTurboMultiplier()
        {
            var multiplier = new TurboMultiplierShared();
            // Any earlier task is cancelled before the field is replaced, so at most one copy
            // repeats.
            turboMultiplierHandler.RemoveCallbacks(multiplierTask);
            
            this.multiplierTask = new Java.Lang.Runnable(() =>
            {
                double turboMultiplier = multiplier.GetTurboMultiplier();
                this.turboMultiplier.Text = $"{turboMultiplier.ToString("N2")}x";

                // The task reposts itself, so it runs until StopTurboMultiplier or UnsubscribeAll
                // removes it.
                turboMultiplierHandler.PostDelayed(multiplierTask, 100);
            });
            
            turboMultiplierHandler.PostDelayed(multiplierTask, 100);

            this.turboMultiplier.Visibility = ViewStates.Visible;
        }

        private void StopTurboMultiplier()
        {
            turboMultiplierHandler.RemoveCallbacks(multiplierTask);
            this.turboMultiplier.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Ending the turbo is the only action taken when the clock becomes invalid.
        /// </summary>
        private void InvalidateClock()
        {
            this.StopTurboCountdown();
        }

        /// <summary>
        /// Stops the repeating multiplier task and drops every PubSub subscription registered with
        /// this instance.
        /// </summary>
        public void UnsubscribeAll()
        {
            turboMultiplierHandler.RemoveCallbacks(multiplierTask);
            PubSub.Unsubscribe(this);
        }

        /// <summary>
        /// Reports a turbo activation to the Adjust analytics SDK using the event token from
        /// AdjustConstants.
        /// </summary>
        private void CallAdjustActivateTurbo()
        {
            var turboEvent = new Com.Adjust.Sdk.AdjustEvent(AdjustConstants.ActivateTurbo());
            Com.Adjust.Sdk.Adjust.TrackEvent(turboEvent);
        }

        /**
         * ----- MOVIE ----
         * */
        private VideoView movie;

        /// <summary>
        /// Shakes the screen container and the turbo shake image sideways in four 75 ms steps, 300
        /// ms in total.
        /// </summary>
        private void ShakeTurbo()
        {
            var background = ((Activity)parent).FindViewById<LinearLayout>(Resource.Id.container);
            var player = ((Activity)parent).FindViewById<ImageViewAsync>(Resource.Id.turboShakeView);

            // Container steps are +15, -30, +30, -15 pixels, which sum to zero so it ends where it
            // started.
            background.Animate()
                           .SetStartDelay(0)
                           .SetDuration(75)
                           .XBy(15)
                           .SetInterpolator(new DecelerateInterpolator())
                           .WithEndAction(new Java.Lang.Runnable(() =>
                           {
                               background.Animate()
                              .SetStartDelay(0)
                              .SetDuration(75)
                              .XBy(-30)
                              .SetInterpolator(new DecelerateInterpolator())
                              .WithEndAction(new Java.Lang.Runnable(() =>
                              {
                                  background.Animate()
                                .SetStartDelay(0)
                                .SetDuration(75)
                                .XBy(30)
                                .SetInterpolator(new DecelerateInterpolator())
                                .WithEndAction(new Java.Lang.Runnable(() =>
                                {
                                    background.Animate()
                              .SetStartDelay(0)
                              .SetDuration(75)
                              .XBy(-15)
                              .SetInterpolator(new DecelerateInterpolator())
                              .WithEndAction(new Java.Lang.Runnable(() =>
                              {

                              }));
                                }));
                              }));
                           }));

            // The image moves -40, +80, -80, +40 pixels, also summing to zero, and grows to 105%
            // on the first step and returns to 100% on the last.
            player.Animate()
                           .SetStartDelay(0)
                           .SetDuration(75)
                           .XBy(-40)
                           .ScaleX(1.05f)
                           .ScaleY(1.05f)
                           .SetInterpolator(new DecelerateInterpolator())
                           .WithEndAction(new Java.Lang.Runnable(() =>
                           {
                               player.Animate()
                              .SetStartDelay(0)
                              .SetDuration(75)
                              .XBy(80)
                              .SetInterpolator(new DecelerateInterpolator())
                              .WithEndAction(new Java.Lang.Runnable(() =>
                              {
                                  player.Animate()
                                .SetStartDelay(0)
                                .SetDuration(75)
                                .XBy(-80)
                                .SetInterpolator(new DecelerateInterpolator())
                                .WithEndAction(new Java.Lang.Runnable(() =>
                                {
                                    player.Animate()
                              .SetStartDelay(0)
                              .SetDuration(75)
                              .XBy(40)
                              .ScaleX(1)
                              .ScaleY(1)
                              .SetInterpolator(new DecelerateInterpolator())
                              .WithEndAction(new Java.Lang.Runnable(() =>
                              {

                              }));
                                }));
                              }));
                           }));
        }
    }
}
