/*
 * Shows a full-screen end-of-game dialog for a quick-play game, with the earned score and a choice
 * to replay or go on. ShowGameOver creates the fragment, hands it the game and shows it. OnCreate
 * and OnStart set its style, slide animation and transparent background, and OnResume fills in the
 * score and attaches the button handlers. Replay dismisses the dialog and restarts the same game.
 * Declining updates the quick-play entry and opens the Draft activity if that call returns a
 * response.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Newtonsoft.Json.Linq;

namespace Turbo.Droid
{
	public class QuickPlayGameOver : DialogFragment
	{
		Android.Views.View view;

		// we keep track of the game we were created with so we can restart it
		QuickPlayGame quickPlayGame;

		bool handlersAttached;

		public static QuickPlayGameOver NewInstance(Bundle bundle)
		{ 
			var quickplayGameOverDialog = new QuickPlayGameOver { Arguments = bundle };
			return quickplayGameOverDialog; 
		}

		public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.dialog_quickplay_endgame, container, false);
			handlersAttached = false;
			return view;
		}

		public override void OnResume()
		{
			base.OnResume();
			// The dialog cannot be closed with back or an outside touch, so leaving goes through
			// the buttons and the leave-game modal.
			Cancelable = false;

			var window = Dialog.Window;
			// The dialog fills the screen height.
			window.SetLayout(Resources.DisplayMetrics.WidthPixels, ViewGroup.LayoutParams.MatchParent);

			// quickPlayGame is only set through ShowGameOver; created any other way it is null and
			// the dialog is dismissed.
			if (quickPlayGame == null)
			{
				// A fragment the system recreates after a configuration change also reaches here
				// with a null game, because the field is not saved in the arguments bundle.
				DismissAllowingStateLoss();
				return;
			}
			var gameScore = quickPlayGame.GetScore();
			this.View.FindViewById<TextView>(Resource.Id.fp_count).Text = gameScore;
			// Example: a score of "120" reads "You earned 120 FP! Want to play again?".
			this.View.FindViewById<TextView>(Resource.Id.end_game_msg).Text = string.Format("You earned {0} FP! Want to play again?", gameScore);

			// Handlers are attached once per view, so a later resume does not add them again.
			if (handlersAttached)
				return;
			handlersAttached = true;
			View.FindViewById<ImageButton >(Resource.Id.button_back).Click += (object sender, EventArgs e) => {
				OnBackPressed();
			};

			// we need a view that is guaranteed to be already laid out put it in headerLbl 
			TextView headerLbl = view.FindViewById<TextView>(Resource.Id.tv_header);
			// Post runs after the header has been laid out, when MeasuredWidth holds its real
			// width.
			headerLbl.Post(new Java.Lang.Runnable(()=>{
				// now find the underline and set it's width to be == to the headerLbl
				ImageView underlineIV = view.FindViewById<ImageView>(Resource.Id.divider_line);
				ViewGroup.LayoutParams lp = underlineIV.LayoutParameters;
				lp.Width = headerLbl.MeasuredWidth;
				underlineIV.LayoutParameters = lp;
			}));

			TextView yesBtn = view.FindViewById<TextView>(Resource.Id.button_yes);
			TextView noBtn = view.FindViewById<TextView>(Resource.Id.button_no);
			noBtn.Click += (object sender, EventArgs e) =>
			{
				UpdateEntryToFullGame();
			};
			yesBtn.Click += (object sender, EventArgs e) =>
			{
				DismissDialogFragment();
				if(quickPlayGame != null)
				{
					quickPlayGame.RestartQuickplayGame();
				}
			};
		}

		async void UpdateEntryToFullGame()
		{
			ImageView img = View.FindViewById<ImageView>(Resource.Id.loading_img);
			Animation animation = Android.Views.Animations.AnimationUtils.LoadAnimation(DeviceState.currentActivity, Resource.Animation.rotate_around_center_point);
			img.StartAnimation(animation);
			View.FindViewById<RelativeLayout>(Resource.Id.loading_overlay).Visibility = ViewStates.Visible;

			// A null response leaves the dialog open, and the overlay is hidden below.
			JObject response = await QuickPlayShared.UpdateQuickplayGameEntry(false);

			if (response != null)
			{
				//start the draft activity
				Intent i = new Intent(DeviceState.currentActivity, typeof(Draft));
				// If a Draft activity is already in the task, ClearTop closes every activity above
				// it rather than stacking another Draft on top.
				i.AddFlags(ActivityFlags.ClearTop);
				DeviceState.currentActivity.StartActivity(i);
			}

			// The view can be gone by now if the fragment was dismissed during the await.
			if (View != null)
				View.FindViewById<RelativeLayout>(Resource.Id.loading_overlay).Visibility = ViewStates.Gone;
		}

		public void OnBackPressed()
		{
			string title = GetString(Resource.String.modal_confirm_quickplay_leave_game_title);
			string body = GetString(Resource.String.modal_confirm_quickplay_leave_game_body);
			ModalDialog.ShowLeaveGameModal(title, body, "LeaveGame");

			AmplitudeEventProperties.ButtonPressed("Settings", "Start New Game");
		}

		private void DismissDialogFragment()
		{
			if (this != null)
			{
				if (IsResumed)
				{
					DismissAllowingStateLoss();
				}
			}
		}

		public override void OnStop()
		{
			base.OnStop();

		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();

		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetStyle(DialogFragmentStyle.Normal, Resource.Style.HorizontalSlideDialog);

		}

		public override void OnStart()
		{
			base.OnStart();

			// NotTouchModal lets touches outside the dialog window reach the windows behind it.
			Dialog.Window.AddFlags(WindowManagerFlags.NotTouchModal);
			Dialog.Window.Attributes.WindowAnimations = Resource.Style.HorizontalSlideAnimation;
			Dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
		}

		public static void ShowGameOver(QuickPlayGame qp)
		{
			var ft = DeviceState.currentActivity.FragmentManager.BeginTransaction();
			var s = QuickPlayGameOver.NewInstance(null);
			// The game is set after construction and before Show, so it is present by the first
			// OnResume.
			s.quickPlayGame = qp;
			s.Show(ft, "quickPlayFragment");
		}

	}
}
