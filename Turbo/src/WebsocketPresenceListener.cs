using System;
using System.Collections.Generic;

using PubSubLib;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Turbo
{
	/// <summary>
	/// Websocket presence listeners are a manager around another library that handles presence updates from the websocket.
	/// It handles initialisation of all the initial presences,
	/// and additions and removals of presences as they change.
	/// 
	/// External classes should use it through the api:
	///     WebsocketPresenceListener.Instance.IsUserPresent("id");
	/// 
	/// </summary>
	public class WebsocketPresenceListener : WebsocketListener
	{
		//combine this with HashSet on friend id's to manage the state of who is present in the game,
		//with pubsub to alert the app when presences change.
		
		Dictionary<string, HashSet<string>> presence = new Dictionary<string, HashSet<string>>(); // Global state
		/// <summary>
		/// Cleared at the start of every non-empty message, so it only ever holds the user ids
		/// touched by that one message; a new publish never repeats ids from an earlier one.
		/// </summary>
		JArray allChanges = new JArray(); //GLobal acummulated changes since last change was sent to app

		/// <summary>
		/// Internal constructor plus the static Instance means the app shares one presence map; a
		/// second instance would track its own separate state.
		/// </summary>
		internal WebsocketPresenceListener() { }
		internal readonly static WebsocketPresenceListener Instance = new WebsocketPresenceListener();

		/// <summary>
		/// Handles the presence update messages (such as initialisation state, user join, user leave) from the websocket.
		/// </summary>
		public void ReceivedMessage(JObject message)
		{
			//Reject empty messages. Should never find one of these, but who knows what server bugs lurk..
			if (message.Count> 0)
			{
				JToken eventToken = message.SelectToken("event");
				JToken topicToken = message.SelectToken("topic");

				// The reset runs before the topic check, so a message on another topic leaves this
				// empty and nothing is published for it.
				allChanges.Clear(); // Reset changes before a presence update
				//Only concerned with presence updates on user topic (as opposed to troll topic etc)
				if (eventToken != null && topicToken != null && topicToken.ToString().StartsWith("user", StringComparison.OrdinalIgnoreCase))
				{
					//Initialise presences when presence_state message received
					if (eventToken.ToString().ToLower() == "presence_state")
					{
						InitialisePresence((JObject)message.SelectToken("payload"));
					}
					//Otherwise, check for user joins and leaves
					else if (eventToken.ToString().ToLower() == "presence_diff")
					{
						// Leaves are applied before joins, so a user who drops one socket and
						// opens another in the same diff keeps an entry and is not reported as a
						// change.
						RemovePresence((JObject)message.SelectToken("payload.leaves"));
						AddPresence((JObject)message.SelectToken("payload.joins"));
					}
				}
				//Only sent an update to the app if something has changed
				if (allChanges.Count > 0)
				{
					// A deep clone is published because allChanges is cleared and reused on the
					// next message, and subscribers may still hold the payload.
					PubSubLib.PubSub.Publish("presence_changed", new JObject() { { "changes",allChanges.DeepClone()} });
				}
			}
		}

		public bool IsUserPresent(string userId)
		{
			// A user is present exactly when they have a key; RemovePresence deletes the key once
			// the ref set is empty, so no key maps to an empty set.
			return presence.ContainsKey(userId);
		}

		//Reinitialise presence list from state object.
		private void InitialisePresence(JObject state)
		{
			//Reset whole presence object
			presence.Clear();

			//Empty states occur when all users are offline
			if (state == null)
				return;

			// Every user in the state payload is reported as a change, even one who was already
			// present before the reset.
			foreach (KeyValuePair<string,JToken> user in state)
			{
				//Grab metas section from each user. Have to assume that when phoenix disconnects from the websocket, it handles the removal of user metas as well.
				JArray metas = (JArray)user.Value.SelectToken("metas");

				string userId = user.Key;

				//Collect phx refs to identify sockets that this user has connected by
				HashSet<string> phxRefs = new HashSet<string>();
				// A "metas" entry is cast without a null check, so a user entry with no metas
				// throws here and stops the rest of the message.
				phxRefs.UnionWith(metas.Select(token => (string)token.SelectToken("phx_ref")));

				//Only users with at least one connection are added
				if (phxRefs.Count > 0)
				{
					// Add would throw on a duplicate key, but the state object's keys are unique
					// and presence was just cleared, so it cannot clash here.
					presence.Add(userId, phxRefs);
					allChanges.Add(new JObject() { { "id", userId } });
				}
			}
		}

		private void AddPresence(JObject additions)
		{
			if (additions != null)
			{
				foreach (KeyValuePair<string, JToken> user in additions)
				{
					//Grab metas section from each user. Have to assume that when phoenix disconnects from the websocket, it handles the removal of user metas as well.
					JArray metas = (JArray)user.Value.SelectToken("metas");

					string userId = user.Key;
					HashSet<string> phxRefs = new HashSet<string>();
					phxRefs.UnionWith(metas.Select(token => (string)token.SelectToken("phx_ref")).ToList());

					HashSet<string> existingPhxPRefs;
					//If there is already an entry for this user, add to their list of phx connections.
					if (presence.TryGetValue(userId, out existingPhxPRefs))
					{
						// A join for a user who is already present only adds refs and is not
						// reported, since their online status has not changed.
						existingPhxPRefs.UnionWith(phxRefs);
					}
					//Otherwise, add an entry
					else
					{
						presence.Add(userId, phxRefs);
						allChanges.Add(new JObject() { { "id",userId } });
					}
				}
			}
		}

		/// <summary>
		/// A leave for a user with no entry is ignored. A user is reported only when their last ref
		/// goes, e.g. refs {a,b} minus {a} leaves {b}, so there is no change.
		/// </summary>
		private void RemovePresence(JObject removals)
		{
			if (removals != null)
			{
				foreach (KeyValuePair<string, JToken> user in removals)
				{
					//Grab metas section from each user. Have to assume that when phoenix disconnects from the websocket, it handles the removal of user metas as well.
					JArray metas = (JArray)user.Value.SelectToken("metas");

					string userId = user.Key;
					HashSet<string> phxRefs = new HashSet<string>();
					phxRefs.UnionWith(metas.Select(token => (string)token.SelectToken("phx_ref")).ToList());

					HashSet<string> existingPhxPRefs;
					//If there is already an entry for this user, remove from their list of phx connections.
					if (presence.TryGetValue(userId, out existingPhxPRefs))
					{
						existingPhxPRefs.ExceptWith(phxRefs);
						//If no connections remain, remove the whole user.
						if (existingPhxPRefs.Count == 0)
						{
							presence.Remove(userId);
							allChanges.Add(new JObject() { { "id", userId} });
						}

					}
				}
			}
		}
	}
}
