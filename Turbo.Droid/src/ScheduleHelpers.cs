/*
 * Builds the Android views for a schedule screen. An adapter binds each matchup JSON object to a
 * row showing the home and away city, name and logo, an underline sized to the wider text, and a
 * nested prize list. A scroll listener passes horizontal scroll distance to Schedule and, once
 * scrolling stops, reports the first visible matchup back to it. It reads the adapter's public
 * matchups and schedule fields through GetAdapter. Two RelativeLayout subclasses clip their
 * children's drawing, one to a slanted polygon and one to a circle.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using Path = Android.Graphics.Path;
using PointF = System.Drawing.PointF;

namespace Turbo.Droid
{
    public class ScheduleRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Public so ScheduleScrollListener can reach the Schedule and matchups through the
        /// RecyclerView's adapter.
        /// </summary>
        public Schedule schedule;
        public JArray matchups;

        public ScheduleRecyclerAdapter(JArray _matchups, Schedule _schedule)
            : base()
        {
            schedule = _schedule;
            matchups = _matchups;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ScheduleMatchup, parent, false);
            var holder = new ScheduleViewHolder(view);

            return holder;
        }

        /// <summary>
        /// The home side uses the regular logo resource while the away side uses the alternate one.
        /// The prize list is refilled in the holder's existing nested adapter rather than replaced.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as ScheduleViewHolder;

            JObject match = (JObject)matchups[position];

            viewHolder.HomeLocation.Text = ScheduleShared.GetHomeTeamCity(match);
            viewHolder.HomeName.Text = ScheduleShared.GetHomeTeamName(match);
            viewHolder.HomeLogo.SetImageResource(Helpers.GetTeamLogoResource(schedule, ScheduleShared.GetHomeTeamId(match).ToString(), "logo"));
            SetBlueLineWidth(viewHolder.HomeBlueLine, viewHolder.HomeName, viewHolder.HomeLocation);

            viewHolder.AwayLocation.Text = ScheduleShared.GetAwayTeamCity(match);
            viewHolder.AwayLogo.SetImageResource(Helpers.GetAlternateTeamLogoResource(schedule, ScheduleShared.GetAwayTeamId(match).ToString(), "logo"));
            viewHolder.AwayName.Text = ScheduleShared.GetAwayTeamName(match);
            SetBlueLineWidth(viewHolder.AwayBlueLine, viewHolder.AwayName, viewHolder.AwayLocation);

            JArray prizes = ScheduleShared.BuildPrizeArray(match);
            viewHolder.LoadPrizeData(prizes);
        }

        /// <summary>
        /// Measures both text views and sets the image's layout width to the larger measured width.
        /// For example, a name measuring 180px over a city measuring 240px gives a 240px line.
        /// Measuring here, before layout, sizes the line for the text just bound, including when
        /// the holder is reused.
        /// </summary>
        void SetBlueLineWidth(ImageView iv, TextView tv, TextView tv1)
        {
            int width = 0;
            tv.Measure(tv.Resources.DisplayMetrics.WidthPixels, tv.Resources.DisplayMetrics.HeightPixels);
            tv1.Measure(tv.Resources.DisplayMetrics.WidthPixels, tv.Resources.DisplayMetrics.HeightPixels);

            var lp = iv.LayoutParameters;
            width = tv.MeasuredWidth > tv1.MeasuredWidth ? tv.MeasuredWidth : tv1.MeasuredWidth;

            lp.Width = width;
            iv.LayoutParameters = lp;
        }

        public override int ItemCount { get { return matchups.Count; } }

        public class ScheduleViewHolder : RecyclerView.ViewHolder
        {
            public RecyclerView prizeRecyclerView;
            internal RecyclerView.LayoutManager prizeLayoutManager;
            internal PrizeRecyclerAdapter prizeAdapter;

            public TextView HomeLocation { get; private set; }
            public TextView HomeName { get; private set; }
            public ImageView HomeLogo { get; private set; }
            public ImageView HomeBlueLine { get; private set; }

            public TextView AwayLocation { get; private set; }
            public TextView AwayName { get; private set; }
            public ImageView AwayLogo { get; private set; }
            public ImageView AwayBlueLine { get; private set; }

            public ScheduleViewHolder(View view) : base(view)
            {
                HomeLocation = view.FindViewById<TextView>(Resource.Id.scheduleHome1);
                HomeName = view.FindViewById<TextView>(Resource.Id.scheduleHome2);
                HomeLogo = view.FindViewById<ImageView>(Resource.Id.scheduleHomeIcon);
                HomeBlueLine = view.FindViewById<ImageView>(Resource.Id.scheduleHomeBlueLine);

                AwayLocation = view.FindViewById<TextView>(Resource.Id.scheduleAway1);
                AwayName = view.FindViewById<TextView>(Resource.Id.scheduleAway2);
                AwayLogo = view.FindViewById<ImageView>(Resource.Id.scheduleAwayIcon);
                AwayBlueLine = view.FindViewById<ImageView>(Resource.Id.scheduleAwayBlueLine);

                // The nested prize list gets its layout manager and an empty adapter once per
                // holder. LoadPrizeData later swaps its contents, and the list itself is disabled.
                prizeRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.schedulePrizeList);
                prizeLayoutManager = new LinearLayoutManager(view.Context, LinearLayoutManager.Vertical, false);
                prizeRecyclerView.SetLayoutManager(prizeLayoutManager);
                prizeRecyclerView.Enabled = false;

                prizeAdapter = new PrizeRecyclerAdapter(new JArray());
                prizeRecyclerView.SetAdapter(prizeAdapter);
            }

            /// <summary>
            /// Clears and refills the adapter's own array in place, then notifies it, so the
            /// adapter bound in the constructor stays in use. Each element is cast to JObject, so a
            /// non-object entry throws InvalidCastException.
            /// </summary>
            public void LoadPrizeData(JArray prizes)
            {
                prizeAdapter.prizeArray.Clear();

                foreach (JObject prize in prizes)
                {
                    prizeAdapter.prizeArray.Add(prize);
                }

                prizeAdapter.NotifyDataSetChanged();
            }
        }
    }

    public class ScheduleScrollListener : RecyclerView.OnScrollListener
    {
        private Schedule schedule;

        public ScheduleScrollListener(Schedule _schedule) : base()
        {
            schedule = _schedule;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            int width = recyclerView.Width;

            // Only the horizontal distance is forwarded, and dy is ignored.
            schedule.MoveBackgroundLogos(dx);

            // Sets the X of each visible row's scheduleTopRow view to the row's current X within
            // the RecyclerView.
            for(int i = 0; i < recyclerView.ChildCount; i++)
            {
                View row = recyclerView.GetChildAt(i);
                RelativeLayout RL = row.FindViewById<RelativeLayout>(Resource.Id.scheduleTopRow);
                RL.SetX(row.GetX());
            }

            base.OnScrolled(recyclerView, dx, dy);
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);

            // 0 is RecyclerView.ScrollStateIdle, so the header updates only once scrolling has
            // come to rest.
            if (newState == 0)
            {
                // Both casts assume the RecyclerView was given a LinearLayoutManager and a
                // ScheduleRecyclerAdapter. FindFirstVisibleItemPosition returns -1 when nothing is
                // visible, which the bounds check below filters out.
                LinearLayoutManager lm = (LinearLayoutManager)recyclerView.GetLayoutManager();
                int i = lm.FindFirstVisibleItemPosition();

                ScheduleRecyclerAdapter adapter = (ScheduleRecyclerAdapter)recyclerView.GetAdapter();
                if(i >= 0 && i < adapter.matchups.Count)
                {
                    JObject matchup = (JObject)adapter.matchups[i];
                    adapter.schedule.UpdateHeaderContent(matchup, i);
                }
            }
        }
    }

    public class ClippedView : RelativeLayout
    {
        private PointF[] _points;
        float offset;
        float height;

        public ClippedView(Android.Content.Context context) : base(context)
        {
            Initialize();
        }

        public ClippedView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public ClippedView(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {
        }

        /// <summary>
        /// The offset is a fraction of the height measured up from the bottom, giving the left end
        /// of the slanted top edge, and that edge rises 36 degrees across the screen width. For
        /// example, with height 400, offset 0.25 and width 1080, centerHeight is 300 and
        /// width*tan(36°) ≈ 784.6. The right point's y is 300 - 784.6 ≈ -484.6, above the view's
        /// top, and the bottom edge stays at y = height.
        /// </summary>
        public void SetClipPath(float _offset, float _height)
        {
            offset = _offset;
            height = _height;

            float width = Resources.DisplayMetrics.WidthPixels;

            // Find center of Line
            float centerHeight = height * (1.0f - offset);
            float angleDeg = 36;
            double angleRadPer = (Math.PI / 180) * angleDeg;
            double halfOfHypot = (width * Math.Tan(angleRadPer));

            _points = new PointF[]
            {
                new PointF (0, height),
                new PointF (0, centerHeight),
                new PointF (width,  height - (height - centerHeight) - (float)halfOfHypot),
                new PointF (width, height),
                new PointF (0, height)
            };

            // Invalidate redraws the view with the new path, and RequestLayout asks for a new
            // layout pass.
            Invalidate();
            RequestLayout();
        }

        /// <summary>
        /// Until SetClipPath runs, _points is null and the path stays empty, so the clip region is
        /// empty and the children are not drawn.
        /// </summary>
        protected override void DispatchDraw(Android.Graphics.Canvas canvas)
        {
            var path = new Path();

            if (_points != null && _points.Length > 0)
            {
                path.MoveTo(_points[0].X, _points[0].Y);

                for (int i = 1; i < _points.Length; ++i)
                {
                    path.LineTo(_points[i].X, _points[i].Y);
                }
            }

            // Save and RestoreToCount keep the clip confined to the children's drawing.
            var saveState = canvas.Save();
            canvas.ClipPath(path);
            base.DispatchDraw(canvas);
            canvas.RestoreToCount(saveState);
        }
    }

    public class ClipMovieLayout : RelativeLayout
    {
        private Path path;

        public ClipMovieLayout(Android.Content.Context context) : base(context)
        {
            Initialize();
        }

        public ClipMovieLayout(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public ClipMovieLayout(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// The circle is computed once, from the display width at construction. For example, with a
        /// width of 1000px the diameter is 700, the center is (350, 350) and the ring thickness is
        /// 35. The circle's radius is 350 - 17.5 = 332.5, inset by half the ring thickness.
        /// </summary>
        void Initialize()
        {
            float diameter = Resources.DisplayMetrics.WidthPixels * 0.7f;
            float radius = diameter / 2;
            float ringThickness = diameter * 0.05f;
            float width = diameter / 2 - ringThickness / 2;
            path = new Path();
            path.AddCircle(radius, radius, width, Path.Direction.Ccw);
        }

        protected override void DispatchDraw(Android.Graphics.Canvas canvas)
        {
            // Every child draw is clipped to the circle built in Initialize.
            canvas.ClipPath(path);
            base.DispatchDraw(canvas);
        }
    }
}
