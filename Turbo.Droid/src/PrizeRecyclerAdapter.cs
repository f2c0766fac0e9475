/*
 * Shows a JSON array of prize entries in a RecyclerView, one inflated item_prize_matchup row per
 * element. OnBindViewHolder treats each element as a JSON object and writes its game and quarter
 * values as text into the two labels that PrizeViewHolder looked up once, when the row was
 * created.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Turbo.Droid.Views;

namespace Turbo.Droid
{
    public class PrizeRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Count is read from the public prizeArray on each call, so changes appear only after the
        /// adapter is notified.
        /// </summary>
        public override int ItemCount => prizeArray.Count;

        public JArray prizeArray;

        public PrizeRecyclerAdapter(JArray _prizes)
        {
            prizeArray = _prizes;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_prize_matchup, parent, false);
            var viewHolder = new PrizeViewHolder(view);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            PrizeViewHolder PrizeHolder = holder as PrizeViewHolder;
            // The cast throws if the element at this position is not a JSON object.
            JObject obj = (JObject)prizeArray[position];

            // A missing game or quarter key makes SelectToken return null, and ToString then
            // throws.
            PrizeHolder.prizeFullLbl.Text = obj.SelectToken("game").ToString();
            PrizeHolder.prizeQuarterLbl.Text = obj.SelectToken("quarter").ToString();
        }

        public class PrizeViewHolder : RecyclerView.ViewHolder
        {
            public View row { get; private set; }
            public TextView prizeFullLbl { get; private set; }
            public TextView prizeQuarterLbl { get; private set; }

            public PrizeViewHolder(View view) : base(view)
            {
                prizeFullLbl = view.FindViewById<TextView>(Resource.Id.prizeFullLbl);
                prizeQuarterLbl = view.FindViewById<TextView>(Resource.Id.prizeQuarterLbl);
                row = view;
            }
        }
    }
}
