using System;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using System.Linq;

namespace Turbo
{
    /// <summary>
    /// Class holding all the shared logic relating to the dynamic inviting system. This is a replacement for the old static inviting system.
    /// This class communicate with the server on behalf of the application, and filters responses to give client classes all the information 
    /// they need to make UI decisions.
    /// 
    /// Any changes to functionality concerning inviting friends to the game should be made inside this class. It acts as an interface.
    /// </summary>
    public class TicketsShared
    {
        public enum TicketType
        {
            ONE_SLOT,
            TWO_SLOT,
            THREE_SLOT
        }

        public enum InviteState
        {
            OPEN,
            PENDING,
            FULFILLED
        }


        /// <summary>
        /// Returns an ordered (ascending) list of tickets. 
        /// The list combines the tickets the user owns with claimable versions of the available tickets the user does not own yet.
        /// The list is ordered by the number of invite slots in each ticket.
        /// Processing completed by json.
        /// </summary>
        public static async Task<JArray> GetTickets()
        {
            //Gets the tickets belonging to the user
            JObject getUserTicketsResponse = await RestInterface.GetUserTickets(ApplicationState.TurboState.DeviceId);
            JArray userTickets = new JArray();
            // Any non-200 or null response leaves an empty list, so the user simply appears to own
            // no tickets rather than the call failing.
            if (getUserTicketsResponse != null && (int)getUserTicketsResponse["statusCode"] == 200)
            {
                userTickets = (JArray) getUserTicketsResponse.GetValue("body");
            }

             
            //Gets the available tickets for the user to claim
            JObject getTicketsResponse = await RestInterface.GetTickets();
            JArray availableTickets = new JArray();
            if (getTicketsResponse != null && (int)getTicketsResponse["statusCode"] == 200)
            {
                availableTickets = (JArray)getTicketsResponse.GetValue("body");
            }

            // For each XP ticket on offer, a claimable template is added only if the user owns no
            // ticket with the same slot count; slot count is the matching key, not the ticket id.
            foreach (JObject availableTicket in availableTickets)
            {
                //Only tickets with an XP reward are offered as dynamic tickets.
                if (GetTicketRewardType(availableTicket).ToLower() != "xp")
                {
                    continue;
                }

                // Available tickets keep invite_slots at the root, while owned tickets keep it
                // under ticket_props; the template wraps the available ticket in ticket_props so
                // both shapes sort the same way.
                int numberOfSlotsInAvailableTicket = (int)(availableTicket.SelectToken("invite_slots"));

                bool hasUserOwnedVersionOfAvailableTicket = false;

                foreach (JObject usertTicket in userTickets)
                {
                    int numberOfSlotsInUserTicket = (int)usertTicket.SelectToken("ticket_props.invite_slots");

                    //Is there already a ticket in the list that has the same number of slots as what we are considering adding?
                    if (numberOfSlotsInUserTicket == numberOfSlotsInAvailableTicket)
                    {
                        hasUserOwnedVersionOfAvailableTicket = true;
                        break;
                    }
                }

                if (hasUserOwnedVersionOfAvailableTicket) continue;

                //Create a claimable version of the ticket.
                JObject newTicket = CreateTemplateTicket(availableTicket);

                //Insert after every ticket with fewer slots.
                int insertIndex = 0;

                for (int ticketIndex = 0; ticketIndex < userTickets.Count; ticketIndex++)
                {
                    JObject ticketToCompareTo = (JObject)userTickets[ticketIndex];

                    int numberOfSlotsInTicketToCompareTo = (int)ticketToCompareTo.SelectToken("ticket_props.invite_slots");

                    if (numberOfSlotsInTicketToCompareTo < numberOfSlotsInAvailableTicket)
                    {
                        insertIndex++;
                    }
                }

                // Inserting into userTickets also makes later available tickets with the same slot
                // count count as owned, so at most one template is added per slot count.
                userTickets.Insert(insertIndex, newTicket);
            }

            // The final stable sort by slots governs the returned order regardless of insert
            // positions. For example, owned slots [2] plus offered 1 and 3 give [1,2,3].
            return new JArray(userTickets.OrderBy(obj => (int)obj.SelectToken("ticket_props.invite_slots")));
        }

        /// <summary>
        /// This builds an unowned ticket shape: no root "id", so GetUserTicketId returns null and
        /// CreateUserTicket will ask the server to create it.
        /// </summary>
        static private JObject CreateTemplateTicket(JObject templateTicket)
        {
            JObject returnTicket = new JObject();

            returnTicket.Add("completed", false);
            returnTicket.Add("invites", new JArray());
            returnTicket.Add("ticket_props", templateTicket);

            return returnTicket;
        }


        /// <summary>
        /// Called when the app successfully invited a friend with a relevant tickets dynamic code.
        /// Passing this code to the webservice will update the Dynamic Ticket system with the users state of play.
        /// This will allow users to claim a ticket.
        /// </summary>
        public static async Task<JObject> OnInviteFulfilled(string inviteCode)
        {
            TurboState turboState = ApplicationState.TurboState;

            JObject response = await RestInterface.InviteFulfilledByUser(inviteCode, turboState.DeviceId);

            if (response != null && (int)response["statusCode"] == 200)
            {
                JObject responseObject = (JObject)response.GetValue("body");
                return responseObject;
            }
            return null;
        }

        /// <summary>
        /// After a ticket has been claimed, this will remove the ticket from the database forever.
        /// Assumes the dynamic tickets associated to the user are already stored on this connection, and is the same ticket message that is passed in.
        /// (should assume that the Ok button on ClaimPopup has already been pressed).
        /// Will work for both Dynamic and fixed tickets.
        /// </summary>
        public static async Task<JObject> RedeemTicket(JObject ticket)
        {
            TurboState turboState = ApplicationState.TurboState;

            // The owned ticket's root id is sent; a template ticket has no root id, so a null id
            // is passed on.
            JObject response = await RestInterface.RedeemTicket(GetUserTicketId(ticket), turboState.DeviceId);

            if (response != null && (int)response["statusCode"] == 200)
            {
                JObject responseObject = (JObject)response.GetValue("body");
                return responseObject;
            }
            return null;
        }

        /// <summary>
        /// Returns the ticket id. On the dynamic ticket system, this is the ticket id as registered on the servers.
        /// However, this was also used for the "old" upgrade system, and so the returned value may be the server's id, or a client side number (i.e. 0,1,2 etc.)
        /// </summary>
        public static string GetTicketId(JObject ticket)
        {
            return (string)ticket.SelectToken("ticket_props.id");
        }

        /// <summary>
        /// Returns the id of the owned ticket. This is only valid for users that have a ticket.
        /// Because a ticket may or may not exist for a user, before asking the server to create a ticket,
        /// this function will return null when a ticket does not exist.
        /// </summary>
        public static string GetUserTicketId(JObject ticket)
        {
            return (string)ticket.SelectToken("id");
        }




        /// <summary>
        /// Is the Ticket ready for reward from this user?
        /// Server keeps track of number of invites that users must supply as part of dynamic tickets.
        /// </summary>
        public static bool IsTicketRedeemable(JObject ticket)
        {
            JArray invites = GetTicketInvites(ticket);

            int numberOfSlots = (int)ticket.SelectToken("ticket_props.invite_slots");

            // A ticket is redeemable only when exactly invite_slots invites are fulfilled; a
            // ticket with more fulfilled invites than slots is not redeemable. This throws if
            // "invites" is absent.
            return invites.Where(item => (string)item.SelectToken("status") == "fulfilled").Count() == numberOfSlots;
        }

        /// <summary>
        /// Dynamic ticket specific. 
        /// Returns all the invites from the given ticket.
        /// </summary>
        public static JArray GetTicketInvites(JObject ticket)
        {
            return (JArray)ticket.SelectToken("invites");
        }

        /// <summary>
        /// Return the type of ticket this is (e.g. how many invites does it need?).
        /// </summary>
        public static TicketType GetTicketType(JObject ticket)
        {
            // This maps 1, 2, 3 slots to ONE_SLOT, TWO_SLOT, THREE_SLOT; other slot counts produce
            // an undefined enum value rather than an error.
            return (TicketType)((int)(ticket.SelectToken("ticket_props.invite_slots")) - 1);
        }

        public static InviteState GetInviteState(JObject invite)
        {
            if ((string)invite.SelectToken("status") == "created")
            {
                return InviteState.OPEN;
            }
            if ((string)invite.SelectToken("status") == "sent")
            {
                return InviteState.PENDING;
            }
            if ((string)invite.SelectToken("status") == "fulfilled")
            {
                return InviteState.FULFILLED;
            }
            // Unknown or missing statuses are treated as OPEN.
            return InviteState.OPEN;

        }

        /// <summary>
        /// Sizzle subtext is the little text under the big text in Sizzle on the ConfirmRewardPopup.
        /// In the dynamic invite/ticket system this is supplied by the server as part of the ticket_props collection.
        /// Apps that do not support this can supply a hard coded value or a different one entirely.
        /// </summary>
        public static string GetTicketSizzleSubtext(JObject ticket)
        {
            return (string)ticket.SelectToken("ticket_props.sizzle_subtext");
        }
        /// <summary>
        /// Aiming for the below value to be "XP" to use the dynamic ticket system for the reward popup.
        /// </summary>
        public static string GetTicketRewardType(JObject ticket)
        {
            return (string)ticket.SelectToken("reward_type");
        }
        /// <summary>
        /// Xp is the xp displayed on the ConfirmRewardPopup on its top line. 
        /// In the dynamic invite/ticket system this is supplied by the server as part of the ticket_props collection.
        /// Apps that do not support this can supply a hard coded value or a different one entirely.
        /// </summary>
        public static string GetTicketXP(JObject ticket)
        {
            JToken rewardQuantity = ticket.SelectToken("ticket_props.reward_quantity");

            // Missing or empty reward_quantity gives an empty string rather than a lone "+". For
            // example, 50 gives "+50".
            if (rewardQuantity.IsNullOrEmpty())
            {
                return "";
            }

            return "+" + (string)rewardQuantity;
        }

        /// <summary>
        /// Expire date is shown on the bottom line of the ConfirmRewardPopup.
        /// In the dynamic invite/ticket system this is supplied by the server as part of the root (not the ticket_props collection).
        /// Apps that do not support this can supply a hard coded value or a different one entirely.
        /// </summary>
        public static string GetTicketExpireDate(JObject ticket)
        {
            JToken value = ticket.SelectToken("ticket_expires");

            if (value.IsNullOrEmpty())
            {
                return "";
            }

            return (string)value;
        }

        /// <summary>
        /// Creates a dynamic invite on the server to claim a ticket.
        /// Is called to replace the "fake" ticket in the list that is bundled in along with "real" tickets.
        /// There should be a desire to ask for a ticket.
        /// </summary>
        public static async Task<JObject> CreateUserTicket(JObject ticket)
        {
            TurboState turboState = ApplicationState.TurboState;

            // Only templates, which have no root id, are created on the server; an owned ticket is
            // returned unchanged. A failed create also returns the original template.
            if (GetUserTicketId(ticket) == null)
            {
                // int.Parse throws if the template's ticket_props.id is not numeric.
                JObject response = await RestInterface.CreateUserTicket(int.Parse(GetTicketId(ticket)), turboState.DeviceId);
                if (response != null && (int)response["statusCode"] == 200)
                {
                    return (JObject)response.GetValue("body");
                }
            }
            return ticket;
        }

        /// <summary>
        /// Returns the invite for a specified slot in a ticket.
        /// </summary>
        public static JObject GetInviteForTicketSlot(JObject ticket, int index)
        {
            TurboState turboState = ApplicationState.TurboState;

            if (GetUserTicketId(ticket) != null)
            {
                JArray invites = GetTicketInvites(ticket);
                // An index past the end, or a template ticket, yields null rather than throwing. A
                // negative index would still throw.
                if (invites.Count > index)
                {

                    JObject invite = (JObject)invites[index];
                    return invite;
                }
            }
            return null;
        }

        public static async Task<JObject> CancelTicketInvite(JObject ticket, JObject invite)
        {
            TurboState turboState = ApplicationState.TurboState;

            string ticketId = GetUserTicketId(ticket);

            string inviteId = GetInviteId(invite);

            if (ticketId != null && inviteId != null)
            { 
                // The server replaces the invite, and the new invite is returned; callers must
                // swap it into the ticket themselves.
                JObject returnObject = await RestInterface.ReplaceInvite(int.Parse(ticketId), int.Parse(inviteId), turboState.DeviceId);

                if (returnObject != null && (int)returnObject["statusCode"] == 200)
                {
                    JObject newInvite = (JObject)returnObject.GetValue("body");
                    return newInvite;
                }
            }

            return null;
        }

        #region Invites

        public static string GetInviteCode(JObject invite)
        {
            return (string)invite.SelectToken("code");
        }

        public static string GetInviteId(JObject invite)
        {
            return (string)invite.SelectToken("id");
        }

        public static async Task<JObject> OnInviteShared(JObject invite)
        {
            // Marks the invite "sent", which GetInviteState maps to PENDING.
            return await UpdateTicketInvite(GetInviteId(invite), "sent");
        }

        private static async Task<JObject> UpdateTicketInvite(string inviteId, string inviteStatus)
        {
            TurboState turboState = ApplicationState.TurboState;

            JObject response = await RestInterface.UpdateInvite(inviteId, inviteStatus, turboState.DeviceId);

            if (response != null && (int)response["statusCode"] == 200)
            {
                JObject responseObject = (JObject)response.GetValue("body");
                return responseObject;
            }
            return null;
        }

        #endregion
    }
}
