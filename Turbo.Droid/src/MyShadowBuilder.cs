/*
 * Provides a drag shadow for a view. The shadow is sized at twice the view, then drawn at zero
 * scale after the dragged view is made fully transparent.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Turbo.Droid
{
  public class MyShadowBuilder : View.DragShadowBuilder
  {
    int width;
    int height;

    public MyShadowBuilder(View baseView) : base(baseView)
    {
      
    }

    public override void OnProvideShadowMetrics (Point outShadowSize, Point outShadowTouchPoint)
    {
      width = View.Width;
      height = View.Height;

      outShadowSize.Set (width * 2, height * 2);

      // The touch point sits one and a half widths across and half a height down; a 100 by 40 view
      // gives a 200 by 80 shadow touched at (150, 20).
      outShadowTouchPoint.Set (width + (width / 2), height / 2);

      base.OnProvideShadowMetrics (outShadowSize, outShadowTouchPoint);
    }

    public override void OnDrawShadow (Canvas canvas)
    {
      View.Alpha = 0;
      canvas.Scale(0, 0);
      base.OnDrawShadow (canvas);
    }
  }
}
