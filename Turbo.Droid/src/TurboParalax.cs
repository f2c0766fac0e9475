/*
 * Builds a wide background stripe for the gameplay screen and puts a triangle view inside it, and
 * can play a one-time back-and-forth scroll on a horizontal scroll view. InflateToLayout must run
 * before PageLoader, because it replaces the constructor's bare view with the inflated layout
 * whose frame and layout size PageLoader reads. ShowSneakPeak is static and works on any given
 * scroll view, guarded by a shared flag.
 */
using Android.Content;
using Android.Widget;
using Android.OS;
using Android.Animation;
using Java.Lang;
using Android.Views.Animations;
using Android.Util;

namespace Turbo.Droid
{
    public class TurboParalax
    {
        Gameplay parent;
        private Android.Views.View view;

        public TurboParalax(Gameplay _parent)
        {
            parent = _parent;
            // Placeholder until InflateToLayout swaps in the inflated stripe; GetView returns this
            // bare view if called before that.
            view = new Android.Views.View(parent);
        }

        public void InflateToLayout(RelativeLayout layout, DisplayMetrics layoutMetrics)
        {
            view = parent.LayoutInflater.Inflate(Resource.Layout.TurboStripe, null);
            float triangleWidth = layoutMetrics.Density * 65;
            // Width covers two screen widths plus one triangle, enlarged by 30%: at density 2 and
            // 1080 px wide, triangleWidth is 130 and the stripe is (2160 + 130) * 1.3 = 2977 px.
            float screenWidth = ((layoutMetrics.WidthPixels * 2) + (int)triangleWidth) * 1.3f;
            var tslayout = new RelativeLayout.LayoutParams((int)screenWidth, layoutMetrics.HeightPixels);
            view.LayoutParameters = tslayout;
            layout.AddView(view);
        }

        public void PageLoader()
        {
            FrameLayout triangleFrame = view.FindViewById<FrameLayout>(Resource.Id.gameplayTriangle);
            var gameplayTriangleView = new GameplayTriangleView(triangleFrame.Context);
            // The triangle gets the stripe's pixel size set in InflateToLayout, so that call must
            // come first; 0.72 is passed through unchanged.
            gameplayTriangleView.LoadTriangle(view.LayoutParameters.Width, view.LayoutParameters.Height, (float)0.72);
            triangleFrame.AddView(gameplayTriangleView);
        }
        public Android.Views.View GetView()
        {
            return view;
        }

        public static void ShowSneakPeak(Gameplay gamePlay, HorizontalScrollView gameplayScrollView, float offset)
        {
            if (DraftShared.hasCalledTutorial)
            {
                return;
            }
            // Trace with offset 100: endOffset is 250, so scrollX goes 100 to -250 over 0–700 ms,
            // then -100 to 250 over 800–1900 ms, then 250 back to 100 over 2200–2900 ms, all timed
            // from when the runnable runs.
            int endOffset = (int)offset + 150;
            Handler handle = new Handler();
            Java.Lang.Runnable r = new Java.Lang.Runnable(() =>
            {
                var animate1 = ObjectAnimator.OfInt(gameplayScrollView, "scrollX", (int)offset, -endOffset);
                animate1.SetDuration(700);
                animate1.StartDelay = 0;
                animate1.SetInterpolator(new AccelerateDecelerateInterpolator());
                animate1.Start();

                var animate = ObjectAnimator.OfInt(gameplayScrollView, "scrollX", -(int)offset, endOffset);
                animate.SetDuration(1100);
                animate.StartDelay = 800;
                animate.SetInterpolator(new AccelerateDecelerateInterpolator());
                animate.Start();

                var animate2 = ObjectAnimator.OfInt(gameplayScrollView, "scrollX", endOffset, (int)offset);
                animate2.SetDuration(700);
                animate2.StartDelay = 2200;
                animate2.SetInterpolator(new AccelerateDecelerateInterpolator());
                animate2.Start();

                // The flag is set when the runnable runs, 750 ms after posting, not when
                // ShowSneakPeak is called; only from then on do later calls return early.
                DraftShared.hasCalledTutorial = true;
            });
            handle.PostDelayed(r, 750);
        }
    }
}
