/*
 * Shows the detail screen for one won prize, built from the JSON in the "prize" intent extra. It
 * fills a header from LongTermContestsShared.FormatMatchup, a subheader from the prize type, and
 * the prize description. It then wires two buttons: redeem opens the prize's redemption URL, and
 * the other opens a fixed contests web page. The back image and the toolbar Home button both
 * finish the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;

namespace Turbo.Droid {
    [Activity(Label = "Prizes", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Prizes : FullscreenActivity {

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.long_term_prize);
           
            ImageView backBtn = FindViewById<ImageView>(Resource.Id.back_image);
            backBtn.Click += delegate {
                this.Finish();
            };

            // Expects the prize JSON that LTContests passes, with a nested "prize" object.
            var prizeStr = Intent.GetStringExtra("prize");
            var prize = JObject.Parse(prizeStr);
            // Writes the parsed prize JSON to the console output.
            Console.WriteLine(prize.ToString());

            FindViewById<TextView>(Resource.Id.prize_detail_header).Text = LongTermContestsShared.FormatMatchup(prize);
            // The raw prize.type string is passed to FormatGameType for display.
            FindViewById<TextView>(Resource.Id.prize_detail_subheader).Text = LongTermContestsShared.FormatGameType(prize.SelectToken("prize.type").ToString());
            FindViewById<TextView>(Resource.Id.contests_list_row_title).Text = prize.SelectToken("prize.description").ToString();
            FindViewById<TextView>(Resource.Id.contest_prize_redeem_btn).Click += delegate {
                // The redeem button does nothing when no redemption URL is present.
                if (!prize.SelectToken("prize.redemption_url").IsNullOrEmpty()) {
                    var uri = Android.Net.Uri.Parse(prize.SelectToken("prize.redemption_url").ToString());
                    var intent = new Intent(Intent.ActionView, uri);
                    base.StartActivity(intent);
                }
            };

            // Opens the same fixed web page for every prize, through ACTION_VIEW.
            FindViewById<TextView>(Resource.Id.prize_detail_view_contests_btn).Click += delegate {
                var uri = Android.Net.Uri.Parse("http://contests.example/inplay");
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };
        }

        /// <summary>
        /// Home closes the screen; the base handler still runs and its result is returned.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item) {
            if (item.ItemId == Android.Resource.Id.Home) {
                Finish();
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
