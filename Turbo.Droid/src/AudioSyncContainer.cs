/*
 * Shows an audio-sync screen inside the gameplay activity and swaps it for the contest details
 * once sync succeeds. InflateToLayout must run before PageLoader: it replaces the placeholder view
 * with the layout that HideViews later animates, and the web view and text views are looked up
 * through the activity, so that layout has to be attached by then. Success comes either from the
 * shared sync state checked at load or from the "audio_sync_success" message, and both paths end
 * in ValidAudioSync.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Newtonsoft.Json.Linq;

using PubSubLib;


namespace Turbo.Droid
{
	public class AudioSyncContainer : View
	{
		private Gameplay parent;
		private View view;
		private WebView webView;

		public AudioSyncContainer(Context context, Gameplay _parent) : base(context)
		{
			this.parent = _parent;
			// Placeholder only: InflateToLayout overwrites it, and until then HideViews and
			// GetView work on this detached view.
			this.view = new View(parent);

			Initialize();
		}

		public void InflateToLayout(RelativeLayout layout, DisplayMetrics layoutMetrics)
		{
			// Inflated with no parent, so its layout parameters are set by hand below before it is
			// added.
			view = ((Activity)parent).LayoutInflater.Inflate(Resource.Layout.audio_sync_container, null);

			// Height is 180 density-independent pixels converted to pixels, e.g. 180 × 2.0 = 360
			// px on a density-2 screen; the width fills the display.
			float viewHeight = (layoutMetrics.Density * 180);

			RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(layoutMetrics.WidthPixels, (int)viewHeight);

			view.LayoutParameters = layoutParams;

			layout.AddView(view);
		}

		public void PageLoader () {
			ManageAudioSyncContainer();
		}
			

		public AudioSyncContainer(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public AudioSyncContainer(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
		}


		/// <summary>
		/// Subscribing before the check means a success published in between is still caught. A
		/// sync received earlier, or the debug bypass, completes immediately.
		/// </summary>
		private void ManageAudioSyncContainer () {
			AddAudioSync();
			AddSubscribe();

			if (GameplayShared.HaveValidAudioSync(DeviceState._turboMain.audioSyncManager.audioSyncShared)) {
				ValidAudioSync ();
			}
		}

		private void AddAudioSync() {
			// Loads a bundled HTML page with JavaScript enabled; the transparent background lets
			// the layout behind it show through.
			webView = ((Activity)parent).FindViewById<WebView>(Resource.Id.audioSyncWebView);
			webView.Settings.JavaScriptEnabled = true;
			webView.SetBackgroundColor(Color.Transparent);
			webView.LoadUrl("file:///android_asset/content/index.html");
			((Activity)parent).FindViewById<TextView>(Resource.Id.contestNameFullscreenText).Alpha = 0f;
			((Activity)parent).FindViewById<TextView>(Resource.Id.totalPrizingFullscreenText).Alpha = 0f;
			((Activity)parent).FindViewById<TextView>(Resource.Id.entryFeeFullscreenText).Alpha = 0f;
		}

		private void AddSubscribe () {
			// The handler runs on the main thread, which the view updates in ValidAudioSync need.
			PubSub.SubscribeOnMainThread(this, "audio_sync_success", new Action<JObject>((result) =>
			{
				ValidAudioSync();
			}));
		}

		/// <summary>
		/// Marks success, starts the exit animation and connects to gameplay without waiting for
		/// the animation to end; unsubscribing last means any later success message is ignored.
		/// </summary>
		private void ValidAudioSync () {
			AudioSyncComplete ();
			HideViews ();

			ConnectToAGame.ConnectToGameplay ();
			// An entry that the server lets adjust the sync is offered the tweak tool.
			if (ApplicationState.TurboState.entriesGameData.IsTweakToolEnabled ()) {
				PubSub.Publish ("showTweakToolOffer", null);
			}

			PubSub.Unsubscribe (this);
		}

		private void AudioSyncComplete(){
			TextView audioSyncText = ((Activity)parent).FindViewById<TextView> (Resource.Id.headerText);
			ImageView checkmarkImg = ((Activity)parent).FindViewById<ImageView> (Resource.Id.checkmarkImgView);
			audioSyncText.Text = "Audio Sync Successful!";
			checkmarkImg.Visibility = ViewStates.Visible;
			}		

		private void HideViews() {
			// Two-step exit: after a 500 ms pause the panel grows to 110% over 250 ms, then
			// shrinks to 1% while fading out over another 250 ms.
			view.Animate().ScaleX(1.1f).ScaleY(1.1f).SetStartDelay(500).SetDuration(250)
				.WithEndAction(new Java.Lang.Runnable(() => {

					view.Animate().ScaleX(.01f).ScaleY(.01f).SetStartDelay(0).Alpha(0f).SetDuration(250)
						.WithEndAction(new Java.Lang.Runnable(() => {
							// Only after the shrink ends is the panel removed, the web page
							// stopped and replaced by a blank page, and the contest details faded
							// in from transparent over 250 ms.
							view.Visibility = ViewStates.Gone;

							webView.Settings.JavaScriptEnabled = false;
							webView.StopLoading();
							webView.LoadUrl("about:blank");

							((Activity)parent).FindViewById<LinearLayout>(Resource.Id.expandedContestDetailsLayout).Visibility = ViewStates.Visible;
							((Activity)parent).FindViewById<LinearLayout>(Resource.Id.expandedContestDetailsLayout).Alpha = 0f;
							((Activity)parent).FindViewById<LinearLayout>(Resource.Id.expandedContestDetailsLayout).Animate().Alpha(1f).SetDuration(250);
							((Activity)parent).FindViewById<TextView>(Resource.Id.contestNameFullscreenText).Animate().Alpha(1f).SetDuration(250);
							((Activity)parent).FindViewById<TextView>(Resource.Id.totalPrizingFullscreenText).Animate().Alpha(1f).SetDuration(250);
							((Activity)parent).FindViewById<TextView>(Resource.Id.entryFeeFullscreenText).Animate().Alpha(1f).SetDuration(250);
						}));
				}));
		}

		/// <summary>
		/// Returns the inflated layout once InflateToLayout has run, otherwise whatever the
		/// constructor set.
		/// </summary>
		public View GetView()
		{
			return view;
		}
	}
}
