/*
 * Feeds a RecyclerView of tickets held in a JArray, drawing each as a one-, two- or three-slot
 * ticket and wiring its redeem button and invite slots back to the owning Tickets activity.
 * OnBindViewHolder resets the slot containers, then hands off to the layout method chosen by
 * ticket type, which places slots at fractions of a height computed once per view holder. Taps
 * reach shared handlers that recover the ticket by index from the view's Tag or InviteView fields,
 * so those indices are rewritten on every bind. An invite tap may create the user ticket, share an
 * open invite or cancel a pending one, with the parent's spinner shown meanwhile.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.Support.V7.Widget;
using Newtonsoft.Json.Linq;
using Android.Support.V4.Content;

namespace Turbo.Droid
{
    public class TicketRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Receives redeem taps, spinner show and hide calls, and the reload after a cancel.
        /// </summary>
        public Tickets parent;
        /// <summary>
        /// Indexed by adapter position; click handlers index into it later, so a position stored at
        /// bind must still point at the same ticket when the tap arrives.
        /// </summary>
        public JArray tickets = new JArray();
        /// <summary>
        /// Header and margin heights are in dp; TicketViewHolder scales them by screen density and
        /// subtracts them from the display height.
        /// </summary>
        private const int headerHeight = 120;
        private const int marginHeight = 40;
        /// <summary>
        /// These constants are fractions of containerHeight used as Y offsets for slot tops and
        /// bottoms and for the description text, one set per ticket layout. For a 1440 px
        /// container, ticket1Top places the single slot at Y = 417.6.
        /// </summary>
        private const float ticket1Top = .29f;
        private const float ticket1Msg = .68f;
        private const float ticket2Top = .23f;
        private const float ticket2Bot = .48f;
        private const float ticket2Msg = .72f;
        private const float ticket3Top = .2f;
        private const float ticket3Bot = .58f;
        private const float ticket3Msg = .45f;

        /// <summary>
        /// The array reference itself is kept, so ReplaceTicketInList writes into the caller's
        /// array as well.
        /// </summary>
        public TicketRecyclerAdapter(Tickets _parent, JArray _tickets)
        {
            this.parent = _parent;
            this.tickets = _tickets;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Every item inflates the same ticket_item layout whatever its type; the per-type
            // containers inside it are toggled at bind time.
            var row = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ticket_item, parent, false);
            var ticketHolder = new TicketViewHolder(row);
            return ticketHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var ticketHolder = holder as TicketViewHolder;
            var ticket = (JObject)tickets[position];

            // These are the tickets coming from the API, we always know two things
            // 1) Ticket prop id
            // 2) Ticket's available invites.
            // - User ticket is what's created when you send an invite ( as soon as you send an invite the ticket is usable )
            // - Template ticket is the "base" ticket that has props defining how many invites the ticket will have
            // When a user sends their first ticket invite they actually create their user ticket
            // and then we can fetch those IDs ( id / ticket_id / invite_code )
            // Not sending invites while on this screen is the same as not creating a user ticket 

            // Because a ticket's design changes based on the number of invites it has, we need to set everything
            // to be invisible initially and then show only the things we need to; the til will have 1 of 3 slot
            // containers visible before we're done. Tickets when they contain timefields ( expire in 24 hours )
            // will also show those time elements

            ticketHolder.ticketOneSlotContainer.Visibility = ViewStates.Gone;
            ticketHolder.ticketTwoSlotContainer.Visibility = ViewStates.Gone;
            ticketHolder.ticketThreeSlotContainer.Visibility = ViewStates.Gone;

            ticketHolder.xp.Text = TicketsShared.GetTicketXP(ticket);
            var ticketdate = TicketsShared.GetTicketExpireDate(ticket);

            var dateTimeContainer = ticketHolder.row.FindViewById<LinearLayout>(Resource.Id.expireDateTimeContainer);

            // Invisible rather than Gone keeps the date row's space in the layout when a ticket
            // has no expiry.
            if (string.IsNullOrEmpty(ticketdate)) 
            {
                dateTimeContainer.Visibility = ViewStates.Invisible;
            }
            else
            {
                dateTimeContainer.Visibility = ViewStates.Visible;
                ticketHolder.expireDate.Text = TicketsShared.GetTicketExpireDate(ticket);
            }
                       
            if (TicketsShared.IsTicketRedeemable(ticket))
            {
                ticketHolder.redeemTicket.Alpha = 1.0f;
                // The position is boxed into Tag and unboxed in OnRedeemClicked. Removing before
                // adding keeps a recycled view at one subscription, so a tap redeems once.
                ticketHolder.redeemTicket.Tag = position;
                ticketHolder.redeemTicket.Click -= OnRedeemClicked;
                ticketHolder.redeemTicket.Click += OnRedeemClicked;
            }
            else
            {
                // A non-redeemable ticket is dimmed, and the click handler from an earlier bind of
                // this recycled view is removed.
                ticketHolder.redeemTicket.Alpha = .5f;
                ticketHolder.redeemTicket.Click -= OnRedeemClicked;
            }

            // Any other type leaves all three slot containers hidden and configures no slots.
            switch (TicketsShared.GetTicketType(ticket))
            {
                case TicketsShared.TicketType.ONE_SLOT:
                    ConfigureOneSlotTicket(ticketHolder, position);
                    break;
                case TicketsShared.TicketType.TWO_SLOT:
                    ConfigureTwoSlotTicket(ticketHolder, position);
                    break;
                case TicketsShared.TicketType.THREE_SLOT:
                    ConfigureThreeSlotTicket(ticketHolder, position);
                    break;
                default:
                    break;
            }
        }

        private void ConfigureOneSlotTicket(TicketViewHolder ticketHolder, int position)
        {
            var ticket = (JObject)tickets[position];
            ticketHolder.ticketBg.SetBackgroundResource(Resource.Drawable.ticket_one_slot_v2);
            ticketHolder.ticketOneSlotContainer.Visibility = ViewStates.Visible;

            ticketHolder.invites = TicketsShared.GetTicketInvites(ticket);
            // The plus image shows when the ticket has no invites yet; otherwise the first
            // invite's state picks the image.
            if (ticketHolder.invites.Count >= 1)
            {
                ticketHolder.ticket1invite1.SetBackgroundResource(GetInviteImage((JObject)ticketHolder.invites[0]));
            }
            else
            {
                ticketHolder.ticket1invite1.SetBackgroundResource(Resource.Drawable.large_plus);
            }

            ticketHolder.ticket1invite1.SetY(ticketHolder.containerHeight * ticket1Top);
            ticketHolder.ticketDescription.Text = TicketsShared.GetTicketSizzleSubtext(ticket);
            ticketHolder.ticketDescription.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.onyx));
            ticketHolder.ticketDescription.SetY(ticketHolder.containerHeight * ticket1Msg);

            // The adapter position is the ticket index; OnInviteClicked uses it to index into tickets.
            AddInviteEventHandler(ticketHolder.ticket1invite1, position, 0);
        }

        private void ConfigureTwoSlotTicket(TicketViewHolder ticketHolder, int position)
        {
            var ticket = (JObject)tickets[position];
            ticketHolder.ticketBg.SetBackgroundResource(Resource.Drawable.ticket_two_slot_v2);
            ticketHolder.ticketTwoSlotContainer.Visibility = ViewStates.Visible;

            ticketHolder.ticket2invite1.SetY(ticketHolder.containerHeight * ticket2Top);
            ticketHolder.ticket2invite2.SetY(ticketHolder.containerHeight * ticket2Bot);

            ticketHolder.invites = TicketsShared.GetTicketInvites(ticket);
            // Per-state images are used only with at least two invites; with fewer, both slots
            // show the plus, even when one invite exists.
            if (ticketHolder.invites.Count >= 2)
            {
                ticketHolder.ticket2invite1.SetBackgroundResource(GetInviteImage((JObject)ticketHolder.invites[0]));
                ticketHolder.ticket2invite2.SetBackgroundResource(GetInviteImage((JObject)ticketHolder.invites[1]));
            } 
            else
            {
                ticketHolder.ticket2invite1.SetBackgroundResource(Resource.Drawable.large_plus);
                ticketHolder.ticket2invite2.SetBackgroundResource(Resource.Drawable.large_plus);
            }

            ticketHolder.ticketDescription.Text = TicketsShared.GetTicketSizzleSubtext(ticket);
            ticketHolder.ticketDescription.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.whitesmoke));
            ticketHolder.ticketDescription.SetY(ticketHolder.containerHeight * ticket2Msg);

            AddInviteEventHandler(ticketHolder.ticket2invite1, position, 0);
            AddInviteEventHandler(ticketHolder.ticket2invite2, position, 1);
        }

        private void ConfigureThreeSlotTicket(TicketViewHolder ticketHolder, int position)
        {
            var ticket = (JObject)tickets[position];
            ticketHolder.ticketBg.SetBackgroundResource(Resource.Drawable.ticket_three_slot_v2);
            ticketHolder.ticketThreeSlotContainer.Visibility = ViewStates.Visible;

            ticketHolder.ticket3invite1.SetY(ticketHolder.containerHeight * ticket3Top);
            // The first two slots share the ticket3Top offset and only the third uses ticket3Bot.
            ticketHolder.ticket3invite2.SetY(ticketHolder.containerHeight * ticket3Top);
            ticketHolder.ticket3invite3.SetY(ticketHolder.containerHeight * ticket3Bot);

            ticketHolder.invites = TicketsShared.GetTicketInvites(ticket);
            // With fewer than three invites, every slot shows the plus regardless of the invites
            // that do exist.
            if (ticketHolder.invites.Count >= 3)
            {
                ticketHolder.ticket3invite1.SetBackgroundResource(GetInviteImage((JObject)ticketHolder.invites[0]));
                ticketHolder.ticket3invite2.SetBackgroundResource(GetInviteImage((JObject)ticketHolder.invites[1]));
                ticketHolder.ticket3invite3.SetBackgroundResource(GetInviteImage((JObject)ticketHolder.invites[2]));
            }
            else
            {
                ticketHolder.ticket3invite1.SetBackgroundResource(Resource.Drawable.large_plus);
                ticketHolder.ticket3invite2.SetBackgroundResource(Resource.Drawable.large_plus);
                ticketHolder.ticket3invite3.SetBackgroundResource(Resource.Drawable.large_plus);
            }

            ticketHolder.ticketDescription.Text = TicketsShared.GetTicketSizzleSubtext(ticket);
            ticketHolder.ticketDescription.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.whitesmoke));
            ticketHolder.ticketDescription.SetY(ticketHolder.containerHeight * ticket3Msg);

            AddInviteEventHandler(ticketHolder.ticket3invite1, position, 0);
            AddInviteEventHandler(ticketHolder.ticket3invite2, position, 1);
            AddInviteEventHandler(ticketHolder.ticket3invite3, position, 2);
        }

        public override int ItemCount { get { return tickets.Count; } }

        /// <summary>
        /// Replaces only the first entry whose ticket_props.id equals the old ticket's, keeping its
        /// position so indices stored on views stay valid; if none matches, the list is left
        /// unchanged.
        /// </summary>
        private void ReplaceTicketInList(JObject oldTicket, JObject newTicket)
        {
            for (var i = 0; i < tickets.Count; i++)
            {
                if ((int)tickets[i].SelectToken("ticket_props.id") == (int)oldTicket.SelectToken("ticket_props.id"))
                {
                    tickets[i] = newTicket;
                    break;
                }
            }
        }

        /// <summary>
        /// Shares through the current activity; the invite code is read from the invite object.
        /// </summary>
        private async System.Threading.Tasks.Task ShareTicketInvite(JObject ticket, JObject invite)
        {
            var inviteCode = TicketsShared.GetInviteCode(invite);
            await Share.ShareTicketInvite(DeviceState.currentActivity, inviteCode, ticket, invite);
        }

        /// <summary>
        /// After the cancel completes, the whole ticket list is reloaded through the parent rather
        /// than patched here.
        /// </summary>
        private async System.Threading.Tasks.Task CancelTicketInvite(JObject ticket, JObject invite)
        {
            await TicketsShared.CancelTicketInvite(ticket, invite);
            await parent.LoadTickets();
        }

        ////////////////////// utility methods ////////////////////////
        private int GetInviteImage(JObject invite)
        {
            // Maps invite state to its slot image: open shows a plus, pending a cancel cross (a
            // tap on it then cancels in OnShareInvite), fulfilled a check, and any other state
            // falls back to the plus.
            switch (TicketsShared.GetInviteState(invite))
            {
                case TicketsShared.InviteState.OPEN:
                    return Resource.Drawable.large_plus;
                case TicketsShared.InviteState.PENDING:
                    return Resource.Drawable.cancel_x;
                case TicketsShared.InviteState.FULFILLED:
                    return Resource.Drawable.check;
                default:
                    return Resource.Drawable.large_plus;
            }
        }

        /// <summary>
        /// Looks up the item's child views and the screen-derived sizes once per holder, so
        /// recycled holders reuse them across binds.
        /// </summary>
        public class TicketViewHolder : RecyclerView.ViewHolder
        {
            public View row { get; private set; }
            public float containerWidth { get; private set; }
            public float containerHeight { get; private set; }

            public RelativeLayout ticketBg { get; private set; }
            public RelativeLayout ticketOneSlotContainer { get; private set; }
            public RelativeLayout ticketTwoSlotContainer { get; private set; }
            public RelativeLayout ticketThreeSlotContainer { get; private set; }

            public InviteView ticket1invite1 { get; private set; }

            public InviteView ticket2invite1 { get; private set; }
            public InviteView ticket2invite2 { get; private set; }

            public InviteView ticket3invite1 { get; private set; }
            public InviteView ticket3invite2 { get; private set; }
            public InviteView ticket3invite3 { get; private set; }

            public TextView ticketDescription { get; private set; }
            public TextView redeemTicket { get; private set; }
            public TextViewNoPadding xp { get; private set; }
            public TextViewNoPadding expireDate { get; private set; }

            public JArray invites = new JArray();

            public TicketViewHolder(View view) : base(view)
            {
                this.ticketBg = view.FindViewById<RelativeLayout>(Resource.Id.ticketBgIv);
                this.ticketOneSlotContainer = view.FindViewById<RelativeLayout>(Resource.Id.ticketOneSlotContainer);
                this.ticketTwoSlotContainer = view.FindViewById<RelativeLayout>(Resource.Id.ticketTwoSlotContainer);
                this.ticketThreeSlotContainer = view.FindViewById<RelativeLayout>(Resource.Id.ticketThreeSlotContainer);

                this.ticket1invite1 = view.FindViewById<InviteView>(Resource.Id.ticket1invite1);

                this.ticket2invite1 = view.FindViewById<InviteView>(Resource.Id.ticket2invite1);
                this.ticket2invite2 = view.FindViewById<InviteView>(Resource.Id.ticket2invite2);

                this.ticket3invite1 = view.FindViewById<InviteView>(Resource.Id.ticket3invite1);
                this.ticket3invite2 = view.FindViewById<InviteView>(Resource.Id.ticket3invite2);
                this.ticket3invite3 = view.FindViewById<InviteView>(Resource.Id.ticket3invite3);
                this.containerWidth = view.Resources.DisplayMetrics.WidthPixels;
                // For example, a 1920 px tall screen at density 3 gives (120 + 40) × 3 = 480 px,
                // so containerHeight is 1440.
                float headerMarginHeight = (headerHeight + marginHeight) * view.Resources.DisplayMetrics.Density;
                this.containerHeight = view.Resources.DisplayMetrics.HeightPixels - headerMarginHeight;
                this.ticketDescription = view.FindViewById<TextView>(Resource.Id.ticketDescription);
                this.redeemTicket = view.FindViewById<TextView>(Resource.Id.redeemTicket);
                this.xp = view.FindViewById<TextViewNoPadding>(Resource.Id.ticketPurpose);
                this.expireDate = view.FindViewById<TextViewNoPadding>(Resource.Id.ticketExpireDate);

                //Taking the container height and multiplying it by the ticket resource's
                //width / height aspect ratio so the ticket fills the screen
                var tempBgAspect = .493f;
                // With containerHeight 1440 the width becomes (int)709.92 = 709 px; the cast
                // truncates.
                view.LayoutParameters.Width = (int)(this.containerHeight * tempBgAspect);

                this.row = view;
            }
        }

        private async void OnRedeemClicked(object sender, EventArgs e)
        {
            var item = sender as TextView;
            // Tag holds the position written at the latest bind; the ticket is read from the
            // current array at that index.
            var position = (int)item.Tag;
            var ticket = (JObject)tickets[position];

            await parent.OnRedeemTicket(ticket);

        }

        /// <summary>
        /// The indices are stored on the view itself so one shared handler serves every slot;
        /// remove-then-add keeps a single subscription across rebinds.
        /// </summary>
        private void AddInviteEventHandler(InviteView inviteView, int ticketIdx, int inviteIdx)
        {
            inviteView.ticketIndex = ticketIdx;
            inviteView.inviteIndex = inviteIdx;
            inviteView.Click -= OnInviteClicked;
            inviteView.Click += OnInviteClicked;
        }

        private void OnInviteClicked(object sender, EventArgs e)
        {
            var item = sender as InviteView;
            var ticket = (JObject)tickets[item.ticketIndex];
            this.OnShareInvite(ticket, item.inviteIndex);
        }

        /// <summary>
        /// Runs between parent.ShowActivity and parent.HideActivity. An empty slot means no user
        /// ticket exists yet, so one is created, swapped into the array at the same position, and
        /// its slot invite shared if present. An open invite is shared and a pending one cancelled;
        /// any other state only shows and hides the spinner.
        /// </summary>
        private async void OnShareInvite(JObject ticket, int inviteIndex)
        {
            JObject invite = TicketsShared.GetInviteForTicketSlot(ticket, inviteIndex);

            // Changing the top level Tickets container just to trigger the spinner
            parent.ShowActivity();

            if (invite == null)
            {
                // This should only happen the first time a ticket invite is tapped
                var newTicket = await TicketsShared.CreateUserTicket(ticket);

                // Keeping the new ticket at the old index means later taps on this view find the
                // user ticket, whose invites now exist.
                this.ReplaceTicketInList(ticket, newTicket);

                invite = TicketsShared.GetInviteForTicketSlot(newTicket, inviteIndex);


                // If the new ticket still has no invite for this slot, nothing is shared and the
                // spinner is simply hidden.
                if(invite != null)
                {
                    await this.ShareTicketInvite(newTicket, TicketsShared.GetInviteForTicketSlot(newTicket, inviteIndex));
                }               
            }
            else if (TicketsShared.GetInviteState(invite) == TicketsShared.InviteState.OPEN)
            {
                await this.ShareTicketInvite(ticket, invite);
            }
            else if (TicketsShared.GetInviteState(invite) == TicketsShared.InviteState.PENDING)
            {
                
                await this.CancelTicketInvite(ticket, invite);
            }
            //// Done with the top level spinner
            parent.HideActivity();
        }

    }
}
