/*
 * Shows a portrait screen of season tournaments and prizes. It plays a loading animation, fetches
 * current and completed contests and then prizes, and flattens them into one JSON array where each
 * row carries a "type" of header, contest or prize. That same array backs both the list adapter
 * and the tap handler, so a list position is also an array index. Tapping a prize opens the prize
 * screen, and tapping a started contest opens the contest screen, each with the row's JSON.
 * Showing the list marks prizes as viewed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Views;
using Newtonsoft.Json.Linq;
using Android.Graphics.Drawables;
using Turbo.Database;

namespace Turbo.Droid {
    [Activity(Label = "LTContests", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LTContests : FullscreenActivity {
        /// <summary>
        /// Flattened rows in display order; with two contests and one prize it holds [header
        /// "Tournaments", contest, contest, header "Prizes", prize], so position 4 is the prize.
        /// </summary>
        private JArray allItems;
        private JArray contestItems;
        private JArray prizeItems;
        private ListView contestsListView;

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.long_term_contests);

            ImageView loadingImage = FindViewById<ImageView>(Resource.Id.loading_image);
            Android.Views.Animations.Animation imgAnimation = Android.Views.Animations.AnimationUtils.LoadAnimation(this, Resource.Animation.image_animation);
            loadingImage.StartAnimation(imgAnimation);

            // Stays visible until AddContestsToListview hides it after both fetches finish.
            FindViewById<RelativeLayout>(Resource.Id.loading_overlay).Visibility = ViewStates.Visible;
            
            ImageButton backButton = FindViewById<ImageButton>(Resource.Id.back_button);
            backButton.Click += delegate {
                this.Finish();
            };

            // GetContests is not awaited, so OnCreate returns while the fetches run and the list
            // is filled in later.
            GetContests();
            ShowFacebookLogin();
        }

        private void ShowFacebookLogin() {
        }

        private async void GetContests() {
            this.allItems = new JArray();
            // The requests run one after the other; prizes are fetched only once contests have
            // arrived.
            this.contestItems = await LongTermContestsShared.GetSeasonContestsCurrentAndComplete();
            this.prizeItems = await LongTermContestsShared.GetPrizes();

            // Both headers are added even when a list comes back empty, leaving a header with no
            // rows under it.
            JObject row = new JObject();
            row.Add("type", (int) RowType.HEADER);
            row.Add("name", "Tournaments");
            this.allItems.Add(row);
            // The fetched objects are changed in place; each must be a JObject without a "type"
            // property already, since JObject.Add throws on a duplicate name.
            foreach(JObject contest in this.contestItems) {
                contest.Add("type", (int) RowType.CONTEST);
                this.allItems.Add(contest);
            }

            JObject prizeHeaderRow = new JObject();
            prizeHeaderRow.Add("type", (int) RowType.HEADER);
            prizeHeaderRow.Add("name", "Prizes");
            this.allItems.Add(prizeHeaderRow);
            foreach(JObject prize in this.prizeItems) {
                prize.Add("type", (int) RowType.PRIZE);
                this.allItems.Add(prize);
            }
            this.AddContestsToListview();
        }

        private void AddContestsToListview() {
            contestsListView = FindViewById<ListView>(Resource.Id.contests_list);

            // The adapter stores this same array instance, which keeps its positions aligned with
            // OnRowSelected.
            var contestsAdapter = new ContestsRowAdapter(this, this.allItems);
            contestsListView.Adapter = contestsAdapter;
            contestsListView.ItemClick += OnRowSelected;

            FindViewById<RelativeLayout>(Resource.Id.loading_overlay).Visibility = ViewStates.Gone;
            // The prizes are in front of the user now: the settings menu's badge stops counting them.
            DatabaseInterface.SetPrizesViewed();
        }

        private void OnRowSelected(object sender, AdapterView.ItemClickEventArgs e) {
            // e.Position indexes allItems directly; header rows match neither branch below, so
            // tapping one does nothing.
            JObject selectedItem = (JObject) this.allItems[e.Position];
            if ((int) selectedItem.SelectToken("type") == (int) RowType.PRIZE) {
                Intent intent = new Intent(DeviceState.currentActivity, typeof(Prizes));
                // The whole row, including the added "type" field, is passed as compact JSON under
                // the "prize" key.
                intent.PutExtra("prize", selectedItem.ToString(Newtonsoft.Json.Formatting.None));
                StartActivity(intent);
            } else if ((int) selectedItem.SelectToken("type") == (int) RowType.CONTEST) {
                // Contests that have not started are not opened; GetView hides the row image on
                // the same test, so rows without the image do nothing on tap.
                if (!LongTermContestsShared.HasContestStarted((JObject) selectedItem.SelectToken("contest"))) {
                    return;
                }
                Intent intent = new Intent(DeviceState.currentActivity, typeof(Contests));
                intent.PutExtra("contest", selectedItem.ToString(Newtonsoft.Json.Formatting.None));
                StartActivity(intent);
            }
        }
    }

    /// <summary>
    /// Renders the flattened rows, choosing the layout from each row's "type" field.
    /// </summary>
    internal class ContestsRowAdapter : BaseAdapter<JObject> {
        public JArray contestItems;
        Context rowContext;

        public ContestsRowAdapter(Context context, JArray items) {
            this.contestItems = items;
            this.rowContext = context;
        }

        public override int Count {
            get {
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
        /// Each call inflates a new view of the row's kind, so a header layout is never reused for
        /// an item row or the reverse.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) {
            View row = convertView;
 
            JObject item = (JObject) this.contestItems[position];
            if ((int) item.SelectToken("type") == (int) RowType.HEADER) {
                row = LayoutInflater.From(this.rowContext).Inflate(Resource.Layout.long_term_contest_list_header_row, null, false);
                // Minimum heights are in pixels: 70 for headers, 150 for item rows.
                row.SetMinimumHeight(70);
                string headerName = (string) item.SelectToken("name");
                TextView headerTitle = row.FindViewById<TextView>(Resource.Id.contests_title);
                headerTitle.Text = headerName;
            } else {
                row = LayoutInflater.From(this.rowContext).Inflate(Resource.Layout.long_term_contest_list_row, null, false);
                row.SetMinimumHeight(150);
                TextView rowTitle = row.FindViewById<TextView>(Resource.Id.contests_title);
                TextView rowContent = row.FindViewById<TextView>(Resource.Id.long_term_list_detail);
                if ((int) item.SelectToken("type") == (int) RowType.PRIZE) {
                    rowTitle.Text = (string) item.SelectToken("prize.description");
                    rowContent.Visibility = ViewStates.Gone;
                } else if ((int) item.SelectToken("type") == (int) RowType.CONTEST) {
                    rowContent.Visibility = ViewStates.Visible;
                    rowTitle.Text = (string) item.SelectToken("contest.name");
                    // Returns status text and a colour name; only "red" gives light red text, any
                    // other name gives light gray.
                    var contestStatus = LongTermContestsShared.GetContestState(item, AndroidLocalizer.StringForKey);
                    rowContent.Text = contestStatus.Item1;
                    if (contestStatus.Item2 == "red") {
                        rowContent.SetTextColor(Android.Support.V4.Content.ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.lightRed));
                    } else {
                        rowContent.SetTextColor(Android.Support.V4.Content.ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.lightGray));
                    }
                    if (!LongTermContestsShared.HasContestStarted((JObject) item.SelectToken("contest"))) {
                        // Invisible rather than Gone, so the image keeps its space and the row
                        // layout does not shift.
                        row.FindViewById<ImageView>(Resource.Id.list_row_image).Visibility = ViewStates.Invisible;
                    } else {
                        row.FindViewById<ImageView>(Resource.Id.list_row_image).Visibility = ViewStates.Visible;  
                    }
                }

                // The divider is hidden when the next row is a header. With [header, c0, c1,
                // header, p0], c1 at position 2 loses it because position 3 is a header, while p0,
                // the last row, keeps the layout's setting.
                if (this.contestItems.Count > position + 1) {
                    JObject nextItem = (JObject) this.contestItems[position + 1];
                    if ((int) nextItem.SelectToken("type") == (int) RowType.HEADER) {
                        row.FindViewById<ImageView>(Resource.Id.bota_list_hr).Visibility = ViewStates.Invisible;
                    }
                }
            }
            
            return row;
        }
    }
}
