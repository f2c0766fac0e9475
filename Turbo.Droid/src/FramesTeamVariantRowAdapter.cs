/*
 * Supplies the rows of an Android list from a JArray of frame-variant JObjects, one row per
 * element. The constructor needs a Profiles activity as its context, because it casts the context
 * to that type. RefreshAll refills the held array in place and then tells the list to redraw.
 * GetView builds each row's team logo and wordmark from the item and highlights the row that
 * matches the user's variant.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;

namespace Turbo.Droid
{
    class FramesTeamVariantRowAdapter : Android.Widget.BaseAdapter<JObject>
    {
        Profiles profiles;
        Android.Content.Context rowContext;
        public JArray items = new JArray();

        public FramesTeamVariantRowAdapter(Context context, JArray _items)
        {
            // The cast throws InvalidCastException if the context is not a Profiles activity.
            profiles = (Profiles)context;
            // This keeps a reference to the caller's array rather than a copy, so RefreshAll's
            // Clear also empties that array.
            items = _items;
            rowContext = context;
        }

        public override int Count
        {
            get
            {
                // A null array shows an empty list instead of throwing.
                if (items == null)
                    return 0;

                return items.Count;
            }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override JObject this[int position]
        {
            get
            {
                return (JObject)items[position];
            }
        }

        public JArray GetItems()
        {
            return items;
        }

        public JObject GetRowAdapterItem(int position)
        {
            return (JObject)items[position];
        }

        public void RefreshAll(JArray _items)
        {
            // The array is refilled in place, so references handed out by GetItems stay current.
            items.Clear();
            foreach (JObject item in _items)
            {
                items.Add(item);
            }
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = (JObject)items[position];
            View view = convertView;

            // A new row is inflated on every call, and the recycled convertView is replaced rather
            // than reused.
            view = LayoutInflater.From(rowContext).Inflate(Resource.Layout.FramesRow, null, false);
            RelativeLayout teamBg = view.FindViewById<RelativeLayout>(Resource.Id.FramesRow_RelativeLayout);
            ImageView imgWord = view.FindViewById<ImageView>(Resource.Id.FramesRow_TeamWordmark);
            ImageView imgLogo = view.FindViewById<ImageView>(Resource.Id.FramesRow_TeamLogo);

            imgLogo.SetImageResource(Helpers.GetTeamLogoResource(DeviceState.currentActivity, ProfilesShared.GetFrameVariantTeamId(item), "smalllogo"));
            imgWord.SetImageResource(Helpers.GetTeamLogoResource(DeviceState.currentActivity, ProfilesShared.GetFrameVariantTeamId(item), "wordmark"));

            // Only the row whose variant id equals the current user's gets the highlight colour;
            // every other row is set transparent.
            if (ProfilesShared.GetUserVariantId(ApplicationState.TurboState.userInfo) == ProfilesShared.GetFrameVariantId(item))
                teamBg.SetBackgroundColor(new Color(ContextCompat.GetColor(DeviceState.currentActivity, Resource.Color.FD_GN)));
            else
                teamBg.SetBackgroundColor(Color.Transparent);

            return view;
        }
    }
}
