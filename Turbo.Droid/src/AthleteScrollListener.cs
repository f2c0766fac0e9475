/*
 * Scales and fades the athlete rows by each row's distance from the centre of the RecyclerView as
 * the list scrolls, and loads the centred athlete's content when scrolling stops. Initialize
 * captures the list width once, so it has to run after the list is laid out; with a width of 0 the
 * centre would be 0. The fades are clamped to each holder's MaxAlpha, which the adapter sets on
 * bind.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

namespace Turbo.Droid
{
    public class AthleteScrollListener : RecyclerView.OnScrollListener
    {
        private Draft draft;
        private int screenWidth;
        private float screenCenter;

        public void Initialize(Draft _draft, RecyclerView recyclerView)
        {
            draft = _draft;
            screenWidth = recyclerView.Width;
            // Integer division: a 1081 px wide list gives a centre of 540.
            screenCenter = screenWidth / 2;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            for (int i = 0; i < recyclerView.ChildCount; i++)
            {
                View child = recyclerView.GetChildAt(i);

                RecyclerView.ViewHolder holder = recyclerView.GetChildViewHolder(child);
                var viewHolder = holder as AthleteRecyclerAdapter.AthleteViewHolder;

                float childX = child.GetX();
                // Distance from the child's centre to the list centre, as a fraction of the width.
                // For a 1080 px list, a 300 px child at x = 600 gives dist = |540 - 600 - 150| =
                // 210, factor ≈ 0.194, scale ≈ 0.806.
                float dist = Math.Abs(screenCenter - childX - (child.Width / 2));
                float factor = dist / screenWidth;

                float scale = 1 - factor;

                FrameLayout container = child.FindViewById<FrameLayout>(Resource.Id.container);
                // Past a quarter of the width the scale stays at 0.75, which equals 1 - 0.25 at
                // the limit, so the size does not jump.
                if (factor > 0.25)
                {
                    scale = .75f;
                }

                container.ScaleX = scale * 1;
                container.ScaleY = scale * 1;
                // Pivots at the container's centre, so rows shrink toward their middle rather than
                // their corner.
                container.PivotY = container.Height / 2;
                container.PivotX = container.Width / 2;

                // Falls from 1 at the centre to 0 at factor ≈ 0.065 (1 / 15.3), about 70 px on a
                // 1080 px list, so the arrow and inner ring show only on the centred row.
                float statFactor = 1 - (factor * 15.3f);

                float swipeAlphaDist = 50;

                // The centre zone spans 1.4 row widths; for a 300 px row around 540 it runs from
                // 330 to 750.
                float minX = screenCenter - (child.Width * 1.4f / 2);
                float maxX = screenCenter + (child.Width * 1.4f / 2);
                float childCenter = childX + (child.Width/2);

                // Inside the zone, the name and score fade from full opacity at the zone's edges
                // to 0 at 50 px in from either edge, and stay hidden in between. Outside the zone
                // they are shown at MaxAlpha.
                if (childCenter > minX && childCenter < maxX)
                {
                    if (childCenter <= minX + swipeAlphaDist)
                    {
                        // For example, with minX 330, a centre at 355 gives (380 - 355) / 50 =
                        // 0.5.
                        var scaleChild = (minX + swipeAlphaDist - childCenter) / swipeAlphaDist;
                        scaleChild = scaleChild.Clamp(0, viewHolder.MaxAlpha);

                        child.FindViewById<TextView>(Resource.Id.athlete_Name).Alpha = scaleChild;
                        child.FindViewById<TextView>(Resource.Id.athlete_score).Alpha = scaleChild;
                    }
                    else if (childCenter >= maxX - swipeAlphaDist)
                    {
                        var scaleChild = Math.Abs((maxX - swipeAlphaDist - childCenter) / swipeAlphaDist);
                        scaleChild = scaleChild.Clamp(0, viewHolder.MaxAlpha);
                        child.FindViewById<TextView>(Resource.Id.athlete_Name).Alpha = scaleChild;
                        child.FindViewById<TextView>(Resource.Id.athlete_score).Alpha = scaleChild;
                    }
                    else
                    {
                        child.FindViewById<TextView>(Resource.Id.athlete_Name).Alpha = 0;
                        child.FindViewById<TextView>(Resource.Id.athlete_score).Alpha = 0;
                    }
                }
                else
                {
                    child.FindViewById<TextView>(Resource.Id.athlete_Name).Alpha = viewHolder.MaxAlpha;
                    child.FindViewById<TextView>(Resource.Id.athlete_score).Alpha = viewHolder.MaxAlpha;
                }

                statFactor = statFactor.Clamp(0, viewHolder.MaxAlpha);

                child.FindViewById<ImageView>(Resource.Id.athlete_ARROW).Alpha = statFactor;
                child.FindViewById<ImageView>(Resource.Id.athlete_INNERRING).Alpha = statFactor;
            }
            base.OnScrolled(recyclerView, dx, dy);
        }

        /// <summary>
        /// When scrolling settles, the first child whose centre lies in the 1.4-width centre zone
        /// counts as selected. Its athlete is loaded into the draft's content view, and the loop
        /// stops there.
        /// </summary>
        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            if (newState == RecyclerView.ScrollStateIdle)
            {
                for (int i = 0; i < recyclerView.ChildCount; i++)
                {
                    View child = recyclerView.GetChildAt(i);

                    float childX = child.GetX() + (child.Width / 2);
                    float minX = screenCenter - (child.Width * 1.4f / 2);
                    float maxX = screenCenter + (child.Width * 1.4f / 2);
                    if (childX > minX && childX < maxX)
                    {
                        int position = recyclerView.GetChildAdapterPosition(child);
                        var adapter = (AthleteRecyclerAdapter)recyclerView.GetAdapter();
                        var athlete = (Newtonsoft.Json.Linq.JObject)adapter.athletes[position];
                        draft.LoadContentView(athlete);
                        break;
                    }
                }
            }
        }
    }
}
