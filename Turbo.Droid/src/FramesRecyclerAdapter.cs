using System;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading.Views;
using Newtonsoft.Json.Linq;
using Turbo.Droid.Extensions;

namespace Turbo.Droid
{
    /// <summary>
    /// The horizontal strip of frames on the profile screen. The JArray is the one Profiles
    /// refills, so NotifyDataSetChanged after a refill is enough.
    /// </summary>
    public class FramesRecyclerAdapter : RecyclerView.Adapter
    {
        Profiles profiles;
        public JArray frames;

        /// <summary>
        /// The highlighted frame, the one the user wears; -1 highlights none. Set by Profiles.
        /// </summary>
        public int SelectedPosition = -1;

        /// <summary>
        /// Raised with the frame of the tapped row.
        /// </summary>
        public event EventHandler<JObject> ItemClick;

        public FramesRecyclerAdapter(Profiles _profiles, JArray _frames)
        {
            profiles = _profiles;
            frames = _frames;
        }

        public override int ItemCount => frames.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.FrameItemLayout, parent, false);
            return new FrameViewHolder(view, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var frameHolder = holder as FrameViewHolder;
            var frame = (JObject)frames[position];

            frameHolder.frameImage.LoadUserFrameFromUrl(ProfilesShared.GetFrameUrl(frame));
            // A frame without an id is not owned yet, so it is shown dimmed.
            frameHolder.frameImage.Alpha = ProfilesShared.GetFrameId(frame) == -1 ? .5f : 1f;

            // Both branches set a colour, so a recycled row never keeps a stale highlight.
            if (position == SelectedPosition)
                frameHolder.frameImageLayout.SetBackgroundColor(new Color(ContextCompat.GetColor(profiles, Resource.Color.FD_GN)));
            else
                frameHolder.frameImageLayout.SetBackgroundColor(Color.Transparent);
        }

        void OnClick(int position)
        {
            if (position < 0 || position >= frames.Count)
            {
                return;
            }
            // The highlight is left to Profiles, which moves it through LoadFrames.
            ItemClick?.Invoke(this, (JObject)frames[position]);
        }

        public class FrameViewHolder : RecyclerView.ViewHolder
        {
            public RelativeLayout frameImageLayout { get; private set; }
            public ImageViewAsync frameImage { get; private set; }

            public FrameViewHolder(View view, Action<int> listener) : base(view)
            {
                frameImageLayout = view.FindViewById<RelativeLayout>(Resource.Id.frameImageLayout);
                frameImage = view.FindViewById<ImageViewAsync>(Resource.Id.frameImage);
                view.Click += (sender, e) => listener(AdapterPosition);
            }
        }
    }
}
