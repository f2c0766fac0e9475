/*
 * Builds a circular avatar. A square the size of the source's shorter side is filled with the team
 * color, or with a grey level from its brightness when IsAthleteActive is false. A pattern
 * resource and a gradient drawable are laid over it, then the source image is drawn enlarged 1.25
 * times on top. The result goes to RoundedTransformation.ToRounded with the border settings.
 * Transform reads resources through Context, so Context, PatternId and GradientId must be set, as
 * the Activity-based constructor does.
 */
using Android.App;
using Android.Graphics;
using FFImageLoading.Work;
using Android.Content.Res;
using Turbo;
using System;

namespace FFImageLoading.Transformations
{
    [Preserve(AllMembers = true)]
    public class CircleTransformationExtension : TransformationBase
    {
        public CircleTransformationExtension() : this(0, null) { }

        public CircleTransformationExtension(double borderSize, string borderHexColor)
        {
            BorderSize = borderSize;
            BorderHexColor = borderHexColor;
        }

        /// <summary>
        /// Sets only the drawing inputs, so BorderSize stays 0 and BorderHexColor null for the
        /// final rounding.
        /// </summary>
        public CircleTransformationExtension(Activity context, int pattern, int gradient, string teamHexColor, bool isAthleteActive)
        {
            Context = context;
            PatternId = pattern;
            GradientId = gradient;
            TeamHexColor = teamHexColor;
            IsAthleteActive = isAthleteActive;
        }

        public double BorderSize { get; set; }

        public string BorderHexColor { get; set; }

        public Activity Context { get; set; }

        public int PatternId { get; set; }

        public int GradientId { get; set; }

        public string TeamHexColor { get; set; }

        public bool IsAthleteActive { get; private set; }

        /// <summary>
        /// The cache key covers BorderSize, TeamHexColor and IsAthleteActive only; instances that
        /// differ just in PatternId, GradientId or BorderHexColor produce equal keys.
        /// </summary>
        public override string Key
        {
            get { return string.Format("CircleTransformationExtension,borderSize={0},teamHexColor={1},isAthleteActive={2}", BorderSize, TeamHexColor, IsAthleteActive); }
        }

        protected override Bitmap Transform(Bitmap sourceBitmap, string path, ImageSource source, bool isPlaceholder, string key)
        {
            var width = sourceBitmap.Width;
            var height = sourceBitmap.Height;
            var smallest = Math.Min(width, height);
            int size = smallest;
            using (var drawBitmap = Bitmap.CreateBitmap(size, size, Bitmap.Config.Argb8888))
            {
                Canvas canvas = new Canvas(drawBitmap);

                if (IsAthleteActive)
                {
                    canvas.DrawColor(Android.Graphics.Color.ParseColor(TeamHexColor));
                }
                else
                {
                    // Inactive athletes get a grey fill: the team color's brightness times 255,
                    // truncated to int, used for all three channels.
                    int color = (int)(ColorsShared.Brightness(TeamHexColor) * 255);
                    canvas.DrawRGB(color, color, color);
                }

                Bitmap mask = BitmapFactory.DecodeResource(Context.Resources, PatternId);
                Bitmap scaledBmp = Bitmap.CreateScaledBitmap(mask, size, size, false);
                Android.Graphics.Drawables.Drawable gradientMask = Context.Resources.GetDrawable(GradientId, null);
                gradientMask.SetBounds(0, 0, canvas.Width, canvas.Height);
                var paint = new Paint();
                paint.AntiAlias = true; ;
                paint.FilterBitmap = true;

                // The same paint draws both the pattern and the source image below, so with
                // saturation at zero both come out greyscale for inactive athletes.
                if (!(IsAthleteActive))
                {
                    var colorMatrix = new ColorMatrix();
                    colorMatrix.SetSaturation(0.0f);

                    var colorFilter = new ColorMatrixColorFilter(colorMatrix);
                    paint.SetColorFilter(colorFilter);
                }

                canvas.DrawBitmap(scaledBmp, 0, 0, paint);
                gradientMask.Draw(canvas);

                var density = Context.Resources.DisplayMetrics.Density;
                var scale = 1.25f;
                // Worked for size 200: the scaled width is 250, and dx = 125 - 100 = 25, negated
                // to -25, which centres a square source horizontally. dy = -(250 × 0.10) = -25,
                // which lifts the image by 25 pixels.
                var dx = (size * scale / 2.0f) - (size / 2.0f);
                dx = dx * -1;
                // 10% from the top
                var dy = ((size * scale) * 0.10f) * -1;
                var matrix = new Matrix();
                // PostScale comes before PostTranslate, so the offsets are applied in output
                // pixels after scaling.
                matrix.PostScale(scale, scale);
                matrix.PostTranslate(dx, dy);
                canvas.DrawBitmap(sourceBitmap, matrix, paint);

                return RoundedTransformation.ToRounded(drawBitmap, 0, 1, 1, BorderSize, BorderHexColor);
            }
        }
    }
}
