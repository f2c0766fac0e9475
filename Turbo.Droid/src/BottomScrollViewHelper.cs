/*
 * Drives dragging an athlete from the bottom athlete list onto a lineup slot. A drag listener
 * moves a floating clone of the dragged row with the finger, turns a compass pointer toward the
 * next empty lineup slot, and tracks which slot the clone hovers over. All state is static and
 * shared. CreateClonePlayer must run first, and the row and adapter fields must point at the
 * dragged row and its adapter before a drag starts. On drop, the hovered slot index goes to the
 * adapter's AddPlayerEvent, and BottomScrollerAnimations plays either the place animation or the
 * snap-back animation.
 */
using System;
using Newtonsoft.Json.Linq;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.OS;
using Turbo.Droid.Extensions;
using LineupRecyclerAdapter = Turbo.Droid.LineupRecyclerAdapter;
using AthleteRecyclerAdapter = Turbo.Droid.AthleteRecyclerAdapter;

namespace Turbo.Droid
{
    public class BottomScrollViewHelper
    {
        /// <summary>
        /// Degrees per radian. 360 / 2 is integer 180, and dividing by π gives about 57.3, which
        /// turns Atan's radians into degrees.
        /// </summary>
        const double D = 360 / 2 / Math.PI;

        public static Android.OS.Handler handler = new Android.OS.Handler();
        public static Draft draft;
        /// <summary>
        /// Point the compass needle is measured from. It is set at drag start to just under the
        /// next empty lineup slot.
        /// </summary>
        private static PointF compassFocusPoint = new PointF(0, 0);
        private static float density;
        public static RelativeLayout content;
        /// <summary>
        /// Adapter position of the lineup slot the clone currently hovers over, or -1 for none. It
        /// is reset at every drag start.
        /// </summary>
        private static int _playerHitbox = -1;
        public static AthleteRecyclerAdapter adapter;
        /// <summary>
        /// The dragged athlete row. Its adapter position selects both its JSON entry in
        /// athletesList and its bottom view holder.
        /// </summary>
        public static View row;

        public BottomScrollViewHelper()
        {

        }
        /// <summary>
        /// Every other method reads the static fields set here, so this must run before any drag.
        /// </summary>
        internal static void CreateClonePlayer(Draft d)
        {
            draft = d;
            content = (RelativeLayout)draft.Window.FindViewById(Resource.Id.draftContent);
            draft.clonePlayerImage = (RelativeLayout)draft.Window.FindViewById(Resource.Id.cloneViewCell);
            density = draft.BaseContext.Resources.DisplayMetrics.Density;
        }
        /// <summary>
        /// Started and Location fall out of the switch into repositioning the clone and re-running
        /// the hover test, as does every action without a case. Drop returns early, so the clone is
        /// not moved once a placement or snap-back animation starts.
        /// </summary>
        internal static async void OnDrag(object sender, View.DragEventArgs evt)
        {
            var v = (View)sender;

            switch (evt.Event.Action)
            {
                case DragAction.Started:
                    _playerHitbox = -1;
                    SetCompassFocusPoint();
                    BeginAnimation(evt, v);
                    BottomScrollerAnimations.DragStarted(draft, GetBottomPlayerView());
                    break;
                case DragAction.Location:
                    SetCompass(evt);
                    break;
                case DragAction.Drop:
                    // The listener removes itself on drop, so it must be attached again for the
                    // next drag.
                    v.Drag -= OnDrag;
                    evt.Handled = true;
                    // CheckWithinBounds returns false when the clone is over a slot. Only the
                    // middle branch therefore places the athlete, passing the slot index that call
                    // just stored in _playerHitbox.
                    if (!DraftShared.CanUserDraft())
                    {
                        BottomScrollerAnimations.DontPlaceAthleteLocal(draft, GetBottomPlayerView(), GetTopPlayerView());
                        BottomScrollerAnimations.AnimateTopPlayerLocalIconMakeSmall(GetFocusedChild());
                    }
                    else if (!CheckWithinBounds())
                    {
                        BottomScrollerAnimations.PlaceAthlete(draft, GetBottomPlayerView(), GetTopPlayerView());
                        var startTime = DateTime.UtcNow;
                        var jsonObject = (JObject)draft.athletesList[draft.athleteRecyclerView.GetChildAdapterPosition(row)];
                        var result = await adapter.AddPlayerEvent(jsonObject, _playerHitbox);
                        if (result)
                        {
                            //we want to use a handler post for a delayed task as we need it to kick in only when the main thread has completed its speedier activity of pouring the json data into the array
                            Java.Lang.Runnable action = new Java.Lang.Runnable(() =>
                            {
                                BottomScrollerAnimations.FinishPlaceAthlete(draft, GetBottomPlayerView(), GetTopPlayerView());
                            });
                            handler.PostDelayed(action, (long)(DraftShared.ReturnTimeDifference(startTime, 350)));
                        }
                        else
                        {
                            BottomScrollerAnimations.DontPlaceAthlete(draft, GetBottomPlayerView(), GetTopPlayerView());
                        }
                    }
                    else
                    {
                        // Dropped outside every slot: the clone returns to its row, and the next
                        // empty slot's icon shrinks back from the medium size set in
                        // BeginAnimation.
                        BottomScrollerAnimations.DontPlaceAthleteLocal(draft, GetBottomPlayerView(), GetTopPlayerView());
                        BottomScrollerAnimations.AnimateTopPlayerLocalIconMakeSmall(GetFocusedChild());
                    }
                    return;
            }

            SetLocation(evt);
            CheckWithinBounds();
        }

        /// <summary>
        /// Finds the first lineup child whose athlete id is empty, starting from index period − 1
        /// clamped to 0..3. It aims at a point 1/1.3 across that child and at its bottom edge; a
        /// 130 px wide child at X 40 gives X 140. If no child qualifies, the fixed point (980, 200)
        /// is used.
        /// </summary>
        static void SetCompassFocusPoint()
        {
            var idx = DraftShared.GetCurrentPeriodForDraft() - 1;
            var entriesList = ApplicationState.TurboState.entriesGameData.GetAthleteIds();
            bool based = false;

            idx = idx < 0 ? 0 : idx;
            idx = idx > 3 ? 3 : idx;
            for (int i = idx; i < draft.lineupRecyclerView.ChildCount; i++)
            {
                if (entriesList[i].IsNullOrEmpty())
                {
                    var firstPlayer = draft.lineupRecyclerView.GetChildAt(i);
                    if (firstPlayer == null) { break; }

                    float intendedX = firstPlayer.Width / 1.3f;
                    compassFocusPoint.X = firstPlayer.GetX() + intendedX;
                    compassFocusPoint.Y = firstPlayer.GetY() + firstPlayer.Height;
                    based = true;
                    break;
                }
            }

            if (!based)
            {
                compassFocusPoint.X = 980;
                compassFocusPoint.Y = 200;
            }
        }

        /// <summary>
        /// Runs the same scan as SetCompassFocusPoint, but with no upper clamp and with a bound on
        /// entriesList. Returns null when every visible slot from the current period on is filled;
        /// the icon animations return early on null.
        /// </summary>
        private static View GetFocusedChild()
        {

            var idx = DraftShared.GetCurrentPeriodForDraft() - 1;
            var entriesList = ApplicationState.TurboState.entriesGameData.GetAthleteIds();

            idx = idx < 0 ? 0 : idx;
            for (int i = idx; i < draft.lineupRecyclerView.ChildCount; i++)
            {
                if (i < entriesList.Count && entriesList[i].IsNullOrEmpty())
                {
                    return draft.lineupRecyclerView.GetChildAt(i);
                }
            }

            return null;
        }

        /// <summary>
        /// The angle is atan(|dy/dx|) between the touch point and the focus point, in degrees. A
        /// touch 100 px left of and 100 px below the focus gives 45°, and because the touch is to
        /// the left, the rotation is 90 − 45 = 45. A touch at the focus X makes dx zero, so the
        /// double division gives infinity, the angle is 90° and the rotation is 360.
        /// </summary>
        static void SetCompass(View.DragEventArgs evt)
        {
            RelativeLayout compassPoint = ((Activity)draft).FindViewById<RelativeLayout>(Resource.Id.draftCloneCompassPoint);
            var home = new System.Drawing.PointF(0, 0);
            var focusPoint = new System.Drawing.PointF(evt.Event.GetX(), evt.Event.GetY());
            var heading = new System.Drawing.PointF(compassFocusPoint.X, focusPoint.Y);



            double d1 = heading.Y - compassFocusPoint.Y;
            double d2 = compassFocusPoint.X - evt.Event.GetX();
            var div = Math.Abs(d1 / d2);
            var arcTan = Math.Atan(div); //(y2-y1/x2-x1)
            var deg = D * arcTan;

            if (focusPoint.X < compassFocusPoint.X)
            {
                //to right
                compassPoint.Rotation = 90 - (float)deg;
            }
            else
            {
                //to left
                compassPoint.Rotation = 270 + (float)deg;
            }
        }

        /// <summary>
        /// Adds the content layout's on-screen origin to the event coordinates, then centers the
        /// clone by subtracting half the source row's size. With origin (0, 100), touch (300, 400)
        /// and a 200×240 row, the clone lands at (200, 380).
        /// </summary>
        static void SetLocation(View.DragEventArgs evt)
        {

            var globalContent = new Rect();
            content.GetGlobalVisibleRect(globalContent);

            //get position on screen where 0 is TOP LEFT
            var positionPoint = new Point(globalContent.Left + (int)Math.Round(evt.Event.GetX()), globalContent.Top + (int)Math.Round(evt.Event.GetY()));

            var bottomPlayer = GetBottomPlayerView();

            draft.clonePlayerImage.SetX(positionPoint.X - (bottomPlayer.ItemView.Width / 2));
            draft.clonePlayerImage.SetY(positionPoint.Y - (bottomPlayer.ItemView.Height / 2));
        }

        /// <summary>
        /// Fills the clone with the dragged athlete's head shot and a background chosen by active
        /// state, copying the source row's scale and alpha. The clone is sized to a square of
        /// screen width / 3.5, so 1080 px gives 308 px. It then enlarges the icon of the next empty
        /// lineup slot.
        /// </summary>
        static void BeginAnimation(View.DragEventArgs evt, View clone)
        {
            var jsonObject = (JObject)draft.athletesList[draft.athleteRecyclerView.GetChildAdapterPosition(row)];

            var isActive = DraftShared.IsAthleteActive(jsonObject);

            var width = draft.Resources.DisplayMetrics.WidthPixels;

            //set height and width of drag image to 1/3.5 screen width draft.Window.DecorView.Width
            float size = width / 3.5f;
            RelativeLayout.LayoutParams llp = new RelativeLayout.LayoutParams((int)size, (int)size);

            //set initial position
            SetLocation(evt);

            var playerView = GetBottomPlayerView();

            var playerFaceImage = draft.clonePlayerImage.FindViewById<FFImageLoading.Views.ImageViewAsync>(Resource.Id.playerFaceShotView);

            // The athlete's JSON must hold both external_team_id and external_athlete_id.
            playerFaceImage.LoadPlayerHead(jsonObject.SelectToken("external_team_id").ToString(), jsonObject.SelectToken("external_athlete_id").ToString(), isActive);

            draft.clonePlayerImage.ScaleX = playerView.ItemView.ScaleX;
            draft.clonePlayerImage.ScaleY = playerView.ItemView.ScaleY;
            draft.clonePlayerImage.LayoutParameters = llp;
            draft.clonePlayerImage.Visibility = ViewStates.Visible;

            var playerHead = draft.clonePlayerImage.FindViewById<ImageView>(Resource.Id.clonePlayerHeadShot);
            if (isActive)
            {
                playerHead.SetBackgroundResource(Resource.Drawable.playerHighlight);
            }
            else
            {
                playerHead.SetBackgroundResource(Resource.Drawable.player_face_bump_out);
            }
            playerHead.Alpha = playerView.MaxAlpha;

            var testChange = draft.clonePlayerImage.FindViewById<ImageView>(Resource.Id.testChange);
            testChange.Alpha = playerView.MaxAlpha;


            playerFaceImage.Alpha = playerView.MaxAlpha;

            BottomScrollerAnimations.AnimateTopPlayerIconMakeMedium(GetFocusedChild());
        }

        /// <summary>
        /// Tests a point at the clone's horizontal center, 50 dp above its top (150 px at density
        /// 3), against each on-screen slot's hit rect stretched 200 px upward. On the first slot
        /// containing that point, it returns false; if the slot is newly hovered, the previous slot
        /// gets the exit animation and this one the enter animation. Returns true when no slot
        /// matches.
        /// </summary>
        private static bool CheckWithinBounds()
        {
            var yDropZone = content.FindViewById<View>(Resource.Id.gradientUnderline);

            for (int i = 0; i < ((JArray)draft.lineupList).Count; i++)
            {
                var athleteHolder = draft.lineupRecyclerView.FindViewHolderForAdapterPosition(i) as LineupRecyclerAdapter.LineupViewHolder;
                // A slot scrolled off screen has no holder. If it was the hovered slot, the hover
                // is cleared without an exit animation.
                if (athleteHolder == null)
                {
                    if (i == _playerHitbox)
                    {
                        _playerHitbox = -1;
                    }
                    continue;
                }

                var displayImageBounds = new Rect();
                var viewBounds = new Rect();

                draft.clonePlayerImage.GetHitRect(displayImageBounds);
                athleteHolder.ItemView.GetHitRect(viewBounds);

                viewBounds.Top = viewBounds.Top - 200;

                float intendedX = density * 50f;

                if (viewBounds.Contains(displayImageBounds.CenterX(), displayImageBounds.Top - (int)intendedX))
                {
                    if (i != _playerHitbox)
                    {
                        LineupRecyclerAdapter.LineupViewHolder previousHolder = (LineupRecyclerAdapter.LineupViewHolder)draft.lineupRecyclerView.FindViewHolderForAdapterPosition(_playerHitbox);
                        Exited(previousHolder);
                        BottomScrollerAnimations.DragEntered(draft, athleteHolder, GetBottomPlayerView());
                        _playerHitbox = i;
                    }
                    return false;
                }

                // The clone has left the hovered slot, so that slot's exit animation runs and
                // nothing is hovered.
                if (i == _playerHitbox)
                {
                    Exited(athleteHolder);
                    _playerHitbox = -1;
                }
            }
            return true;
        }

        /// <summary>
        /// A null holder is skipped, as when _playerHitbox was -1 or its slot is off screen.
        /// </summary>
        private static void Exited(LineupRecyclerAdapter.LineupViewHolder athleteHolder)
        {
            if (athleteHolder != null)
            {
                BottomScrollerAnimations.DragExited(draft, GetBottomPlayerView(), athleteHolder);
            }
        }

        /// <summary>
        /// Holder of the dragged row at its current adapter position; RecyclerView returns null
        /// when that position has no laid-out holder.
        /// </summary>
        static AthleteRecyclerAdapter.AthleteViewHolder GetBottomPlayerView()
        {
            var idx = draft.athleteRecyclerView.GetChildAdapterPosition(row);

            AthleteRecyclerAdapter.AthleteViewHolder bottomAthleteHolder = (AthleteRecyclerAdapter.AthleteViewHolder)draft.athleteRecyclerView.FindViewHolderForAdapterPosition(idx);

            return bottomAthleteHolder;
        }

        /// <summary>
        /// Holder of the hovered slot, or of slot 0 when nothing is hovered.
        /// </summary>
        static LineupRecyclerAdapter.LineupViewHolder GetTopPlayerView()
        {
            var mLayoutManager = (LinearLayoutManager)draft.lineupRecyclerView.GetLayoutManager();
            var top = mLayoutManager.FindFirstVisibleItemPosition();

            var localHitBox = _playerHitbox;
            if (localHitBox <= -1)
            {
                localHitBox = 0;
            }

            LineupRecyclerAdapter.LineupViewHolder athleteHolder = (LineupRecyclerAdapter.LineupViewHolder)draft.lineupRecyclerView.FindViewHolderForAdapterPosition(localHitBox);

            return athleteHolder;
        }
    }
}
