/*
 * Manages the current user record in ApplicationState.TurboState.userInfo through the REST layer.
 * Each call sends the device id, replaces userInfo only on a 200 response, and returns null when
 * there is no response. GetUser is the entry point: a 401 leads to CreateUser, then any pending
 * push token is uploaded, then delayed deep links are routed. Facebook calls always return null
 * and report their outcome only through PubSub messages, so listeners must be subscribed
 * beforehand. A lock guards the pending push token so that only one caller takes and uploads it.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PubSubLib;
using Uniforms.Amplitude;

namespace Turbo
{
	public static class UserShared
	{
		public static readonly Object PushTokenLock = new Object();

		public static async Task<JObject> GetUser(string pushTokenForNewUser)
		{
			var turboState = ApplicationState.TurboState;
			var userInfoBody = await RestInterface.GetUser(turboState.DeviceId);
			if(userInfoBody != null)
			{
				var statusCode = (int)userInfoBody["statusCode"];
				JObject result = null;
				// A code other than 401 or 200 leaves result null but keeps the previous userInfo.
				// Deep-link routing still runs for any non-null response.
				if (statusCode == 401) // Not found
				{
					result = await CreateUser(pushTokenForNewUser);
				}
				else if (statusCode == 200)
				{
					turboState.userInfo = (JObject)userInfoBody.GetValue("body");
					AmplitudeEventProperties.UsernameCreated(turboState.userInfo);
					result = turboState.userInfo;
				}

				// If the push token is not null, we need to make sure we send it down
				if (result != null && turboState.pushToken != null)
				{
					// CreateUser stores the new user's token in pushToken, so a new user's token
					// is uploaded here too.
					await UpdatePushNotificationToken();
				}

				DeeplinkRouter.RouteDelayedDeeplink();

				return result;
			}

			// Only a missing response clears the stored user.
			turboState.userInfo = null;
			return null;
		}

		public static async Task<JObject> CreateUser(string pushToken)
		{
			var turboState = ApplicationState.TurboState;
			var createUserPostBody = await RestInterface.CreateUser(turboState.DeviceId, turboState.deviceOs, turboState.sport);
			if (createUserPostBody == null)
			{
				return null;
			}

			if ((int)createUserPostBody["statusCode"] == 200)
			{
				turboState.userInfo = (JObject)createUserPostBody.GetValue("body");
				// A null argument keeps any token already pending, rather than clearing it.
				if (pushToken != null)
				{
					turboState.pushToken = pushToken;
				}

				PubSub.Publish("CheckFacebookAccount", null);
				AmplitudeEventProperties.UsernameCreated(turboState.userInfo);
			}

			// On a non-200 code this returns whatever userInfo already held, possibly null.
			return turboState.userInfo;
		}

		public static async Task<JObject> ClearExternalAuth()
		{
			var turboState = ApplicationState.TurboState;
			var updateUserPostBody = await RestInterface.ClearExternalAuth(turboState.DeviceId);
			if (updateUserPostBody == null)
			{
				return null;
			}

			if ((int)updateUserPostBody["statusCode"] == 200)
			{
				turboState.userInfo = (JObject)updateUserPostBody.GetValue("body");
			}

			return turboState.userInfo;
		}

		public static string GetMyUserId()
		{
			var turboState = ApplicationState.TurboState;
			// When userInfo is null, the ?. chain yields null and ?? false makes the check fail,
			// so this returns null instead of throwing.
			if (!turboState.userInfo?.SelectToken("id").IsNullOrEmpty() ?? false)
			{
				return turboState.userInfo.SelectToken("id").ToString();
			}

			return null;
		}

		public static string GetMyVendorId()
		{
			var turboState = ApplicationState.TurboState;
			if (!turboState.userInfo.SelectToken("vendor_id").IsNullOrEmpty())
			{
				return turboState.userInfo.SelectToken("vendor_id").ToString();
			}

			return null;
		}

		public static async Task<JObject> UpdatePushNotificationToken()
		{
			var turboState = ApplicationState.TurboState;
			string pushNotificationToken = null;
			lock (PushTokenLock)
			{
				// Reading and clearing the token under the lock lets only one concurrent caller
				// take a given token. The request runs after the lock because await cannot appear
				// inside a lock block.
				if (turboState.pushToken == null)
				{
					// No token to record
					return null;
				}

				// Grab the token
				pushNotificationToken = turboState.pushToken;
				turboState.pushToken = null;
			}

			// The token was cleared before this request, so it is not put back if the response is
			// null or not 200.
			var updateUserPostBody = await RestInterface.UpdatePushNotificationToken(turboState.DeviceId, turboState.deviceOs, pushNotificationToken);
			if (updateUserPostBody == null)
			{
				return null;
			}

			if ((int)updateUserPostBody["statusCode"] == 200)
			{
				turboState.userInfo = (JObject)updateUserPostBody.GetValue("body");
			}

			return turboState.userInfo;
		}

		public static async Task<JObject> UpdateUserFacebookToken(string fbAccessToken, string fbId)
		{
			var turboState = ApplicationState.TurboState;
			var updateUserPostBody = await RestInterface.UpdateUserFacebookAccessToken(turboState.DeviceId, fbAccessToken);
			if (updateUserPostBody == null)
			{
				return null;
			}

			var statusCode = (int)updateUserPostBody["statusCode"];
			if (statusCode == 200)
			{
				turboState.userInfo = (JObject)updateUserPostBody.GetValue("body");
				PubSub.Publish("AccountLoggedIn", turboState.userInfo);
			}
			else if (statusCode == 422)
			{
				// This Facebook account is already in use
				PubSub.Publish("SocialAccountInUse", turboState.userInfo);
			}
			else
			{
				ErrorHandling.PublishCustomErrorMessage("Error with Facebook authentication.");
				PubSub.Publish("AccountLoginFailed", null);
			}

			// Can't use these values after a login.  We have to check for user login after
			return null;
		}

		public static async Task<JObject> RetrieveFacebookAccount(string fbAccessToken, string fbId)
		{
			var turboState = ApplicationState.TurboState;
			var updateUserPostBody = await RestInterface.RetrieveFacebookAccount(turboState.DeviceId, fbAccessToken, fbId);
			if (updateUserPostBody == null)
			{
				return null;
			}

			var statusCode = (int)updateUserPostBody["statusCode"];
			if (statusCode == 200)
			{
				turboState.userInfo = (JObject)updateUserPostBody.GetValue("body");
				PubSub.Publish("AccountLoggedIn", turboState.userInfo);
			}
			else
			{
				ErrorHandling.PublishCustomErrorMessage("Error with Facebook account retrieval.");
				PubSub.Publish("AccountLoginFailed", null);
			}

			// Can't use these values after a login.  We have to check for user login after
			return null;
		}

		public static bool ValidateUserExists(bool publishError = true)
		{
			var turboState = ApplicationState.TurboState;
			// Fails when there is no user or the user's "id" is empty. publishError decides
			// whether the user sees an error message.
			if (turboState.userInfo == null || turboState.userInfo.SelectToken("id").IsNullOrEmpty())
			{
				if (publishError)
				{
					ErrorHandling.PublishCustomErrorMessage("Could not retreive User Account.  Please restart application and try again.");
				}
				return false;
			}

			return true;
		}

		public static string GetLocalUserDisplayName()
		{
			var userInfo = ApplicationState.TurboState.userInfo;
			var displayName = "anonymous";
			// When userInfo is null, the first test is false, so the second test, which
			// dereferences userInfo, never runs.
			if ((!userInfo?.SelectToken("facebook_info").IsNullOrEmpty() ?? false)
				&& !userInfo.SelectToken("facebook_info.name").IsNullOrEmpty())
			{
				displayName = userInfo.SelectToken("facebook_info.name").ToString();
			}

			return displayName;
		}
	}
}
