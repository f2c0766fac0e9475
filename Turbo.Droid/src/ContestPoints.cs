/*
 * Shows a portrait screen that lists a contest's per-game points. The contest arrives as a JSON
 * string in the launching intent's "contest" extra. OnCreate sets the fixed title and description
 * texts, parses that string into the contest field, and then calls AddListViewFooter.
 * AddListViewFooter fetches the points array, binds it to the list through ContestsPointsAdapter,
 * and appends a footer row that holds the total score. The adapter turns each array entry into one
 * inflated row showing its ordinal, its matchup text and its score.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Android.Graphics;
using Android.Support.V4.Content;

namespace Turbo.Droid
{
  [Activity(Label = "ContestPoints", ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait)]
  public class ContestPoints : FullscreenActivity
  {
    ListView contestsPointsListView;
    JObject contest = new JObject();
    internal JArray contestPoints;

    protected override void OnCreate (Bundle savedInstanceState)
    {
      base.OnCreate (savedInstanceState);
      SetContentView (Resource.Layout.home_contest_points);

      var _back_contest_point = FindViewById<ImageView>(Resource.Id.back_contest_point);
      _back_contest_point.Click += (sender, e) => {
        Finish();
      };

      var _txt_contest_point_title = FindViewById<TextView>(Resource.Id.txt_contest_point_title);
      _txt_contest_point_title.Text = "Tournament Points";

      var _txt_contest_point_description = FindViewById<TextView>(Resource.Id.txt_contest_point_description);
      _txt_contest_point_description.Text = "Tournament points are the sum of your Fan Points in the 5 best games.";

      // The launching code must supply the "contest" extra as a JSON object string, because it is
      // parsed here with no fallback.
      string this_contest = Intent.GetStringExtra ("contest");
      contest = JObject.Parse(this_contest);
      AddListViewFooter();
    }

    public override bool OnOptionsItemSelected (IMenuItem item)
    {
      // The Home (up) item closes the screen, and the base handler still runs for every item.
      if (item.ItemId == Android.Resource.Id.Home) {
        Finish ();
      }
      return base.OnOptionsItemSelected (item);
    }

    void AddListViewFooter() {
      // get scale of screeen app is being ran on
      var scale = Resources.DisplayMetrics.Density;
      // - 30 dp
      var pixelMargin20 = (int) (30 * scale);

      var tempLayout = new RelativeLayout (this);
      // The footer height is 150 raw pixels, not scaled by density, matching the 150 minimum
      // height that GetView sets on each row.
      var tempLayoutParams = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, 150);
      tempLayout.LayoutParameters = tempLayoutParams;
      tempLayout.SetGravity(GravityFlags.Center);

      // The array is fetched before the hairline check below and is reused as the adapter's data,
      // so the count tested there is the count the list shows.
      contestPoints = LongTermContestsShared.GetContestPointsList(contest);

      var _line_header = new ImageView(this);
      var _line_layout_params = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
      // A height of 1 turns the ImageView into a one-pixel divider filled with the hairline
      // colour.
      _line_layout_params.Height = 1;
      _line_layout_params.SetMargins(pixelMargin20, 0, pixelMargin20, 0);
      _line_header.SetBackgroundColor (new Color (ContextCompat.GetColor(this, Resource.Color.hairlinecolor) ));
      _line_header.LayoutParameters = _line_layout_params;
      // With no games the divider is left out and the footer shows only the Total row.
      if (contestPoints.Count > 0) {
        tempLayout.AddView (_line_header);
      }

      var _total_title = new TextView (this);
      var _total_title_layout_params = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
      _total_title_layout_params.AddRule (LayoutRules.AlignParentLeft);
      _total_title_layout_params.AddRule (LayoutRules.CenterVertical);
      var _total_title_pixel_top_margin = (int) (scale * 15);
      _total_title_layout_params.SetMargins(pixelMargin20, _total_title_pixel_top_margin, 0, 0);
      _total_title.LayoutParameters = _total_title_layout_params;
      _total_title.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.mediumfontcolor));
      _total_title.SetTextSize(Android.Util.ComplexUnitType.Dip, 16f);
      _total_title.Text = "Total";
      tempLayout.AddView(_total_title);

      var _total_score = new TextView (this);
      var _total_score_layout_params = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
      _total_score_layout_params.AddRule (LayoutRules.AlignParentRight);
      _total_score_layout_params.AddRule (LayoutRules.CenterVertical);
      _total_score_layout_params.SetMargins(0, 0, pixelMargin20, 0);
      _total_score.LayoutParameters = _total_score_layout_params;
      _total_score.SetTextSize(Android.Util.ComplexUnitType.Dip, 26f);
      // A missing user_status.score token casts to null and is shown as "0", formatted through the
      // same helper and argument as each row's score.
      var contest_score = (string)contest.SelectToken ("user_status.score");
      contest_score = contest_score != null ? contest_score : "0";
      _total_score.TextFormatted = Helpers.GetAttributedText (contest_score, 16);
      _total_score.SetTextColor(ContextCompat.GetColorStateList(DeviceState.currentActivity, Resource.Color.mediumfontcolor));
      tempLayout.AddView(_total_score);

      contestsPointsListView = FindViewById<ListView> (Resource.Id.contest_points_listview);
      ContestsPointsAdapter adapter = new ContestsPointsAdapter (this, contestPoints);
      contestsPointsListView.Adapter = adapter;
      // The footer is added as a list item, so it scrolls along after the last game row.
      contestsPointsListView.AddFooterView (tempLayout);
    }
  }

  /// <summary>
  /// Exposes a JArray as list rows; every entry must be a JObject, or the casts in the indexer and
  /// GetView throw.
  /// </summary>
  class ContestsPointsAdapter: BaseAdapter<JObject>
  {
    public JArray items;
    private Context rowContext;

    public ContestsPointsAdapter(Context context, JArray _items)
    {
      items = _items;
      rowContext = context;
    }

    public override int Count
    {
      get { return items.Count; }
    }

    public override long GetItemId (int position)
    {
      // The position doubles as the id, because no id is read from the entries.
      return position;
    }

    public override JObject this [int position]
    {
      get {
        return (JObject)items [position];
      }
    }

    public override View GetView(int position, View convertView, ViewGroup parent)
    {
      var item = (JObject)items [position];
      View row = convertView;

      // A new row is inflated on every call, replacing whatever convertView held.
      row = LayoutInflater.From(rowContext).Inflate(Resource.Layout.home_contest_points_row, null, false);
      row.SetMinimumHeight(150);

      // populate row with data from JArray using standard XML layout ids

      var number = (position + 1).DisplayWithOrdinal();

      // Rows are numbered from one, so position 0 is passed to DisplayWithOrdinal as 1.
      row.FindViewById<TextView> (Resource.Id.contest_points_list_row_fcpgame_no).Text = number;
      row.FindViewById<TextView> (Resource.Id.contest_points_list_row_matchup).Text = LongTermContestsShared.FormatMatchupGametime (item);
      // An entry without a score token makes ToString throw on null.
      row.FindViewById<TextView> (Resource.Id.contest_points_list_row_score).TextFormatted = Helpers.GetAttributedText (item.SelectToken ("score").ToString(), 16);

      return row;
    }
  }
}
