/*
 * Extension giving a rectangle's midpoint: its origin plus half its width and half its height.
 */
using System.Drawing;

namespace Turbo
{
    public static class RectangleFExtensions
    {
        public static PointF Center(this RectangleF rectangle) {
            return new PointF(rectangle.X + (rectangle.Width / 2), rectangle.Y + (rectangle.Height / 2));
        }
    }
}
