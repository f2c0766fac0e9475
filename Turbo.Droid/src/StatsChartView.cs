/*
 * Draws a line chart of a GameHistoryGraph behind the children of a RelativeLayout. The graph's
 * points, axis ticks and labels already hold pixel coordinates, and the view only paints them.
 * SetClipPath stores the graph and asks for a redraw. DispatchDraw then builds paints and paths on
 * every draw pass and paints guides, axis labels, point labels, the shaded area, the line and the
 * dots, in that order. One axis Paint is shared by the label helpers, and each helper sets its own
 * text size before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Util;


using Android.Preferences;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;

using Turbo;
using Turbo.Droid;

namespace Turbo.Droid
{	
	public class StatsChartView : RelativeLayout
	{
		/// <summary>
		/// Null until SetClipPath runs. DispatchDraw reads it without a null check, so it must be
		/// set before the view first draws.
		/// </summary>
		private GameHistoryGraph gameHistoryGraph;

		public StatsChartView(Context context):base(context)
		{
			Initialize();
		}

		public StatsChartView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public StatsChartView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
			
		}

		public void SetClipPath(GameHistoryGraph _gameHistoryGraph)
		{
			gameHistoryGraph = _gameHistoryGraph;
			this.Invalidate ();
			// Invalidate schedules a redraw, and RequestLayout also re-runs measure and layout for
			// the view.
			this.RequestLayout ();
		}

		protected override void DispatchDraw (Canvas canvas)
		{
			// BuildFillPaint and BuildAxisPaint each flood the whole canvas as they are built,
			// gradient first and then white. BuildYAxisGuidesPath also changes axisPaint's text
			// size.
			Paint yAxisGuidePaint = BuildYAxisGuidePaint ();
			Paint fillPaint = BuildFillPaint (canvas);
			Paint strokePaint = BuildStrokePaint ();
			Paint axisPaint = BuildAxisPaint (canvas);
			Path clipPath = BuildClipPath ();
			Path path = BuildPath ();
			List<RectF> circles = BuildCircles ();
			Path yAxisGuides = BuildYAxisGuidesPath(axisPaint);
		
			// Layers go bottom to top, so the shaded area and line sit over the guides and labels,
			// and the dots sit on top of the line.
			canvas.DrawPath (yAxisGuides, yAxisGuidePaint);

			DrawAxisY (canvas, axisPaint);
			DrawAxisX (canvas, axisPaint);
			DrawPointLabels (canvas,axisPaint);

			canvas.DrawPath (clipPath, fillPaint);
			canvas.DrawPath (path, strokePaint);

			DrawCircles (canvas, circles);

			base.DispatchDraw (canvas);
		}

		void DrawPointLabels(Canvas canvas, Paint labelPaint)
		{
			float density = 1.0f * this.Resources.DisplayMetrics.Density;
			labelPaint.TextSize = this.Resources.DisplayMetrics.Density * (7);

			if (gameHistoryGraph.GraphPoints != null && gameHistoryGraph.GraphPoints.Count > 0)
			{
				foreach(GameHistoryPoint pt in gameHistoryGraph.GraphPoints)
				{
					System.Drawing.Point p = new System.Drawing.Point(pt.Point.X, pt.Point.Y);

					if (pt.Label != null)
					{
						
						
						float textWidth = labelPaint.MeasureText (pt.Label);

						Rect textBounds = new Rect ();
						labelPaint.GetTextBounds (pt.Label, 0, pt.Label.Length, textBounds);
						int textHeight = textBounds.Height ();

						// The label's baseline sits up and to the left of its point, with a 1dp
						// gap. Example: at density 2, a 20px-wide, 10px-high label at (100,80) is
						// drawn at x 78, y 68.
						canvas.DrawText (pt.Label, p.X - textWidth - density, p.Y - textHeight - density, labelPaint);
					}
				}
			}
		}

		List<RectF> BuildCircles()
		{
			List<RectF> circles = new List<RectF> ();

			if (gameHistoryGraph.GraphPoints != null)
			{
				// Gives each dot a radius of 2dp. At density 2 that is 4px, so each bounding rect
				// is 8px square.
				float density = 2.0f * this.Resources.DisplayMetrics.Density;
				// Only labelled points get a dot, matching the points DrawPointLabels writes text
				// for.
				var pointsToDraw = gameHistoryGraph.GraphPoints.Where (graphPt => graphPt.Label != null).Select(graphPt => graphPt.Point);

					foreach(var point in pointsToDraw)
					{
						System.Drawing.Point p = new System.Drawing.Point(point.X, point.Y);
						RectF rectPt = new RectF(p.X - density, p.Y - density, p.X + density, p.Y + density);

						circles.Add (rectPt);
					}
			}
			
			return circles;
		}

		Path BuildYAxisGuidesPath(Paint axisLabelPaint)
		{
			var guides = new Path ();
			float padding = 5 * this.Resources.DisplayMetrics.Density;
			// This text size is overwritten by DrawAxisY and DrawAxisX before any text is drawn.
			axisLabelPaint.TextSize = (float)this.Resources.DisplayMetrics.Density * 10;
			if (gameHistoryGraph.YAxis != null && gameHistoryGraph.YAxis.Count > 0)
			{
				foreach(var pt in gameHistoryGraph.YAxis)
				{
					// Each Y tick gets one horizontal guide across the view, inset 5dp from both
					// edges.
					guides.MoveTo (padding, pt.Point.Y);
					guides.LineTo (Width - padding, pt.Point.Y);
				}
			}
			return guides;
		}

		void DrawCircles(Canvas canvas, List<RectF> circles)
		{
			Paint circleFillPaint = BuildCircleFillPaint ();
			foreach (RectF circ in circles)
			{
				canvas.DrawOval (circ, circleFillPaint);
			}
		}


		Paint BuildStrokePaint()
		{
			Paint strokePaint = new Paint ();

			strokePaint.SetStyle(Paint.Style.Stroke);
			strokePaint.StrokeWidth = 2 * this.Resources.DisplayMetrics.Density;
			strokePaint.Color = Color.ParseColor ("#507aa5");
			strokePaint.AntiAlias = true;

			return strokePaint;
		}

		Paint BuildYAxisGuidePaint()
		{
			Paint axisPaint = new Paint ();

			axisPaint.SetStyle(Paint.Style.Stroke);
			axisPaint.StrokeWidth = 1.0f;
			axisPaint.Color = new Android.Graphics.Color(ContextCompat.GetColor( DeviceState.currentActivity, Resource.Color.LineColor));	
			axisPaint.AntiAlias = true;
			// An alpha of 192 out of 255 makes the guides about 75% opaque.
			axisPaint.Alpha = 192;

			return axisPaint;
		}

		Paint BuildCircleFillPaint()
		{
			Paint strokePaint = new Paint ();

			strokePaint.SetStyle(Paint.Style.Fill);
			strokePaint.StrokeWidth = 2 * this.Resources.DisplayMetrics.Density;
			strokePaint.Color = Color.ParseColor ("#507aa5");
			strokePaint.AntiAlias = true;

			return strokePaint;
		}

		Paint BuildFillPaint(Canvas canvas)
		{
			Paint fillPaint = new Paint ();
			fillPaint.SetStyle(Paint.Style.Fill);
			fillPaint.StrokeWidth = 2 * this.Resources.DisplayMetrics.Density;
			fillPaint.AntiAlias = true;

			Android.Graphics.Color c1 = new Android.Graphics.Color(ContextCompat.GetColor( DeviceState.currentActivity, Resource.Color.TurboMediumDarkBackground));
			// The shader runs from this colour at 75% alpha at the top to transparent at the
			// view's bottom edge.
			c1.A = 192;

			fillPaint.SetShader(new LinearGradient (0, 0, 0, this.Height, c1, Android.Graphics.Color.Transparent, Shader.TileMode.Mirror)); 

			// A side effect of building the paint: the gradient is painted over the whole canvas.
			canvas.DrawPaint(fillPaint);

			return fillPaint;
		}

		Paint BuildAxisPaint(Canvas canvas)
		{
			Paint axisPaint = new Paint ();
			axisPaint.Color = Android.Graphics.Color.White;
			axisPaint.SetStyle (Paint.Style.Fill);
			// The canvas is flooded white first, and then the same Paint is switched to black for
			// text.
			canvas.DrawPaint (axisPaint);


			axisPaint.Color = Android.Graphics.Color.Black;

            Typeface font = Typeface.CreateFromAsset(DeviceState.currentActivity.Assets, "fonts/Oswald-Regular.ttf");
            axisPaint.SetTypeface(font);
			axisPaint.AntiAlias = true;
			axisPaint.TextSize = this.Resources.DisplayMetrics.Density * (12);

			return axisPaint;
		}

		Path BuildClipPath()
		{
			// The fill shape is the line path plus one segment down to the X axis baseline. That
			// segment ends at whichever is further right, the last X tick or the last point.
			// Filling closes the path back to the start, which also lies on the baseline.
			Path clipPath = BuildPath ();
			if (gameHistoryGraph.GraphPoints != null && gameHistoryGraph.GraphPoints.Count > 0) {
				int x1 = gameHistoryGraph.XAxis.Last ().Point.X;
				int x2 = gameHistoryGraph.GraphPoints.Last ().Point.X;
				clipPath.LineTo (Math.Max (x1, x2), gameHistoryGraph.XAxis.Last ().Point.Y);
			}
			return clipPath;
		}

		Path BuildPath()
		{
			Path path = new Path ();
			if (gameHistoryGraph.GraphPoints != null && gameHistoryGraph.GraphPoints.Count > 0) {

				// The path starts on the X axis line at the smaller of two values: 5px left of the
				// first point, or 14dp. For example, a first point at x 40 with 14dp equal to 28px
				// starts the path at x 28.
				int x = gameHistoryGraph.GraphPoints.First().Point.X - 5;
				int x2 = (int)(14 * this.Resources.DisplayMetrics.Density);
				int left = Math.Min (x, x2);
				System.Drawing.Point start =  new System.Drawing.Point(left, gameHistoryGraph.XAxis.First().Point.Y);

				path.MoveTo (start.X, start.Y);

				foreach (GameHistoryPoint pt in gameHistoryGraph.GraphPoints) {
					path.LineTo (pt.Point.X, pt.Point.Y);
				}
			} 
			else if (gameHistoryGraph.GraphPoints != null && gameHistoryGraph.GraphPoints.Count == 0)
			{
				// An empty point list gives a zero-length path 14dp in and 50dp above the bottom
				// edge. A null list leaves the path empty.
				float yOffset = 50 * this.Resources.DisplayMetrics.Density;

				int l = (int)(14 * this.Resources.DisplayMetrics.Density);

				path.MoveTo (l, this.Height - yOffset);
				path.LineTo (l, this.Height - yOffset);
			}
			return path;
		}
		void DrawAxisX(Canvas canvas, Paint axisLabelPaint)
		{
			axisLabelPaint.TextSize = this.Resources.DisplayMetrics.Density * (7);

			if (gameHistoryGraph.XAxis != null && gameHistoryGraph.XAxis.Count > 0)
			{
				foreach(var pt in gameHistoryGraph.XAxis)
				{
					float halfWidth = axisLabelPaint.MeasureText (pt.Label) / 2;       
					// Each X label is centred on its tick, with its baseline one text height plus
					// 2dp below the tick.
					canvas.DrawText (pt.Label, pt.Point.X - halfWidth, pt.Point.Y + axisLabelPaint.TextSize + 2 * this.Resources.DisplayMetrics.Density, axisLabelPaint);
				}
			}
		}

		void DrawAxisY(Canvas canvas, Paint axisLabelPaint)
		{
			axisLabelPaint.TextSize = this.Resources.DisplayMetrics.Density * (10);

			if (gameHistoryGraph.YAxis != null && gameHistoryGraph.YAxis.Count > 0)
			{
				foreach(var pt in gameHistoryGraph.YAxis)
				{
					Rect textBounds = new Rect ();
					string str = pt.Label;

					axisLabelPaint.GetTextBounds (str, 0, str.Length, textBounds);

					int textHeight = textBounds.Height ();

					// Adding half the text height to the baseline centres the label vertically on
					// its guide line. The halving is integer division.
					canvas.DrawText (pt.Label, pt.Point.X, pt.Point.Y + textHeight / 2, axisLabelPaint);      
				}
			}
		}
	}	
}
