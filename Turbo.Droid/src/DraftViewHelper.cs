/*
 * Builds the draft screen's two horizontal RecyclerViews, lineup and athletes, each with a
 * LinearSnapHelper, and finishes the athlete list once the window has real sizes.
 * CreateRecyclerViews has to run first: it creates the empty JArrays and adapters stored on Draft
 * and leaves the athlete list fully transparent. SetGlobalContent later adds the scroll listener,
 * pads the list so its end rows can be centred, and fades it in. AddSpinner starts the spin
 * animation and shows the spinner container.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using FFImageLoading.Work;
using Newtonsoft.Json.Linq;

namespace Turbo.Droid
{
    public class DraftViewHelper
    {
        internal static bool globalLayoutBool;

        public static void SetGlobalContent(Android.Views.Window window, Draft draft)
        {
            // The flag is static and is cleared by Draft.OnCreate, so the layout pass runs once per
            // Draft instance.
            if (globalLayoutBool) return;

            globalLayoutBool = true;

            View lineupContainer = window.FindViewById(Resource.Id.activity_draft_view);
            View athleteContainer = window.FindViewById(Resource.Id.playerchoice_container);

            // The listener reads the list's width during Initialize, so this depends on layout
            // having already happened.
            AthleteScrollListener listener = new AthleteScrollListener();
            listener.Initialize(draft, draft.athleteRecyclerView);
            draft.athleteRecyclerView.AddOnScrollListener(listener);
            // Padding lets the first and last rows reach the centre. With a 1080 px root and a 300
            // px athlete container, both sides get 390 px.
            int padding_in_px = (lineupContainer.Width / 2) - (athleteContainer.Width / 2);

            draft.athleteRecyclerView.SmoothScrollToPosition(0);
            draft.athleteRecyclerView.SetPadding(padding_in_px, 0, padding_in_px, 0);
            draft.athleteRecyclerView.Animate().Alpha(1.0f).SetDuration(750);

            Android.Widget.RelativeLayout header = draft.FindViewById<Android.Widget.RelativeLayout>(Resource.Id.header);
            TextViewNoPadding DraftPercentText = draft.FindViewById<TextViewNoPadding>(Resource.Id.DraftPercent);
            // The header height is converted from pixels to dp and used as the text size, so 150
            // px at density 3 gives 50 dp.
            DraftPercentText.SetTextSize(Android.Util.ComplexUnitType.Dip, header.Height / draft.Resources.DisplayMetrics.Density);
        }

        public static void CreateRecyclerViews(Draft draft)
        {
            draft.lineupRecyclerView = draft.FindViewById<RecyclerView>(Resource.Id.lineup_recyclerView);
            draft.lineupLayoutManager = new LinearLayoutManager(draft, LinearLayoutManager.Horizontal, false);
            draft.lineupRecyclerView.SetLayoutManager(draft.lineupLayoutManager);
            draft.lineupRecyclerView.AddOnScrollListener(new LineupScrollListener());

            draft.lineupList = new JArray();
            draft.lineupAdapter = new LineupRecyclerAdapter(draft.lineupList, draft);

            draft.lineupRecyclerView.SetAdapter(draft.lineupAdapter);

            SnapHelper lineup_SnapHelper = new LinearSnapHelper();
            lineup_SnapHelper.AttachToRecyclerView(draft.lineupRecyclerView);

            draft.athleteRecyclerView = draft.FindViewById<RecyclerView>(Resource.Id.athleteRecyclerView);
            draft.athleteLayoutManager = new LinearLayoutManager(draft, LinearLayoutManager.Horizontal, false);

            draft.athleteRecyclerView.SetLayoutManager(draft.athleteLayoutManager);

            draft.athleteRecyclerView.AddItemDecoration(new OverlapDecoration());
            // Keeps up to 40 off-screen rows bound, so scrolling back does not rebind them.
            draft.athleteRecyclerView.SetItemViewCacheSize(40);
            draft.athleteRecyclerView.DrawingCacheEnabled = true;
            draft.athleteRecyclerView.DrawingCacheQuality = DrawingCacheQuality.High;

            SnapHelper athlete_SnapHelper = new LinearSnapHelper();
            athlete_SnapHelper.AttachToRecyclerView(draft.athleteRecyclerView);

            draft.athletesList = new JArray();
            draft.athleteAdapter = new AthleteRecyclerAdapter(draft.athletesList, draft);
            draft.athleteRecyclerView.SetAdapter(draft.athleteAdapter);

            // Kept invisible until SetGlobalContent fades it in over 750 ms.
            draft.athleteRecyclerView.Alpha = 0;
        }

        public class OverlapDecoration : RecyclerView.ItemDecoration
        {
            /// <summary>
            /// Read once, when the class is first used, from whatever activity
            /// DeviceState.currentActivity holds at that moment; FullscreenActivity sets it on each
            /// resume.
            /// </summary>
            private static float overlap = DeviceState.currentActivity.Resources.GetDimensionPixelSize(Resource.Dimension.font_large);

            public override void GetItemOffsets(Android.Graphics.Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
            {
                // Negative offsets pull the first row left and the last row right by the overlap,
                // so the end rows overlap the padding. Rows in between get no offset, and a list
                // with one row takes only the first branch.
                int position = parent.GetChildAdapterPosition(view);
                if (position == 0)
                {
                    outRect.Set(-(int)overlap, 0, 0, 0);
                }
                else if (position == parent.GetAdapter().ItemCount - 1)
                {
                    outRect.Set(0, 0, -(int)overlap, 0);
                }
            }
        }

        public static void AddSpinner(Draft draft)
        {
            Android.Widget.ImageView spinnerImage = draft.FindViewById<Android.Widget.ImageView>(Resource.Id.spinner_image);
            Android.Views.Animations.Animation spinAnimation = Android.Views.Animations.AnimationUtils.LoadAnimation(draft, Resource.Animation.spin);
            spinnerImage.StartAnimation(spinAnimation);

            Android.Widget.RelativeLayout spinnerAdd = draft.FindViewById<Android.Widget.RelativeLayout>(Resource.Id.spinner_add_container);
            spinnerAdd.Visibility = ViewStates.Visible;
        }
    }
}
