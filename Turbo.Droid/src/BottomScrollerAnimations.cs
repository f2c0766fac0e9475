using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.OS;

namespace Turbo.Droid
{
    /// <summary>
    /// Static helpers for the drag-and-drop animations; each call starts its own
    /// ViewPropertyAnimator chain, so a later Animate() call on the same view replaces any property
    /// still in flight.
    /// </summary>
    public static class BottomScrollerAnimations
    {
        /// <summary>
        /// Read once in the static initializer, so DeviceState.currentActivity must be set before
        /// this class is first touched; it stays fixed for the life of the process.
        /// </summary>
        private static int statusBarHeight = GetStatusBarHeight();

        //get sizing animator so that its easy to cancel if animation is not done
        public static ValueAnimator sizingAnimator = null;


        //Start of place player in postion
        public static void PlaceAthlete(Draft draft, AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer, LineupRecyclerAdapter.LineupViewHolder topPlayer)
        {
            //get metrics of the screen
            var width = draft.Resources.DisplayMetrics.WidthPixels;
            // Read but not used by the placement math below.
            var density = draft.Resources.DisplayMetrics.Density;

            float recyclerWidthOffset = width / 5f;

            //get the global cordinates of the item that used to be
            Activity activity = (Activity)draft;
            var recycler = activity.FindViewById<RecyclerView>(Resource.Id.lineup_recyclerView);
            var scroller = activity.FindViewById<RelativeLayout>(Resource.Id.bottomScrollerLayout);
            var rItemRecycler = new Rect();
            topPlayer.ItemView.GetGlobalVisibleRect(rItemRecycler);

            //subtract central offset to account for clone view size
            var xWidthOffset = draft.clonePlayerImage.Width/2;
            // The height is taken at 1.5 times, matching the 1.5 enlargement of a hovered slot, so
            // the clone lands higher than its true center; for example a 300 px clone is raised
            // 225 px rather than 150 px.
            var yWidthOffset = (draft.clonePlayerImage.Height * 1.5f)/2;



            // To ensure that scaling will happen relative to the center of the view
            draft.clonePlayerImage.PivotX = draft.clonePlayerImage.Width / 2;
            // Pivot at the center so any scale running at the same time keeps the clone centered
            // on the slot.
            draft.clonePlayerImage.PivotY = draft.clonePlayerImage.Height / 2;


            //first part of the animation as a little event dictionary
            draft.clonePlayerImage.Animate()
                .X(rItemRecycler.CenterX() - xWidthOffset)
                .Y(rItemRecycler.CenterY() - yWidthOffset)
                .SetDuration(200)
                .WithEndAction(new Java.Lang.Runnable(() =>
                {
                    //get global offset of view now confirmed inside the circle
                    var circleWhereDraggedPlayerIs = new Rect();
                    // The clone's real on-screen rectangle is measured only after the first move
                    // ends, because scale and the offset above shift it from where the first move
                    // aimed.
                    draft.clonePlayerImage.GetGlobalVisibleRect(circleWhereDraggedPlayerIs);

                    //get x and y offset to calculate slide needed
                    var slideX = rItemRecycler.CenterX() - circleWhereDraggedPlayerIs.CenterX();
                    // Any leftover gap between the slot center and the clone center is closed by a
                    // second, shorter slide.
                    var slideY = rItemRecycler.CenterY() - circleWhereDraggedPlayerIs.CenterY();


                    //make some animations for the clone
                    draft.clonePlayerImage.Animate()
                        .X(draft.clonePlayerImage.GetX() + slideX + 0)
                        .Y(draft.clonePlayerImage.GetY() + slideY - 0)
                        .SetDuration(100)
                        .WithEndAction(new Java.Lang.Runnable(() =>
                        {
                        }));
                }));
        }

        //End of place player in postion
        public static void FinishPlaceAthlete(Draft draft, AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer, LineupRecyclerAdapter.LineupViewHolder topPlayer)
        {
           

            //reload draft to close animation gap



            ReloadTopScrollView(draft, topPlayer, bottomPlayer);
            // The bottom list was dimmed to half alpha when the drag started and is restored only
            // here or in ResetBottomCloneImage.
            SetAthleteRecyclerViewAlpha(draft, 1f);
        }

        //start player not places in postion
        public static void DontPlaceAthlete(Draft draft, AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer, LineupRecyclerAdapter.LineupViewHolder topPlayer)
        {
            // Both holders can be null when their rows are scrolled off or recycled; without the
            // source row no snap-back runs and the clone stays where it was dropped.
            if (bottomPlayer != null)
            {
                //animate away 
                if (topPlayer != null)
                {
                    AnimateTopPlayerName(draft, topPlayer, bottomPlayer.MaxAlpha, 1f);
                }

                //store current location on screen as X and Y coords
                int[] iCoOrd = new int[2];
                bottomPlayer.AthleteImage.GetLocationOnScreen(iCoOrd);
                if (sizingAnimator!= null)
                {
                    // Cancelling stops a running sizing animation so it does not fight the scale
                    // set below.
                    sizingAnimator.Cancel();
                }
                //return home architypes
                draft.clonePlayerImage.Animate()
                    .ScaleX(bottomPlayer.ItemView.ScaleX)
                    .ScaleY(bottomPlayer.ItemView.ScaleY)
                    .X(iCoOrd[0])
                    .Y(iCoOrd[1] - statusBarHeight)
                    .SetInterpolator(new AccelerateDecelerateInterpolator())
                    .SetDuration(500)
                    .WithEndAction(new Java.Lang.Runnable(() =>
                    {
                        //reset picked
                        ResetBottomCloneImage(draft, bottomPlayer, topPlayer);
                    }));

                //ensure no draft change before return
                if (topPlayer != null)
                {
                    AnimateTopPlayerIconMakeSmall(topPlayer);
                }
            
            }
        }
        /// <summary>
        /// Same snap-back as DontPlaceAthlete but with no null checks, so both holders must be
        /// present.
        /// </summary>
        public static void DontPlaceAthleteLocal(Draft draft, AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer, LineupRecyclerAdapter.LineupViewHolder topPlayer)
        {

            //animate away 
            AnimateTopPlayerName(draft, topPlayer, bottomPlayer.MaxAlpha, 1f);

            //store current location on screen as X and Y coords
            int[] iCoOrd = new int[2];
            bottomPlayer.AthleteImage.GetLocationOnScreen(iCoOrd);
            if (sizingAnimator != null)
            {
                sizingAnimator.Cancel();
            }
            //return home architypes
            draft.clonePlayerImage.Animate()
                .ScaleX(bottomPlayer.ItemView.ScaleX)
                .ScaleY(bottomPlayer.ItemView.ScaleY)
                .X(iCoOrd[0])
                .Y(iCoOrd[1] - statusBarHeight)
                .SetInterpolator(new AccelerateDecelerateInterpolator())
                .SetDuration(500)
                .WithEndAction(new Java.Lang.Runnable(() =>
                {
                    //reset picked
                    ResetBottomCloneImage(draft, bottomPlayer, topPlayer);
                }));
      
        }
        /// <summary>
        /// The end step of every snap-back; the source row stays hidden from DragStarted until this
        /// runs.
        /// </summary>
        public static void ResetBottomCloneImage(Draft draft, AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer, LineupRecyclerAdapter.LineupViewHolder topPlayer)
        {
            //hide clone   
            draft.clonePlayerImage.Visibility = ViewStates.Gone;

            //return visibility of view
            bottomPlayer.ItemView.Visibility = ViewStates.Visible;

            //reset alpha of recycle
            SetAthleteRecyclerViewAlpha(draft, 1f);
        }

        //blow up circle for draft position as drag botto with data
        static void AnimateTopPlayerIconMakeBig(LineupRecyclerAdapter.LineupViewHolder topPlayer)
        {
            //find view choose whether to use image or logo version
            if (topPlayer.ItemView.FindViewById<TextView>(Resource.Id.draftTeamTriCode).Text.Length > 0)
            {
                //animate make big only if triggered 
                topPlayer.ItemView.Animate()
                    .ScaleX(1.5f)
                    .ScaleY(1.5f)
                    .SetInterpolator(new AccelerateDecelerateInterpolator())
                    .SetDuration(200);
            }
            else
            {
                //seperate off image as teams ahve logo as well 
                topPlayer.ItemView.FindViewById<ImageView>(Resource.Id.draftPlayerHeadShot).Animate()
                    .ScaleX(1.5f)
                    .ScaleY(1.5f)
                    .SetInterpolator(new AccelerateDecelerateInterpolator())
                    .SetDuration(200);
            }

        }


        //animate medium is hover but not released
        internal static void AnimateTopPlayerIconMakeMedium(View topPlayer)
        {
            // A null view means there is no empty slot to show.
            if (topPlayer == null) { return; }
            //only the image version gets animated
            if (topPlayer.FindViewById<TextView>(Resource.Id.draftTeamTriCode).Text.Length <= 0)
            {
                //seperate off image as teams ahve logo as well 
                topPlayer.FindViewById<ImageView>(Resource.Id.draftPlayerHeadShot).Animate()
                    .ScaleX(1.2f)
                    .ScaleY(1.2f)
                    .SetInterpolator(new AccelerateDecelerateInterpolator())
                    .SetDuration(200);

                // The team label fades out so it does not overlap the enlarged headshot;
                // AnimateTopPlayerIconMakeSmall fades it back in.
                topPlayer.FindViewById<TextView>(Resource.Id.draftPlayerTeam).Animate()
                    .SetInterpolator(new AccelerateDecelerateInterpolator())
                    .Alpha(0).SetDuration(200);
            }

        }

        /// <summary>
        /// A short 0.9 dip and then back to 1 over two 100 ms steps, marking the slot as updated or
        /// released.
        /// </summary>
        static void AnimateTopPlayerIconMakeSmall(LineupRecyclerAdapter.LineupViewHolder topPlayer)
        {
            //find view choose whether to use image or logo version
            if (topPlayer.ItemView.FindViewById<TextView>(Resource.Id.draftTeamTriCode).Text.Length > 0)
            {
                // With a tri-code shown the whole cell is scaled; otherwise only the headshot is,
                // so team logos keep their size.
                topPlayer.ItemView.Animate()
               .ScaleX(0.9f)
               .ScaleY(0.9f)
               .SetInterpolator(new AccelerateDecelerateInterpolator())
               .SetDuration(100)
               .WithEndAction(new Java.Lang.Runnable(() =>
               {
                   topPlayer.ItemView.Animate()
                       .ScaleX(1f)
                       .ScaleY(1f)
                       .SetDuration(100);
               }));

            }
            else
            {
                topPlayer.ItemView.FindViewById<ImageView>(Resource.Id.draftPlayerHeadShot).Animate()
               .ScaleX(0.9f)
              .ScaleY(0.9f)
              .SetInterpolator(new AccelerateDecelerateInterpolator())
              .SetDuration(100)
              .WithEndAction(new Java.Lang.Runnable(() =>
              {
                  // The view is looked up again inside the end action rather than captured, so it
                  // follows the holder's current ItemView.
                  topPlayer.ItemView.FindViewById<ImageView>(Resource.Id.draftPlayerHeadShot).Animate()
                      .ScaleX(1f)
                      .ScaleY(1f)
                      .SetDuration(100);
              }));


                //fade back in
                topPlayer.ItemView.FindViewById<TextView>(Resource.Id.draftPlayerTeam).Animate()
                     .SetInterpolator(new AccelerateDecelerateInterpolator())
                    .Alpha(1).SetDuration(200);
          
            }
           
        }


        //do it for items not connected to adapter
        //but instead handled by local groups
        internal static void AnimateTopPlayerLocalIconMakeSmall(View topPlayer)
        {
            //its okay for some things to be null
            if (topPlayer == null) { return; }

            //find view choose whether to use image or logo version
            if (topPlayer.FindViewById<TextView>(Resource.Id.draftTeamTriCode).Text.Length > 0)
            {
                // Scales the raw View because local slots have no view holder.
                topPlayer.Animate()
               .ScaleX(0.9f)
               .ScaleY(0.9f)
               .SetInterpolator(new AccelerateDecelerateInterpolator())
               .SetDuration(100)
                .WithEndAction(new Java.Lang.Runnable(() =>
                {
                    topPlayer.Animate()
                        .ScaleX(1f)
                        .ScaleY(1f)
                        .SetDuration(100);
                }));
            }
            else
            {

                 topPlayer.FindViewById<ImageView>(Resource.Id.draftPlayerHeadShot).Animate()
                   .ScaleX(0.9f)
                  .ScaleY(0.9f)
                  .SetInterpolator(new AccelerateDecelerateInterpolator())
                  .SetDuration(100)
                   .WithEndAction(new Java.Lang.Runnable(() =>
                   {
                       topPlayer.FindViewById<ImageView>(Resource.Id.draftPlayerHeadShot).Animate()
                           .ScaleX(1f)
                           .ScaleY(1f)
                           .SetDuration(100);
                   }));


                //fade back in
                topPlayer.FindViewById<TextView>(Resource.Id.draftPlayerTeam).Animate()
                     .SetInterpolator(new AccelerateDecelerateInterpolator())
                    .Alpha(1).SetDuration(200);
            }
        }

        //Transition the drag image back to top poisiton with end aciton to reset draft data
        public static void ReloadTopScrollView(Draft draft, LineupRecyclerAdapter.LineupViewHolder topPlayer, AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer)
        {
            if (draft != null && draft.clonePlayerImage != null && topPlayer != null && bottomPlayer != null)
            {
                //signify change in draft postion by animating top row player
                AnimateTopPlayerIconMakeSmall(topPlayer);


                //being transition back by zoomning out on the image even more
                var t = draft.clonePlayerImage.ScaleX;
                // Undoes the 1.5 enlargement; for example a clone at 1.5 ends at 1.0 after first
                // dipping 10 percent below that, to 0.9.
                var scaleTo = t / 1.5f;


                draft.clonePlayerImage.Animate()
                   .ScaleX(scaleTo - scaleTo * 0.1f)
                   .ScaleY(scaleTo - scaleTo * 0.1f)
                  .SetInterpolator(new AccelerateDecelerateInterpolator())
                   .SetDuration(100)
                    .WithEndAction(new Java.Lang.Runnable(() =>
                    {
                        draft.clonePlayerImage.Animate()
                        .ScaleX(scaleTo).ScaleY(scaleTo)
                        .SetDuration(100)
                        .WithEndAction(new Java.Lang.Runnable(() =>
                        {
                            //when animation is done
                            //reupdate draft with new player
                            draft.clonePlayerImage.Visibility = ViewStates.Gone;
                            // The draft data changes only after the shrink finishes, so the clone
                            // hides before the lineup refreshes.
                            draft.UpdateDraftInfo(bottomPlayer, topPlayer, -1);
                            // The name fade runs after UpdateDraftInfo, so it applies to the
                            // holder's views after the update.
                            AnimateTopPlayerName(draft, topPlayer, bottomPlayer.MaxAlpha, 1f);
                        }));
                    }));
            }

        }

        public static int GetStatusBarHeight()
        {
            var result = 0;
            // Looks up the platform's status bar dimension by name; if the lookup fails the result
            // stays 0.
            var resourceId = DeviceState.currentActivity.Resources.GetIdentifier("status_bar_height", "dimen", "android");

            if (resourceId > 0)
            {
                result = DeviceState.currentActivity.Resources.GetDimensionPixelSize(resourceId);
            }

            return result;
        }

        public static void DragStarted(Draft draft, AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer)
        {
            // The source row is hidden while the clone stands in for it.
            bottomPlayer.ItemView.Visibility = ViewStates.Gone;

            SetAthleteRecyclerViewAlpha(draft, .5f);

            draft.clonePlayerImage.PivotY = draft.clonePlayerImage.Height/2;
            draft.clonePlayerImage.PivotX = draft.clonePlayerImage.Width/2;

            // Scrolls so the source row stays on screen and the snap-back has a place to land.
            draft.athleteRecyclerView.SmoothScrollToPosition(bottomPlayer.AdapterPosition);

            // A quick 1.15 pop over 75 ms, then back to 1 over another 75 ms, signals the pickup.
            draft.clonePlayerImage.Animate()
                .ScaleX(1.15f)
                .ScaleY(1.15f)
                .SetDuration(75)
                .WithEndAction(new Java.Lang.Runnable(() =>
                {
                    draft.clonePlayerImage.Animate()
                        .ScaleX(1f)
                        .ScaleY(1f)
                        .SetDuration(75);
                }));
        }

        /// <summary>
        /// Left empty; drag teardown happens in the Drop branch of OnDrag.
        /// </summary>
        public static void DragEnded()
        {
           
        }

        public static void DragEntered(Draft draft, LineupRecyclerAdapter.LineupViewHolder topPlayer, AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer)
        {
            //get metrics of the screen
            var width = draft.Resources.DisplayMetrics.WidthPixels;

            // Assigned but not used.
            float recyclerWidthOffset = width / 5f;

            //top player animate make big
            AnimateTopPlayerIconMakeBig(topPlayer);


            //set top text alpha to 0
            AnimateTopPlayerName(draft, topPlayer, 0, 0);

            float targetWidth = topPlayer.ItemView.MeasuredWidth;
            // Measured but not used; only the height ratio below drives the scale.
            float sourceWidth = topPlayer.ItemView.FindViewById<ImageView>(Resource.Id.draftTeamLogo).MeasuredWidth;



            //WEIRD RATIO settlement but works
            var change = topPlayer.ItemView.MeasuredHeight / (topPlayer.ItemView.Height * 1.5f);
            // The clone shrinks by MeasuredHeight over 1.5 times Height; with equal heights this
            // is about 0.67.
            draft.clonePlayerImage.Animate()
                .ScaleX(change)
                .ScaleY(change)
                .SetInterpolator(new AccelerateDecelerateInterpolator())
                .SetDuration(200)
                .WithEndAction(new Java.Lang.Runnable(() =>
                {
                   
                }));
        }

        /// <summary>
        /// A fixed 125 ms fade; the same helper dims at the start of a drag and restores at the
        /// end.
        /// </summary>
        static void SetAthleteRecyclerViewAlpha(Draft draft, float alpha)
        {

            draft.athleteRecyclerView.Animate()
                .Alpha(alpha)
                .SetDuration(125);

        }

        //reset draft circle
        public static void AnimateTopCircle(Draft draft, LineupRecyclerAdapter.LineupViewHolder topPlayer)
        {
            // Shows the slot's labels again at full alpha before shrinking it.
            AnimateTopPlayerName(draft, topPlayer, 1, 1);
            AnimateTopPlayerIconMakeSmall(topPlayer);

        }

        /// <summary>
        /// Left empty.
        /// </summary>
        public static void DragAccepted(Draft draft)
        {
        }

        //wiggle animation on drag exited
        public static void DragExited(Draft draft, AthleteRecyclerAdapter.AthleteViewHolder bottomPlayer, LineupRecyclerAdapter.LineupViewHolder topPlayer)
        {

           

            //unbig circle
            AnimateTopCircle(draft, topPlayer);
            //indicate that drag left bounds
            draft.clonePlayerImage.Animate()
                .ScaleX(1.08f)
                .ScaleY(1.08f)
                .SetInterpolator(new AccelerateDecelerateInterpolator())
                .SetDuration(150)
                .WithEndAction(new Java.Lang.Runnable(() =>
                {
                    // A 1.08 pulse, 150 ms out and 150 ms back, marks the clone leaving a slot.
                    draft.clonePlayerImage.Animate()
                        .ScaleX(1f)
                        .ScaleY(1f)
                        .SetDuration(150);
                }));
        }

        /// <summary>
        /// alpha drives the clone's overlay, and topAlpha drives the slot's tri-code and team
        /// labels.
        /// </summary>
        static void AnimateTopPlayerName(Draft draft, LineupRecyclerAdapter.LineupViewHolder topPlayer, float alpha, float topAlpha)
        {
            topPlayer.ItemView.FindViewById<TextView>(Resource.Id.draftTeamTriCode).Animate().Alpha(topAlpha).SetDuration(100);
            topPlayer.ItemView.FindViewById<TextView>(Resource.Id.draftPlayerTeam).Animate().Alpha(topAlpha).SetDuration(100);

            (draft.clonePlayerImage.FindViewById<ImageView>(Resource.Id.testChange)).Animate().Alpha(alpha).SetDuration(100);
        }

    }
}
