/*
 * Binds a JArray of athlete JSON objects to square head-shot rows in a horizontal RecyclerView,
 * each row sized to the screen width divided by 3.5. Every created row shares one touch handler. A
 * clearly vertical swipe on a row starts a drag from the Draft activity's root view, carrying the
 * athlete's adapter position as plain text, and passes this adapter and the row to
 * BottomScrollViewHelper. A tap on a row goes through AthleteViewHolder to OnPlayerStats, which
 * opens the athlete's content only when the row sits at the list's centre. AddPlayerEvent raises
 * ItemClick and then asks DraftShared to add the athlete to the lineup.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading.Views;
using Newtonsoft.Json.Linq;
using Turbo.Droid.Extensions;
using Turbo.Droid.Views;

namespace Turbo.Droid
{
    public class AthleteRecyclerAdapter : RecyclerView.Adapter
    {
        private Draft draft;
        /// <summary>
        /// The constructor stores this reference as given, so later changes to the array are what
        /// ItemCount and each bind read. It is public so AthleteScrollListener can look up athletes
        /// by adapter position.
        /// </summary>
        public JArray athletes;
        /// <summary>
        /// Created on the first Down and cleared on later ones. It is shared by every row, because
        /// all rows route their Touch events to the same OnTouch.
        /// </summary>
        private VelocityTracker mVelocityTracker;

        /// <summary>
        /// Raised with the athlete's position by AddPlayerEvent, before the add itself is awaited.
        /// </summary>
        public event EventHandler<int> ItemClick;

        public AthleteRecyclerAdapter(JArray _athletes, Draft _draft)
        {
            draft = _draft;
            athletes = _athletes; 
        }

        void HandleAction()
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // With a 1080 px wide display, spacing is 1080 / 3.5 ≈ 308.6, which the casts below
            // truncate to 308 px.
            var width = draft.Resources.DisplayMetrics.WidthPixels;
            float spacing = width / 3.5f;

            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_player_head, parent, false);
            var container = view.FindViewById<ViewGroup>(Resource.Id.container);

            container.LayoutParameters.Width = (int)spacing;
            container.LayoutParameters.Height = (int)spacing;

            var jersey = view.FindViewById<ImageView>(Resource.Id.athlete_star);
            // Places the star at 78% of the tile on both axes (308.6 * .78 ≈ 240 px), which puts
            // it near the lower right. The inactive-reason label below is moved down only.
            jersey.SetX((int)((float)spacing * .78));
            jersey.SetY((int)((float)spacing * .78));

            var number = view.FindViewById<TextView>(Resource.Id.athlete_inactiveReason);
            number.SetY((int)((float)spacing * .78));

            var athleteImage = view.FindViewById<ImageView>(Resource.Id.athlete_INNERRING);
            athleteImage.LayoutParameters.Width = (int)spacing;
            athleteImage.LayoutParameters.Height = (int)spacing;

            float maxStat = .875f;
            float text_offset = 5 * view.Resources.DisplayMetrics.Density;
            var background = view.FindViewById<RelativeLayout>(Resource.Id.render_placeholder);
            // Lifts the placeholder above the tile by 87.5% of the tile plus 5 dp in pixels. With
            // spacing 308.6 and density 3, Y = -270.0 - 15 = -285.0.
            background.SetY(spacing*-1* maxStat- text_offset);

            view.SetX(view.GetX());

            // The holder forwards row clicks to OnPlayerStats.
            AthleteViewHolder viewHolder = new AthleteViewHolder(view, OnPlayerStats);
            // Subscribed once per created view rather than on each bind, so a recycled row keeps
            // exactly one Touch handler.
            view.Touch += OnTouch;
            
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as AthleteViewHolder;
            var athlete = (JObject)athletes[position];
            var isActive = DraftShared.IsAthleteActive(athlete);

            // Rows are reused, so visibility and alpha are restored on every bind before the
            // athlete's own state is applied.
            viewHolder.ItemView.Visibility = ViewStates.Visible;
            viewHolder.ItemView.Alpha = 1;

            viewHolder.AthleteImage.LoadPlayerHead(athlete.SelectToken("external_team_id").ToString(), athlete.SelectToken("external_athlete_id").ToString(), isActive);

            if (isActive)
            {
                // MaxAlpha caps the opacity of this row. AthleteScrollListener also clamps its
                // fades to it, so inactive athletes (0.75) never reach full opacity while
                // scrolling.
                viewHolder.MaxAlpha = 1;
                viewHolder.AthleteInactiveReason.Visibility = ViewStates.Gone;
                viewHolder.InnerRing.SetBackgroundResource(Resource.Drawable.interface_lineup_innerframe_normal);
            }
            else
            {
                // Inactive athletes are dimmed, use the "off" frame, and show the status text that
                // Draft.AthleteStatusText builds.
                viewHolder.MaxAlpha = .75f;
                viewHolder.AthleteInactiveReason.Visibility = ViewStates.Visible;
                viewHolder.AthleteInactiveReason.Text = Draft.AthleteStatusText(athlete);
                viewHolder.InnerRing.SetBackgroundResource(Resource.Drawable.interface_lineup_innerframe_off);
            }

            viewHolder.AthleteImage.Alpha = viewHolder.MaxAlpha;
            viewHolder.InnerRing.Alpha = viewHolder.MaxAlpha;

            string basePPG = this.GetToken("all_time_stats.turbo_average_fantasy_points_per_game", athlete);

            // GetToken returns an empty string when the stat is missing, which is shown as 0. "N1"
            // formats with one decimal place, so 12.345 becomes "12.3".
            var basePPGDouble = string.IsNullOrEmpty(basePPG) ? 0 : double.Parse(basePPG);
            string roundedPPG = basePPGDouble.ToString("N1");

            string LastName = this.GetToken("last_name", athlete);
            LastName = DraftShared.FormatLastName(LastName);

            viewHolder.Name.Text = LastName;
            viewHolder.Ppg.Text = roundedPPG;

            // Draft decides which status image the star view shows for this athlete.
            draft.UpdateStatusImageForAthlete(viewHolder.AthleteStar, athlete);

            GC.Collect();
        }

        /// <summary>
        /// Tracks the velocity of each gesture and turns its first clearly vertical movement into a
        /// drag of the touched athlete. The handled flag limits a gesture to one drag and is reset
        /// on Down. Move relies on Down having created the tracker first.
        /// </summary>
        protected void OnTouch(object sender, View.TouchEventArgs args)
        {
            int index = args.Event.ActionIndex;
            int pointerId = args.Event.GetPointerId(index);

            MotionEventActions action = args.Event.Action;
            switch (action)
            {
                case MotionEventActions.Down:
                    {
                        Console.WriteLine("Down hit");
                        handled = false;
                        if (mVelocityTracker == null)
                        {
                            // Retrieve a new VelocityTracker object to watch the
                            // velocity of a motion.
                            mVelocityTracker = VelocityTracker.Obtain();
                        }
                        else
                        {
                            // Reset the velocity tracker back to its initial state.
                            mVelocityTracker.Clear();
                        }
                        // Add a user's movement to the tracker.
                        mVelocityTracker.AddMovement(args.Event);
                        break;
                    }
                case MotionEventActions.Move:
                    {
                        mVelocityTracker.AddMovement(args.Event);
                        // The units argument of 1000 makes the velocities below pixels per second.
                        mVelocityTracker.ComputeCurrentVelocity(1000);
                        var xVelocity = mVelocityTracker.GetXVelocity(pointerId);
                        var yVelocity = mVelocityTracker.GetYVelocity(pointerId);
                        // Vertical speed must beat horizontal speed by more than 300 px/s. For
                        // example, x 100 and y -450 gives 450 > 400, so the drag starts; y 350
                        // would not, and horizontal scrolling stays with the list.
                        if (Math.Abs(yVelocity) > Math.Abs(xVelocity) + 300 && !handled)
                        {
                            handled = true;

                            View view = (View)sender;
                            var recyclerView = draft.athleteRecyclerView;
                            int position = recyclerView.GetChildAdapterPosition(view);
                            JObject athlete = (JObject)athletes[position];

                            // Only athletes that carry an id can be dragged.
                            if (athlete["id"] != null)
                            {
                                // Create a new ClipData holding the athlete's index as plain text
                                ClipData dragData = ClipData.NewPlainText("athleteIndex", position.ToString());

                                // Starts the drag
                                View nextView = draft.Window.FindViewById<ViewGroup>(Resource.Id.activity_draft_view);
                                // The adapter and the source row are stored statically before the
                                // drag begins, so BottomScrollViewHelper can find them while
                                // handling drag events.
                                BottomScrollViewHelper.adapter = this;
                                BottomScrollViewHelper.row = view;
                                // StartDragAndDrop is available from API 24, where StartDrag is
                                // deprecated. The check selects whichever method matches the
                                // device.
                                if ((int)Build.VERSION.SdkInt < 24)
                                {
                                    nextView.StartDrag(dragData,  // the data to be dragged
                                                new View.DragShadowBuilder((View)null),
                                                null,          // local state data (none)
                                                0);            // flags (not currently used, set to 0)
                                }
                                else
                                {
                                    nextView.StartDragAndDrop(dragData,  // the data to be dragged
                                                new View.DragShadowBuilder((View)null),
                                                null,          // local state data (none)
                                                0);            // flags (not currently used, set to 0)
                                }
                                // Subscribes on every drag that starts, first removing any earlier
                                // subscription on the same root view.
                                nextView.Drag -= BottomScrollViewHelper.OnDrag;
                                nextView.Drag += BottomScrollViewHelper.OnDrag;
                            }
                        }

                        break;
                    }
            }
            // Leaving Handled false lets the view's own touch handling run too, so taps still
            // reach the Click handler and the RecyclerView still scrolls.
            args.Handled = false;
        }
        /// <summary>
        /// True once a drag has started in the current gesture; cleared on each Down.
        /// </summary>
        private bool handled;

        /// <summary>
        /// Click handler for rows. The range check discards AdapterPosition values outside the
        /// list, such as -1 for a row with no position. The athlete's content opens only when the
        /// tapped row is centred.
        /// </summary>
        private void OnPlayerStats(object sender, int position)
        {
            var previewView = sender as View;
            if (draft == null || previewView == null)
                return;

            if (position >= 0 && position < athletes.Count)
            {
                int viewCenterX = draft.athleteRecyclerView.Width / 2;
                int[] location = new int[2];
                var imageHalfWidth = previewView.Width / 2;
                previewView.GetLocationInWindow(location);
                int currentX = location[0] + imageHalfWidth;

                // The row's centre, in window coordinates, must lie within half a row width of the
                // list's centre. For a 1080 px list (centre 540) and a 300 px row (half 150), that
                // is 390 to 690.
                if ((currentX >= (viewCenterX - (imageHalfWidth))) && (currentX <= (viewCenterX + (imageHalfWidth))))
                {
                    var athlete = (JObject)athletes[position];
                    draft.LoadContentView(athlete);
                }
            }
        }

        /// <summary>
        /// Returns false without raising ItemClick when the athlete has no id. Otherwise it raises
        /// ItemClick and returns AddPlayer's result.
        /// </summary>
        internal async Task<bool> AddPlayerEvent(JObject athlete, int position)
        {
            if (athlete["id"] != null)
            {
                ItemClick?.Invoke(this, position);
                return await AddPlayer(athlete, position);
            }
            return false;
        }

        /// <summary>
        /// Asks DraftShared to place the athlete at the given position. A null lineup means nothing
        /// was added, and false is returned. On success, the slot sound is posted through a Handler
        /// on the calling thread's looper and the athlete's torso image is preloaded.
        /// </summary>
        private async Task<bool> AddPlayer(JObject athlete, int position)
        {
            var layoutManager = (LinearLayoutManager)draft.lineupRecyclerView.GetLayoutManager();

            if (position != -1)
            {
                JArray lineup = await DraftShared.OnAthleteAdded(athlete, position);

                if (lineup != null)
                {
                    Handler handler = new Handler();
                    Java.Lang.Runnable r = new Java.Lang.Runnable(() =>
                    {
                        Sounds.PlaySlotSound();
                    });
                    handler.Post(r);

                    draft.PreloadAthleteTorsoImage(athlete);

                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// The token is a JSON path, so "all_time_stats.turbo_average_fantasy_points_per_game"
        /// walks into a nested object. A missing path yields an empty string instead of null.
        /// </summary>
        private string GetToken(string token, JObject o)
        {
            if (o.SelectToken(token) != null)
                return o.SelectToken(token).ToString();
            else
                return "";
        }

        public override int ItemCount => athletes.Count;

        /// <summary>
        /// Looks up the row's child views once per created view. MaxAlpha is left for
        /// OnBindViewHolder to set on each bind.
        /// </summary>
        public class AthleteViewHolder : RecyclerView.ViewHolder
        {
            public TextViewNoPadding Ppg { get; private set; }
            public TextView Name { get; private set; }
            public ImageView InnerRing { get; private set; }
            public ImageView AthleteArrow { get; private set; }
            public ImageView AthleteStar { get; private set; }
            public ImageViewAsync AthleteImage { get; private set; }
            public TextView AthleteInactiveReason { get; private set; }

            public float MaxAlpha { get; set; }

            public PlayerNumberOutline Number { get; private set; }

            public AthleteViewHolder(View view, Action<Object, int> listener) : base(view)
            {
                Ppg = view.FindViewById<TextViewNoPadding>(Resource.Id.athlete_score);
                Name = view.FindViewById<TextView>(Resource.Id.athlete_Name);
                InnerRing = view.FindViewById<ImageView>(Resource.Id.athlete_INNERRING);
                AthleteArrow = view.FindViewById<ImageView>(Resource.Id.athlete_ARROW);
                AthleteImage = view.FindViewById<ImageViewAsync>(Resource.Id.athlete_image);
                AthleteStar = view.FindViewById<ImageView>(Resource.Id.athlete_star);
                AthleteInactiveReason = view.FindViewById<TextView>(Resource.Id.athlete_inactiveReason);

                // AdapterPosition is read when the click happens, so a recycled holder reports its
                // current position, not the one it had when it was created.
                view.Click += (sender, args) => { listener(sender, AdapterPosition); };
            }
        }
    }
}
