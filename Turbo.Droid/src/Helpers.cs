/*
 * Static helpers shared by the Android screens: login-state checks over
 * ApplicationState.TurboState.userInfo, SpannableString builders that shrink part of a number or
 * label, team logo and color lookups, and small device, network and prize utilities. Team colors
 * are read from asset files on first request and kept in the static allTeamColors object, so later
 * calls for the same id return that same JObject. Several helpers use DeviceState.currentActivity
 * for assets and drawables, so they need a current activity. The login checks build on each other:
 * IsUserLoggedIn and IsFacebookAuthenticated both go through HasValidFacebookLoginInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Ads.Identifier;
using Android.OS;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Svg.Platform;
using FFImageLoading.Views;
using FFImageLoading.Transformations;
using Firebase;
using Firebase.Messaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PubSubLib;
using Turbo.Database;
using Java.Interop;
using Android.Text;
using Android.Net;
using Android.Text.Style;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Media;
using System.Net.NetworkInformation;
using System.Net;
using Turbo.Droid.Extensions;
using Plugin.CurrentActivity;
using static Android.Views.View;
using static Android.Support.V4.App.ActivityCompat;
using Android.Support.V4.App;
using Plugin.InAppBilling;
using Calligraphy;
using Android.Support.V7.Widget;

namespace Turbo.Droid
{
    public static class Helpers
    {
        /// <summary>
        /// Cache mapping team id to a JObject holding PRIMARY_COLOR and SECONDARY_COLOR. Only
        /// GetTeamColors fills it, and only after a successful asset read; being static, it lives
        /// for the whole process.
        /// </summary>
        public static JObject allTeamColors = new JObject(); 

        public static void BindDeviceId(Context baseContext, Action<string> binder)
        {
            // The advertising id lookup runs in a new task, so binder is called on a background
            // thread, not the caller's. An exception from the lookup stays inside the task and
            // binder is not called.
            Task.Factory.StartNew(() => 
            {
                var adInfo = AdvertisingIdClient.GetAdvertisingIdInfo(baseContext);
                var id = adInfo.Id;
                binder(id);
            });
        }

		/// <summary>
		/// Fills dict from the IPv4 addresses of Ethernet and Wi-Fi interfaces. Each key is added
		/// only if absent, so the first matching address wins and values already in dict are kept;
		/// with two Wi-Fi addresses, only the first one's IP and mask are recorded. "Data
		/// connection" holds the NetworkInterfaceType enum value, not a string.
		/// </summary>
		public static void ObtainNetworkInfo(Dictionary<string, object> dict)
		{
			foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet || networkInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
				{
					foreach (UnicastIPAddressInformation addrInfo in networkInterface.GetIPProperties().UnicastAddresses)
					{
						if (addrInfo.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
						{
							IPAddress ipAddr = addrInfo.Address;
							// An exception from any of these lookups is swallowed, keeping the
							// keys added before it, and the loop moves on to the next address.
							try
							{
                                if (!dict.ContainsKey("IP address")) dict.Add("IP address", ipAddr.ToString());
                                if (!dict.ContainsKey("Subnet mask")) dict.Add("Subnet mask", addrInfo.IPv4Mask.ToString());
                                if (!dict.ContainsKey("Data connection")) dict.Add("Data connection", networkInterface.NetworkInterfaceType);
							}
							catch (Exception e) { }
						}
					}
				}
			}
		}

        public static void SubscribeToFirebaseTopic(Context context, string topic)
        {
            // With no FirebaseApp initialized for this context, the call does nothing.
            if (FirebaseApp.GetApps(context).Count > 0)
            {
                FirebaseMessaging.Instance.SubscribeToTopic(topic);
            }
		}

        /// <summary>
        /// A user counts as logged in with either a Facebook id or a non-empty auth_token in
        /// userInfo. Unlike IsUserMeltaniaAuthenticated, this method reads userInfo without a null
        /// check.
        /// </summary>
        public static bool IsUserLoggedIn()
        {
            bool isLoggedIn = false;

			if (Helpers.HasValidFacebookLoginInfo())
			{
				return true;
			}
			else if (!ApplicationState.TurboState.userInfo.SelectToken("auth_token").IsNullOrEmpty())
			{
				return true;
			}

            return isLoggedIn;
        }

        /// <summary>
        /// Gives the same result as HasValidFacebookLoginInfo: it checks only the stored
        /// facebook_id, not the Facebook SDK token.
        /// </summary>
        public static bool IsFacebookAuthenticated()
        {
			if (Helpers.HasValidFacebookLoginInfo())
			{
				return true;
			}

            return false;
        }

        public static bool IsUserMeltaniaAuthenticated()
        {
            // The ?? true makes a null userInfo count as not authenticated, so this check can run
            // before login data is loaded.
            if (!(ApplicationState.TurboState.userInfo?.SelectToken("auth_token").IsNullOrEmpty() ?? true))
            {
                return true;
            }

            return false;
        }

        public static bool HasValidFacebookAccessToken()
        {
            bool isValid = false;

            // Valid only when both hold: the Facebook SDK has a current access token and userInfo
            // has a non-empty facebook_id. A missing facebook_id becomes "" and fails the length
            // test.
            if (Xamarin.Facebook.AccessToken.CurrentAccessToken != null)
            {
                string fbId = ApplicationState.TurboState.userInfo.SelectToken("facebook_id")?.ToString() ?? "";
                isValid = fbId.Length > 0;
            }

            return isValid;
        }

        public static bool HasValidFacebookLoginInfo()
        {
            bool isValid = false;

            // Looks only at the stored facebook_id, so a user can pass this without a live
            // Facebook SDK token; userInfo must be non-null.
            if (!(ApplicationState.TurboState.userInfo.SelectToken("facebook_id").IsNullOrEmpty()))
            {
                string fbId = ApplicationState.TurboState.userInfo.SelectToken("facebook_id").ToString();
                isValid = fbId.Length > 0;
            }

            return isValid;
        }

        /// <summary>
        /// The period number is drawn at normal size and the suffix from Ordinal at 12 dp, with the
        /// span covering exactly the characters after the number. qString cannot be null here, so
        /// only a null suffix takes the plain branch.
        /// </summary>
        public static SpannableString GetGameClockAttributedText(int period)
        {
            string qString = period.ToString();
            string oString = period.Ordinal();
            if (qString != null && oString != null)
            {
                SpannableString spann = new SpannableString(qString + oString);
                spann.SetSpan(new AbsoluteSizeSpan(12, true), qString.Length, qString.Length + oString.Length, SpanTypes.ExclusiveExclusive);
                return spann;
            }
            else
            {
                return new SpannableString(qString + oString);
            }
        }

        /// <summary>
        /// get attributedText string
        /// </summary>
        /// <returns>The attditrAttributed text.</returns>
        /// <param name="str">String.</param>
        /// <param name="smallSize">Small size.</param>
        public static SpannableString GetAttributedText(string str, int smallSize)
        {
            if (str != null && str.Length > 0)
            {
                // str must parse as a number under the current culture, or double.Parse throws;
                // null or empty input is returned unstyled. N2 rounds to two decimals and adds
                // group separators, so with "." as the decimal separator, "1234.5" becomes
                // "1,234.50" and the span shrinks "50" to smallSize dp.
                double doubleStr = double.Parse(str);
                str = doubleStr.ToString("N2");
                SpannableString spann = new SpannableString(str);
                if (str.IndexOf(".") != -1)
                {
                    spann.SetSpan(new AbsoluteSizeSpan(smallSize, true), str.IndexOf(".") + 1, str.Length, SpanTypes.ExclusiveExclusive);
                }
                return spann;
            }
            else
            {
                return new SpannableString(str);
            }
        }

        /// <summary>
        /// get OnFire attributedText string
        /// </summary>
        /// <returns>OnFire attributedtext string.</returns>
        /// <param name="str">String.</param>
        /// <param name="smallSize">Small size.</param>
        public static SpannableString GetOnFireAttributedText(string str1, string str2, int smallSize)
        {
            // str2 is appended after str1 and drawn at smallSize dp. If either is null,
            // concatenation treats it as empty and no span is set.
            if (str1 != null && str2 != null)
            {                
                SpannableString spann = new SpannableString(str1 + str2);
                spann.SetSpan(new AbsoluteSizeSpan(smallSize, true), str1.Length, str1.Length + str2.Length, SpanTypes.ExclusiveExclusive);
                return spann;
            }
            else
            {
                return new SpannableString(str1 + str2);
            }
        }

        /// <summary>
        /// Team's logo
        /// We currently have 2 separate sets of team logos, which include contest major logos, 
        /// scheduele logos and in play logos. The previous set of logos will be replaced soon by
        /// our new logos, but for now we want to maintain both sets for the sake of consistency across
        /// multiple platforms. Once we fully transition to the new logos, we won't need prefix anymore
        /// and should pass in an empty string '' for it.
        /// </summary>
        /// <returns>id of the team logo.</returns>
        /// <param name="context">Context.</param>
        /// <param name="teamId">Team Id.</param>
        /// <param name="prefix">Prefix of team logos.</param>
        public static int GetTeamLogoResource(Context context, string teamId, string prefix)
        {
            // WNBA games use one shared logo for every team. Otherwise the drawable name is prefix
            // followed by the team id, so prefix p with id 12 looks up p12. GetIdentifier returns
            // 0 when no drawable has that name.
            if (ApplicationState.TurboState.gameType == MELTANIAGameType.WNBA)
            {
                return context.Resources.GetIdentifier("wnba_logo", "drawable", context.PackageName);
            }
            else
            {
                return context.Resources.GetIdentifier(prefix + teamId, "drawable", context.PackageName);
            }
        }

        /// <summary>
        /// The alternate Team logo
        /// </summary>
        public static int GetAlternateTeamLogoResource(Context context, string teamId, string prefix)
        {
            if (ApplicationState.TurboState.gameType == MELTANIAGameType.WNBA)
            {
                return context.Resources.GetIdentifier("wnba_logo", "drawable", context.PackageName);
            }
            // Teams flagged by ScheduleShared get the same name with "_alt" appended; all others
            // fall back to the regular logo name.
            if (ScheduleShared.TeamHasAlerternateLogo(teamId))
            {
                return context.Resources.GetIdentifier(prefix + teamId + "_alt", "drawable", context.PackageName);
            }
            else
            {
                return context.Resources.GetIdentifier(prefix + teamId, "drawable", context.PackageName);
            }
        }

        /// <summary>
        /// Get Team colors
        /// </summary>
        public static JObject GetTeamColors(string teamId)
        {
            // A cached entry is returned as the same JObject instance, so a caller that edits it
            // changes the cache. An empty teamId skips the cache and reads the file every time.
            if (teamId.Length > 0 && allTeamColors.SelectToken(teamId) != null)
                return (JObject)allTeamColors.SelectToken(teamId);

			// Black and white are the fallback, returned when the asset is missing or cannot be
			// read.
			JObject defaultColor = new JObject();
            defaultColor.Add("PRIMARY_COLOR", "#000000");
            defaultColor.Add("SECONDARY_COLOR", "#FFFFFF");
            
			try
			{
                // The file comes from the current activity's assets; team id 12 reads
                // teams/team12/meta.strings.txt.
                string fileName = "teams/team" + teamId + "/meta.strings.txt";
                
                using (var sr = new StreamReader(DeviceState.currentActivity.Assets.Open(fileName)))
	            {
	                string line;
                    while ((line = sr.ReadLine()) != null)
                    {
		                if (line.Contains("PRIMARY_COLOR"))
		                {
                            // index lands one past '#', so index-1 is the '#' itself and seven
                            // characters give "#" plus six hex digits: PRIMARY_COLOR = "#1D428A"
                            // yields #1D428A. On a line without '#', IndexOf returns -1, Substring
                            // throws, and the catch returns the defaults.
                            int index = line.IndexOf("#") + "#".Length;
                            string primaryColor = line.Substring(index-1, 7);
                            defaultColor["PRIMARY_COLOR"] = primaryColor;
	                    	// continue stops a line that names both keys from also setting the
	                    	// secondary color. A later matching line overwrites an earlier one.
	                    	continue;
		                }
		                if (line.Contains("SECONDARY_COLOR"))
		                {
                            int index = line.IndexOf("#") + "#".Length;
                            string secondaryColor = line.Substring(index-1, 7);
                            defaultColor["SECONDARY_COLOR"] = secondaryColor;
		                }
                    }
                }
				
                // Only a fully read file is cached. JObject.Add throws on a key already present,
                // and the catch then returns the colors read this time.
                allTeamColors.Add(teamId, defaultColor);
                return defaultColor;
			}
			catch (Exception e)
			{
                // Failures are not cached, so the next call for this team tries the asset again.
                return defaultColor;
            }
        }


        /// <summary>
        /// Convert drawable to base64 string
        /// </summary>
        /// <returns>base64 string.</returns>
        /// <param name="drawableResource">Drawable resource.</param>
        public static string ConvertDrawableToBase64String(int drawableResource)
        {
            // The drawable must be a BitmapDrawable; vector and other drawable types throw at the
            // cast.
            var drawable = ContextCompat.GetDrawable(DeviceState.currentActivity, drawableResource);
            var bitmap = ((BitmapDrawable)drawable).Bitmap;

            byte[] bitamapData;

            using (var memoryStream = new MemoryStream())
            {
                // PNG is lossless, so the quality argument 0 does not degrade the image.
                bitmap.Compress(Bitmap.CompressFormat.Png, 0, memoryStream);
                bitamapData = memoryStream.ToArray();
            }

            var base64String = Convert.ToBase64String(bitamapData);
            // The data: URI prefix lets the string be used wherever an image URL is expected.
            base64String = string.Format("data:image/png;base64,{0}", base64String);

            return base64String;
        }

        /// <summary>
        /// Gets the whole number from a decimal number
        /// </summary>
        public static string GetWholeNumber(double num)
        {
            int wholeNumber;
            // The cast truncates toward zero: 7.9 gives "7" and -7.9 gives "-7".
            wholeNumber = (int)num;

            return wholeNumber.ToString();
		}

		/// <summary>
		/// Gets the decimal number from a decimal number
		/// </summary>
		public static string GetDecimalNumber(double pts, int precision = 10)
		{
            // With the default precision this keeps one truncated digit: for 12.37, interpolation
            // is about 0.37, times 10 is 3.7, and the cast gives ".3".
            var interpolation = pts - (int)pts;
            int decimalPart = (int)(interpolation * precision);

            return $".{decimalPart}";
		}

        /// <summary>
        /// Get Team primary color
        /// </summary>
        /// <param name="teamId">Team Id</param>
        public static string GetTeamPrimaryColor(string teamId)
        {
            // Both color getters go through GetTeamColors, so they share its cache and defaults
            // and always get a value.
            JObject teamColors = GetTeamColors(teamId);
            return teamColors.SelectToken("PRIMARY_COLOR").ToString();
        }

		/// <summary>
		/// Get Team secondary color
		/// </summary>
		/// <param name="teamId">Team Id</param>
		public static string GetTeamSecondaryColor(string teamId)
		{
			JObject teamColors = GetTeamColors(teamId);
			return teamColors.SelectToken("SECONDARY_COLOR").ToString();
		}

        /// <summary>
        /// Gets the number of unviewed prizes.
        /// </summary>
        /// <returns>The number of unviewed prizes.</returns>
		internal static int GetNumberOfUnviewedPrizes(JArray prizes)
        { 
            // Each prize is written to the local database before the count is read. Every entry
            // needs prize.id, because the explicit int cast throws when that token is missing.
            foreach (JObject prize in prizes)
            {
                int prizeId = (int)prize.SelectToken("prize.id");
                string prizeUrl = (string)prize.SelectToken("prize.redemption_url");
                string prizeDescription = (string)prize.SelectToken("prize.description");
                DatabaseInterface.AddNewPrize(prizeId, prizeUrl, prizeDescription);
            }
            // The count comes from DatabaseInterface.GetNumberOfPrizesViewed, not from the prizes
            // array.
            return DatabaseInterface.GetNumberOfPrizesViewed();
        }

        public static bool ShowDebugUserId()
        {
            var debug = DatabaseInterface.GetDebug();
            // With no debug record in the database, the result is false.
            bool showDebug = (debug != null && debug.ShowUserId);
            return showDebug;
        }
    }
}
