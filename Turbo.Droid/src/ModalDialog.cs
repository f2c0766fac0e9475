/*
 * Shows pop-up dialogs on the current activity: error, information, rejoin and generic one- or
 * two-button modals. Each method inflates a layout and wraps it in a Dialog with a transparent
 * window. It shows the dialog, then fills in the title, body and buttons through view ids that the
 * error and confirm layouts share. Finally it calls AnimateModal to pop the box in. Every close
 * path goes through AnimateCloseModal, which dismisses the dialog. Generic modals publish PubSub
 * events named by the caller when a button is tapped, and ShowConfirmModal and ShowLeaveGameModal
 * are thin wrappers around ShowModal with fixed labels.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Newtonsoft.Json.Linq;
using PubSubLib;

namespace Turbo.Droid
{
    /// <summary>
    /// Shared pop-up dialogs. Each one is drawn on DeviceState.currentActivity and skipped if that
    /// activity is missing or finishing.
    /// </summary>
    public static class ModalDialog
    {
        /// <summary>
        /// Only one error dialog at a time. The flag is cleared when the dialog is dismissed,
        /// however it is closed.
        /// </summary>
        static bool errorModalCurrentlyOpen;

        /// <summary>
        /// Returns early while an error dialog is already open, so repeated errors don't stack
        /// dialogs on top of each other.
        /// </summary>
        public static void ShowErrorModal(JObject arg)
        {
            Console.WriteLine("Display Error Message Dialog");

            if (errorModalCurrentlyOpen)
                return;

            string message = ErrorHandling.ReturnErrorMessage(arg);

            // An empty message shows nothing and records no analytics.
            if (message.Length <= 0)
                return;

            // The analytics event is recorded before the activity check, so a message is counted
            // even when no dialog can be drawn.
            AmplitudeEventProperties.DialogShown(message);

            var currentActivity = DeviceState.currentActivity;

            // Avoid crash when screen is loading
            if (currentActivity != null && !currentActivity.IsFinishing)
            {
                View currentView = currentActivity.LayoutInflater.Inflate(Resource.Layout.modal_error, null);
                Dialog builder = new Dialog(currentActivity);
                builder.SetContentView(currentView);
                // The transparent window background removes the default dialog frame, so only the
                // layout's own box is visible.
                builder.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
                builder.Show();

                TextView txtTitle = currentView.FindViewById<TextView>(Resource.Id.modal_error_title);
                TextView txtBody = currentView.FindViewById<TextView>(Resource.Id.modal_error_body);
                TextView btnClose = currentView.FindViewById<TextView>(Resource.Id.btn_close_modal_error);

                txtTitle.Text = "MELTANIA InPlay";
                txtBody.Text = message;
                // DismissEvent covers closes that bypass the button, such as the back key, so the
                // flag can't stay set after the dialog is gone.
                builder.DismissEvent += (s, e) => errorModalCurrentlyOpen = false;
                btnClose.Click += (a, c) => {
                    errorModalCurrentlyOpen = false;
                    AnimateCloseModal(currentView, builder);
                };
                AnimateModal(currentView);

                // Set only when a dialog was actually shown, so a dialog skipped during loading
                // does not block later ones.
                errorModalCurrentlyOpen = true;
            }
        }

        /// <summary>
        /// Reuses the error layout with a caller-supplied header. It records no analytics and sets
        /// no open flag, so several of these dialogs can be open at once.
        /// </summary>
        public static void ShowInformation(string header, string body)
        {
            var currentActivity = DeviceState.currentActivity;
            if (currentActivity != null && !currentActivity.IsFinishing)
            {
                View currentView = currentActivity.LayoutInflater.Inflate(Resource.Layout.modal_error, null);
                Dialog builder = new Dialog(currentActivity);
                builder.SetContentView(currentView);
                builder.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
                builder.Show();

                TextView txtHeader = currentView.FindViewById<TextView>(Resource.Id.modal_error_title);
                TextView txtBody = currentView.FindViewById<TextView>(Resource.Id.modal_error_body);
                TextView btnClose = currentView.FindViewById<TextView>(Resource.Id.btn_close_modal_error);

                txtHeader.Text = header;
                txtBody.Text = body;
                btnClose.Click += (a, c) => {
                    AnimateCloseModal(currentView, builder);
                };
                AnimateModal(currentView);
            }
        }

        public static void ShowRejoinModal(JObject arg)
        {
            Console.WriteLine("Display Rejoin Message Dialog");

            // An explicit string cast of a missing token gives null, and null becomes empty text
            // in the concatenation below.
            string homeTeam = (string)arg.SelectToken("homeTeam");
            string awayTeam = (string)arg.SelectToken("awayTeam");
            // String concatenation never produces null, so this check always passes. Missing team
            // names just appear as empty text.
            string teamNames = homeTeam + " - " + awayTeam;
            if (teamNames != null)
            {
                string requestMessage = "Would you like to rejoin the " + teamNames + " game?";

                AmplitudeEventProperties.DialogShown(requestMessage);

                var currentActivity = DeviceState.currentActivity;
                // Avoid crash when screen is loading
                if (currentActivity != null && !currentActivity.IsFinishing)
                {
                    View currentView = currentActivity.LayoutInflater.Inflate(Resource.Layout.modal_confirm, null);
                    Dialog builder = new Dialog(currentActivity);
                    builder.SetContentView(currentView);
                    builder.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
                    builder.Show();

                    TextView txtTitle = currentView.FindViewById<TextView>(Resource.Id.modal_error_title);
                    TextView txtBody = currentView.FindViewById<TextView>(Resource.Id.modal_error_body);
                    TextView btnNo = currentView.FindViewById<TextView>(Resource.Id.btn_close_modal_error);
					// In the confirm layout the close-button id serves as No and btn_modal_YES
					// serves as Yes.
					TextView btnYes = currentView.FindViewById<TextView>(Resource.Id.btn_modal_YES);

                    txtTitle.Text = "Rejoin Game";
                    txtBody.Text = requestMessage;
                    btnNo.Click += (a, c) => {
                        AnimateCloseModal(currentView, builder);
                    };
                    // Yes closes the dialog and then asks ViewManager to rejoin. No only closes.
                    btnYes.Click += (a, c) => {
                        AnimateCloseModal(currentView, builder);
                        ViewManager.RejoinGame();
                    };
                    AnimateModal(currentView);
                }
            }
        }

        /// <summary>
        /// Uses a fixed title with Cancel and Ok labels. Only the second button publishes the given
        /// event, because the first event is passed as null, so Cancel just closes.
        /// </summary>
        public static void ShowConfirmModal(string header, string body, string publish)
        {
            Console.WriteLine("Display Confirm Message Dialog");
            ModalDialog.ShowModal("MELTANIA InPlay", body, "Cancel", "Ok", null, publish);
		}

        /// <summary>
        /// Same as the confirm modal but with NO and YES labels. YES publishes the given event, and
        /// NO only closes.
        /// </summary>
        public static void ShowLeaveGameModal(string header, string body, string publish)
        {
            Console.WriteLine("Display Leave Game Message Dialog");
            ModalDialog.ShowModal("MELTANIA InPlay", body, "NO", "YES", null, publish);
        }

		/// <summary>
		/// Each missing field reads as null. A null title or first label falls back to a default,
		/// and a null button2Title selects the one-button layout.
		/// </summary>
		public static void ShowModal(JObject content)
		{
            ShowModal((string)content.SelectToken("title"), (string)content.SelectToken("message"), (string)content.SelectToken("button1Title"), (string)content.SelectToken("button2Title"), (string)content.SelectToken("button1Event"), (string)content.SelectToken("button2Event"));
		}

        /// <summary>
        /// Uses the one-button layout when button2Text is null or empty, and the confirm layout
        /// otherwise.
        /// </summary>
        public static void ShowModal(string header, string body, string button1Text, string button2Text, string button1Event, string button2Event)
        {
            AmplitudeEventProperties.DialogShown(body);

            var currentActivity = DeviceState.currentActivity;

            // Avoid crash when screen is loading
            if (currentActivity != null && !currentActivity.IsFinishing)
            {
                View currentView;
                // The same test is repeated below, so btn_modal_YES is looked up only when the
                // confirm layout was inflated.
                if (string.IsNullOrEmpty(button2Text))
                {
					currentView = currentActivity.LayoutInflater.Inflate(Resource.Layout.modal_error, null);
                }
                else
                {
                    currentView = currentActivity.LayoutInflater.Inflate(Resource.Layout.modal_confirm, null);
                }

                Dialog builder = new Dialog(currentActivity);
                builder.SetContentView(currentView);
                builder.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
                builder.Show();

                TextView txtTitle = currentView.FindViewById<TextView>(Resource.Id.modal_error_title);
                TextView txtBody = currentView.FindViewById<TextView>(Resource.Id.modal_error_body);
                TextView btnNo = currentView.FindViewById<TextView>(Resource.Id.btn_close_modal_error);


                // A null title or first button label falls back to localized defaults. An empty
                // string is shown as it is.
                txtTitle.Text = header == null ? AndroidLocalizer.StringForKey(StringKey.dialog_title_default) : header;
                txtBody.Text = body;
                // In the one-button layout this close button is the only button, so its label and
                // event act as the dialog's single action.
                btnNo.Text = button1Text == null ? AndroidLocalizer.StringForKey(StringKey.button_no) : button1Text;
                // The dialog closes before the event is published, so handlers run with the dialog
                // already on its way out.
                btnNo.Click += (a, c) => {
                    AnimateCloseModal(currentView, builder);
                    if(button1Event != null)
                    {
                        // Subscribers receive an empty JObject, so they can rely only on the event
                        // name, not on any payload.
                        PubSub.Publish(button1Event, new JObject());
                    }
                };

                // Skipped for the one-button layout, which is not used to supply a second button.
                if (!string.IsNullOrEmpty(button2Text))
                {
                    TextView btnYes = currentView.FindViewById<TextView>(Resource.Id.btn_modal_YES);
                    btnYes.Text = button2Text;
                    btnYes.Click += (a, c) => {
                        AnimateCloseModal(currentView, builder);
                        if (button2Event != null)
                        {
                            PubSub.Publish(button2Event, new JObject());
                        }
                    };
                }
                AnimateModal(currentView);
            }
        }

        /// <summary>
        /// Pops the box from 1% to 110% in 200 ms, then settles it back to 100% in 50 ms.
        /// </summary>
        internal static void AnimateModal(View view)
        {
            // Both layouts contain modal_box, so every dialog here animates the same inner box
            // rather than the whole window.
            RelativeLayout layout = view.FindViewById<RelativeLayout>(Resource.Id.modal_box);
            // The box starts at 1% scale, so it is nearly invisible when the dialog first appears.
            layout.ScaleX = 0.01f;
            layout.ScaleY = 0.01f;
            // For example, the grow takes 200 ms and the settle takes 50 ms, so the box reaches
            // its final size about 250 ms after the dialog opens.
            layout.Animate()
                .ScaleX(1.1f)
                .ScaleY(1.1f)
                .SetDuration(200)
                .WithEndAction(new Runnable(() =>
                {
                    // Runs from WithEndAction, so the settle back to 100% begins only after the
                    // grow to 110% has finished.
                    layout.Animate()
                    .ScaleX(1)
                    .ScaleY(1)
                    .SetDuration(50);
                }));
        }

        /// <summary>
        /// Any exception still ends in a dismiss, so the dialog does not stay on screen.
        /// </summary>
        internal static void AnimateCloseModal(View view, Dialog dialog)
        {
            try
            {
                RelativeLayout layout = view.FindViewById<RelativeLayout>(Resource.Id.modal_box);
                // Dismiss fires DismissEvent, so handlers such as the one that clears the error
                // flag run here.
                dialog.Dismiss();
            }
            catch (System.Exception e)
            {
                Console.WriteLine("Modal Dialog : ERROR - " + e.Message);
                dialog.Dismiss();
            }
        }
    }
}
