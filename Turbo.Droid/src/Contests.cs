/*
 * Shows the detail screen for one season contest, built entirely from the JSON row passed in the
 * "contest" intent extra. OnCreate parses it into the contest field. It fills the title, sponsor
 * image, end time and the user's score, rank and participant count, then binds the ordered prizes
 * to ContestsAdapter with a "Prizes" header and a footer holding the sponsor image and a rules
 * link. Placing the rank marker is posted until after layout because it reads measured widths. The
 * click handlers, WonPrize and SetSliderPosition read the same parsed object later, and it is
 * reserialized for ContestPoints when the user asks to see rankings.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using FFImageLoading.Views;
using Newtonsoft.Json.Linq;
using Turbo.Droid.Extensions;

namespace Turbo.Droid {
    [Activity(Label = "Contests", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Contests : FullscreenActivity {
        ListView contestsDescListView;
        /// <summary>
        /// Parsed once in OnCreate before any handler or posted callback is attached, so every
        /// later reader sees the same object.
        /// </summary>
        JObject contest;

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.contests);

            ImageView backBtn = FindViewById<ImageView>(Resource.Id.back_image);
            backBtn.Click += delegate {
                this.Finish();
            };

            // Expects the serialized contest row from LTContests, with "contest" and "user_status"
            // objects and a "prizes" array.
            var contestStr = Intent.GetStringExtra("contest");
            this.contest = JObject.Parse(contestStr);
            // The ordered JArray is handed straight to ContestsAdapter, so adapter position 0 is
            // the first prize in this order.
            var prizes = LongTermContestsShared.GetOrderedPrizes((JArray) this.contest.SelectToken("prizes"));

            // Prefers short_name and falls back to the full name when short_name is missing or
            // empty.
            if (!this.contest.SelectToken("contest.short_name").IsNullOrEmpty()) {
                FindViewById<TextView>(Resource.Id.contests_title).Text = this.contest.SelectToken("contest.short_name").ToString();
            } else {
                FindViewById<TextView>(Resource.Id.contests_title).Text = this.contest.SelectToken("contest.name").ToString();
            }
           
            ImageViewAsync sponsor = FindViewById<ImageViewAsync>(Resource.Id.sponsor_image);
            var sponsorUrl = this.contest.SelectToken("contest.sponsor_image_url");
            // Gone rather than Invisible, so a contest without a sponsor leaves no blank space in
            // the layout.
            if (((JToken) sponsorUrl).IsNullOrEmpty()) {
                sponsor.Visibility = ViewStates.Gone;
            } else {
                sponsor.LoadUserFrameFromUrl((string) sponsorUrl);
            }

            // The end_time token is cast to DateTime and turned into a NodaTime Instant before
            // LongTermContestsShared formats it for display.
            NodaTime.Instant endTime = ((DateTime) this.contest.SelectToken("contest.end_time")).FromDateTimeForceUtc();
            FindViewById<TextView>(Resource.Id.contests_end_time).Text = LongTermContestsShared.FormatEndGametime(endTime);

            // A missing score is shown as "0". A missing rank or total is shown as empty text
            // below.
            var userScore = "0";
            if (!this.contest.SelectToken("user_status.score").IsNullOrEmpty()) {
                userScore = this.contest.SelectToken("user_status.score").ToString();
            }
            // TextFormatted is used because GetAttributedText returns styled text rather than a
            // plain string.
            FindViewById<TextView>(Resource.Id.user_score).TextFormatted = Helpers.GetAttributedText(userScore, 24);
            
            // For example, a rank of 7 reads "RANK 7"; SetSliderPosition later moves this same
            // text view horizontally.
            FindViewById<TextView>(Resource.Id.user_rank).Text = "RANK " + this.contest.SelectToken("user_status.rank")?.ToString();

            // For example, a total of 120 reads "120 Participants".
            FindViewById<TextView>(Resource.Id.total_ranks).Text = this.contest.SelectToken("user_status.total_ranks")?.ToString() + " Participants";

            this.contestsDescListView = FindViewById<ListView>(Resource.Id.contests_description_list);
            var contestsDescAdapter = new ContestsAdapter(this, prizes);
            this.contestsDescListView.Adapter = contestsDescAdapter;

            // Header first, then footer. The footer step also loads the sponsor image into the
            // footer, which reads the contest field set above.
            AddListViewHeader();
            AddListViewFooter();

            // Need to do this after the view loads.
            FindViewById<RelativeLayout>(Resource.Id.position_view).Post(() => {
                // SetSliderPosition reads the rank line's Width, which is 0 before layout, so
                // every position would collapse to x = 0 if it were called directly.
                SetSliderPosition();
            });

            FindViewById<RelativeLayout>(Resource.Id.contests_seeRanks_btn).Click += delegate {
                Intent intent = new Intent(DeviceState.currentActivity, typeof(ContestPoints));
                // ContestPoints gets the whole contest row, including user_status and prizes, as
                // compact JSON.
                intent.PutExtra("contest", this.contest.ToString(Newtonsoft.Json.Formatting.None));
                StartActivity(intent);
            };

            FindViewById<TextView>(Resource.Id.contest_prize_redeem_btn).Click += delegate {
                // Checked at tap time, so a contest with no redemption URL leaves the button
                // inert; the button only becomes visible through WonPrize.
                if (!this.contest.SelectToken("prize.redemption_url").IsNullOrEmpty()) {
                    var uri = Android.Net.Uri.Parse(this.contest.SelectToken("prize.redemption_url").ToString());
                    var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                }
            };

            // A "prize" key marks a won prize. Only then are the message and redeem button shown.
            if (this.contest["prize"] != null) {
                WonPrize();
            }
        }

        /// <summary>
        /// Fills the prize message and reveals the redeem button. For example, a description of
        /// "Gift card" gives "You won a prize! \nPlease redeem your Gift card by tapping Redeem.",
        /// with the \n breaking the line.
        /// </summary>
        private void WonPrize() {
            FindViewById<TextView>(Resource.Id.contest_prize).Text = "You won a prize! \nPlease redeem your " + this.contest.SelectToken("prize.description").ToString() + " by tapping Redeem.";
            FindViewById<TextView>(Resource.Id.contest_prize_redeem_btn).Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Places the marker along the rank line: rank 1 of 100 on a 1000 px line gives x = 1000 -
        /// 0.01*1000 = 990, so better ranks sit further right. Missing values count as 1, which
        /// gives x = 0.
        /// </summary>
        private void SetSliderPosition() {
            float listContainerWidth = FindViewById<TextView>(Resource.Id.contest_rank_line).Width;
            
            // Both default to 1, so a missing value gives a ratio of 1 rather than a division by
            // zero.
            float userRank = 1;
            float totalRanks = 1;

            if (!this.contest.SelectToken("user_status.rank").IsNullOrEmpty()) {
                userRank = (float) this.contest.SelectToken("user_status.rank");
            }

            if (!this.contest.SelectToken("user_status.total_ranks").IsNullOrEmpty()) {
                totalRanks = (float) this.contest.SelectToken("user_status.total_ranks");
            }

            // Rank 50 of 100 on a 1000 px line gives 1000 - 0.5*1000 = 500, the middle; the last
            // rank gives 0, the left edge.
            float xValue = listContainerWidth - userRank / totalRanks * listContainerWidth;
        
            // Raw pixels, not scaled by screen density.
            int offset = 80;

            TextView scoreRow = FindViewById<TextView>(Resource.Id.user_score_slider);
            // Pixel floor for the slider width set below.
            scoreRow.SetMinimumWidth(50);
            // Sets the slider to span three ranks' worth of width, e.g. 3/100 * 1000 = 30 px;
            // SetMinimumWidth keeps it at least 50.
            scoreRow.LayoutParameters.Width = (int) (3 / totalRanks * listContainerWidth);

            ImageView spinner = FindViewById<ImageView>(Resource.Id.user_score_spinner);
            // The spinner sits 80 px to the right of the rank label's x.
            spinner.SetX(xValue + offset);

            TextView userRankView = FindViewById<TextView>(Resource.Id.user_rank);
            // The rank label is the same view that shows "RANK n" from OnCreate; it is placed
            // exactly at xValue.
            userRankView.SetX(xValue);
        }

        /// <summary>
        /// The toolbar Home button closes the activity like the back image does; the base handler
        /// still runs and its result is returned.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item) {
            if (item.ItemId == Android.Resource.Id.Home) {
                Finish();
            }

            return base.OnOptionsItemSelected(item);
        }

        private void AddListViewHeader() {
            RelativeLayout header = new RelativeLayout(this);
            // ListView header rows take AbsListView.LayoutParams; the height here is 150 pixels.
            header.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, 150);
            header.SetGravity(GravityFlags.Center);

            TextView headerText = new TextView(this);
            headerText.SetTextColor(Android.Support.V4.Content.ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.completeGray));
            headerText.SetTextSize(Android.Util.ComplexUnitType.Dip, 17);
            headerText.Text = "Prizes";
            header.AddView(headerText);

            // Adding a header to the list view shifts click positions by one relative to the
            // prizes array.
            contestsDescListView.AddHeaderView(header);
        }

        private void AddListViewFooter() {
            RelativeLayout footer = new RelativeLayout(this);
            footer.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            footer.SetGravity(GravityFlags.Center);
            footer.SetHorizontalGravity(GravityFlags.Center);

            // Inflated without a parent, so the footer layout's root parameters are not applied;
            // the RelativeLayout wrapper supplies width and centering instead.
            View contestsDescFooter = LayoutInflater.From(this).Inflate(Resource.Layout.list_footer, null, false);
            footer.AddView(contestsDescFooter);
            contestsDescListView.AddFooterView(footer);

            // Searched in the activity layout after the footer is attached. It uses the same
            // sponsor URL as the top image.
            ImageViewAsync footerImage = FindViewById<ImageViewAsync>(Resource.Id.contest_footer_image);
            // This is the same token as the top sponsor image, so both images are either shown or
            // hidden together.
            var contestFooterImageUrl = this.contest.SelectToken("contest.sponsor_image_url");
            if (((JToken) contestFooterImageUrl).IsNullOrEmpty()) {
                footerImage.Visibility = ViewStates.Gone;
            } else {
                footerImage.LoadUserFrameFromUrl((string) contestFooterImageUrl);
            }

            // Looked up on the inflated footer itself. The rules page opens through ACTION_VIEW,
            // outside this activity.
            contestsDescFooter.FindViewById<TextView>(Resource.Id.see_contest_rules_btn).Click += delegate {
                var uri = Android.Net.Uri.Parse("https://rebrand.ly/contestrules");
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };
        }
    }

    /// <summary>
    /// Adapter over the contest's ordered prizes array, with one row per prize showing its rank and
    /// description.
    /// </summary>
    internal class ContestsAdapter : BaseAdapter<JObject> {
        public JArray contestItems;
        Context rowContext;

        public ContestsAdapter(Context context, JArray items) {
            this.contestItems = items;
            this.rowContext = context;
        }

        public override int Count {
            get {
                // Counts only prizes; the header and footer rows added by the activity are not
                // included here.
                return this.contestItems.Count;
            }
        }

        public override long GetItemId(int position) {
            return position;
        }

        public override JObject this[int position] {
            get {
                return (JObject) this.contestItems[position];
            }
        }

        /// <summary>
        /// Builds a new row from contests_list_row on every call. The convertView value is replaced
        /// before use, so a recycled row is never reused.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) {
            View row = convertView;
 
            JObject item = (JObject) this.contestItems[position];

            row = LayoutInflater.From(this.rowContext).Inflate(Resource.Layout.contests_list_row, null, false);

            row.SetMinimumHeight(150);

            // The rank token is shown as its string form; for example, 1 becomes "1".
            string numPosition = item.SelectToken("rank").ToString();
            row.FindViewById<TextView>(Resource.Id.contests_list_row_position).Text = numPosition;

            var description = item.SelectToken("description").ToString();
            row.FindViewById<TextView>(Resource.Id.contests_list_row_title).Text = description;

            // Only the first five prize rows keep their position badge background; rows from index
            // 5 on get a transparent fill.
            if (position >= 5) {
                TextView listRowPos = row.FindViewById<TextView>(Resource.Id.contests_list_row_position);
                // The cast requires the badge's current background drawable to be a
                // GradientDrawable; any other drawable type throws.
                GradientDrawable gd = (GradientDrawable) listRowPos.Background.Current;
                gd.SetColor(Color.Transparent);
            }

            return row;
        }
    }
}
