using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Newtonsoft.Json.Linq;

namespace Turbo.Droid
{
    /// <summary>
    /// The ticket carousel: the user's tickets and the ones still to claim, each filled by
    /// inviting friends and redeemed once full. The logic is TicketsShared's.
    /// </summary>
    [Activity(Label = "Tickets", ScreenOrientation = ScreenOrientation.Portrait)]
    public class Tickets : FullscreenActivity
    {
        RecyclerView ticketRecyclerView;
        TicketRecyclerAdapter ticketAdapter;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TicketsViewLayout);

            FindViewById<TextView>(Resource.Id.headerLbl).Text = AndroidLocalizer.StringForKey(StringKey.tickets_header_title);
            FindViewById<ImageView>(Resource.Id.backBtn).Click += (sender, e) =>
            {
                Finish();
            };

            ticketRecyclerView = FindViewById<RecyclerView>(Resource.Id.ticketRecyclerView);
            ticketRecyclerView.SetLayoutManager(new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false));
            ticketAdapter = new TicketRecyclerAdapter(this, new JArray());
            ticketRecyclerView.SetAdapter(ticketAdapter);

            ShowActivity();
            await LoadTickets();
            HideActivity();
        }

        /// <summary>
        /// Fetches the list again and rebinds every ticket; the spinner is the caller's.
        /// </summary>
        public async Task LoadTickets()
        {
            JArray tickets = await TicketsShared.GetTickets();
            ticketAdapter.tickets = tickets ?? new JArray();
            ticketAdapter.NotifyDataSetChanged();
        }

        public async Task OnRedeemTicket(JObject ticket)
        {
            ShowActivity();
            JObject redeemed = await TicketsShared.RedeemTicket(ticket);
            if (redeemed == null)
            {
                ModalDialog.ShowInformation(AndroidLocalizer.StringForKey(StringKey.dialog_title_default), AndroidLocalizer.StringForKey(StringKey.unknown_error));
            }
            // A redeemed ticket leaves the list, so it is fetched again either way.
            await LoadTickets();
            HideActivity();
        }

        /// <summary>
        /// Called by ActionSendReceiver once the user picked where to send an invite: the invite
        /// is marked sent and the list reloaded to show it pending. OnInviteShared reads only the
        /// invite's id.
        /// </summary>
        public async void OnSharedInvite(string ticketId, string inviteId)
        {
            ShowActivity();
            Log.As.Info("Tickets: invite " + inviteId + " of ticket " + ticketId + " shared");
            await TicketsShared.OnInviteShared(new JObject { { "id", inviteId } });
            await LoadTickets();
            HideActivity();
        }

        public void ShowActivity()
        {
            var spinner = FindViewById<ImageView>(Resource.Id.loadingspinner);
            spinner.StartAnimation(AnimationUtils.LoadAnimation(this, Resource.Animation.rotate_around_center_point));
            FindViewById<RelativeLayout>(Resource.Id.loadingspinnerbg).Visibility = ViewStates.Visible;
        }

        public void HideActivity()
        {
            FindViewById<ImageView>(Resource.Id.loadingspinner).ClearAnimation();
            FindViewById<RelativeLayout>(Resource.Id.loadingspinnerbg).Visibility = ViewStates.Gone;
        }
    }
}
