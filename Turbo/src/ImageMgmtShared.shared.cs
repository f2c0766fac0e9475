/*
 * Builds asset URLs by inserting ids into fixed CDN path templates, one template for sponsor logos
 * and three for the kinds of athlete image, and exposes the sorted athlete list for preloading.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Turbo
{
    public class ImageMgmtShared
    {
		public static string GetSponsorLogoUrl(string logoName)
        {
			return String.Format("https://www.cdn-assets.example/inplay_assets/sponsor_images/{0}.png", logoName);
        }

        public static string GetAthleteHeadUrl(string teamId, string athleteId)
        {
            // Values are inserted as given, without escaping; team 5 and athlete 12 give
            // ".../team5/athlete12/head.png".
            return String.Format("https://www.cdn-assets.example/inplay_assets/athlete_images/team{0}/athlete{1}/head.png", teamId, athleteId);
        }

        public static string GetAthleteTorsoUrl(string teamId, string athleteId)
        {
            return String.Format("https://www.cdn-assets.example/inplay_assets/athlete_images/team{0}/athlete{1}/torso.png", teamId, athleteId);
        }

        public static string GetAthleteActionUrl(string teamId, string athleteId)
        {
            return String.Format("https://www.cdn-assets.example/inplay_assets/athlete_images/team{0}/athlete{1}/action.png", teamId, athleteId);
        }

        public static JArray GetAthletesHeadForPreload()
        {
            TurboState appState = ApplicationState.TurboState;
            // Returns the athlete list unchanged; no URLs are built here.
            JArray athletes = appState.athletesGameData.GetSortedAthletesList();
            return athletes;
        }
    }
}
