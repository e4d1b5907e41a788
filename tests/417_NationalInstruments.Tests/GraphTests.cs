/*
 * Builds waveform graph managers on a TestBroker with a fixed 200 by 150 size, white back color
 * and black fore color, adds fixed-range axes and plots, and renders with ToImage before reading
 * PlotAreaBounds, pixels or hit tests, so those reads see the layout of that render. CreateGraph
 * builds the shared setup, and HasColorAround lets a pixel check tolerate a line drawn a pixel or
 * two off the expected row. Scatter and intensity point mapping is tested directly through
 * MapDataPoints without drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Tests
{
	// A waveform graph laid out and drawn by its manager: axes around the plot area, the plot's line in it.
	public class GraphTests
	{
		[Fact]
		public void WaveformGraphDrawsItsPlotInsideThePlotArea()
		{
			XAxis xAxis;
			YAxis yAxis;
			WaveformGraphManager manager = CreateGraph(4, out xAxis, out yAxis);
			WaveformPlot plot = new WaveformPlot(xAxis, yAxis);
			plot.LineColor = Color.Red;
			manager.Plots.Add(plot.Element);
			plot.PlotY(new double[] { 5, 5, 5, 5, 5 });

			using (Bitmap image = (Bitmap)manager.ToImage(new Size(200, 150)))
			{
				Rectangle area = manager.PlotAreaBounds;
				Assert.True(area.Left > 0 && area.Bottom < 150 && area.Width > 100, area.ToString());
				// Data at 5 on the 0..10 y axis maps to the vertical middle of the plot area,
				// where the red line should cross the horizontal middle.
				int y = area.Top + area.Height / 2;
				Assert.True(HasColorAround(image, area.Left + area.Width / 2, y, Color.Red));
				// A point near the plot area's top-left corner is away from the line at y = 5, so
				// it is expected to be black.
				Assert.Equal(Color.Black.ToArgb(), image.GetPixel(area.Left + 5, area.Top + 5).ToArgb());
			}
		}

		[Fact]
		public void AnAnnotationThatAutoHideHidesIsNotHit()
		{
			XAxis xAxis;
			YAxis yAxis;
			WaveformGraphManager manager = CreateGraph(10, out xAxis, out yAxis);
			XYPointAnnotation annotation = new XYPointAnnotation(xAxis, yAxis, 5, 5);
			annotation.Caption = "Annotation caption";
			annotation.AutoHide = true;
			manager.Annotations.Add(annotation.Element);
			// The image is drawn and disposed only to run layout, so the annotation has bounds to
			// hit test against.
			manager.ToImage(new Size(200, 150)).Dispose();
			Rectangle area = manager.PlotAreaBounds;
			List<Point> hits = new List<Point>();
			// Scanning every second pixel of the plot area collects the points where the
			// annotation is hit.
			for (int x = area.Left; x < area.Right; x += 2)
			{
				for (int y = area.Top; y < area.Bottom; y += 2)
				{
					if (manager.HitTest(x, y) == XYGraphHitTestInfo.Annotation)
					{
						hits.Add(new Point(x, y));
					}
				}
			}
			Assert.NotEmpty(hits);

			// The point leaves the plot area, so the next layout hides the annotation with its caption.
			xAxis.Range = new Range(20, 30);
			// Rendering again applies the new range; the same points must now miss the annotation.
			manager.ToImage(new Size(200, 150)).Dispose();
			foreach (Point hit in hits)
			{
				Assert.NotEqual(XYGraphHitTestInfo.Annotation, manager.HitTest(hit.X, hit.Y));
			}
		}

		[Fact]
		public void ClippedMappingLeavesOutPointsFarOutsideTheAxes()
		{
			XAxis xAxis;
			YAxis yAxis;
			CreateGraph(10, out xAxis, out yAxis);
			ScatterPlot plot = new ScatterPlot(xAxis, yAxis);
			double[] x = { 1, 2, 3, 50, 60, 70 };
			double[] y = { 5, 5, 5, 5, 5, 5 };
			Rectangle bounds = new Rectangle(0, 0, 100, 100);
			// Without clipping all six points are mapped, whatever the axis range.
			Assert.Equal(6, plot.MapDataPoints(bounds, x, y, false).Length);
			// The segment from 3 to 50 crosses the plot area, so 50 stays; 60 and 70 lie wholly outside.
			Assert.Equal(4, plot.MapDataPoints(bounds, x, y, true).Length);
		}

		[Fact]
		public void BinsAlongTheXValueBaseStandBetweenThePoints()
		{
			XAxis xAxis;
			YAxis yAxis;
			WaveformGraphManager manager = CreateGraph(4, out xAxis, out yAxis);
			WaveformPlot plot = new WaveformPlot(xAxis, yAxis);
			plot.LineColor = Color.Blue;
			plot.LineToBaseColor = Color.Red;
			plot.LineStep = LineStep.XYStep;
			plot.FillMode = PlotFillMode.Bins;
			plot.FillBase = XYPlotFillBase.XValue;
			plot.BaseXValue = 0;
			manager.Plots.Add(plot.Element);
			plot.PlotY(new double[] { 2, 8, 2, 8, 2 });

			using (Bitmap image = (Bitmap)manager.ToImage(new Size(200, 150)))
			{
				// The first bin edge lies halfway between y = 2 and y = 8, drawn from the base x = 0.
				Rectangle area = manager.PlotAreaBounds;
				// With five points on the 0..4 x axis, a bin edge halfway between x = 0 and x = 1
				// lies at 0.5, one eighth of the width.
				int x = area.Left + area.Width / 8;
				// 5, halfway between 2 and 8, is the middle of the 0..10 y axis, where the red
				// line from the base meets that edge.
				int y = area.Bottom - area.Height / 2;
				Assert.True(HasColorAround(image, x, y, Color.Red));
			}
		}

		[Fact]
		public void IntensityPlotMapsAndClipsTheGivenZData()
		{
			IntensityXAxis xAxis = new IntensityXAxis();
			IntensityYAxis yAxis = new IntensityYAxis();
			xAxis.Range = new Range(0, 4);
			yAxis.Range = new Range(0, 4);
			IntensityPlot plot = new IntensityPlot(xAxis, yAxis, new ColorScale());
			double[,] zData = { { 1, 2 }, { 3, 4 }, { 5, 6 } };
			double[] mappedX, mappedY;
			double[,] clippedZ;

			// The final true asks for clipping; all three x and two y values lie inside the 0..4
			// ranges, so clippedZ must come back equal to the input.
			plot.MapDataPoints(new Rectangle(0, 0, 100, 100), new double[] { 0, 1, 2 }, new double[] { 0, 1 }, zData, out mappedX, out mappedY, out clippedZ, true);

			Assert.Equal(3, mappedX.Length);
			Assert.Equal(zData, clippedZ);
		}

		// A 200 x 150 waveform graph whose fixed axes run over 0..xMaximum and 0..10.
		private static WaveformGraphManager CreateGraph(double xMaximum, out XAxis xAxis, out YAxis yAxis)
		{
			// The broker stands in for a control, giving the manager its size and colors without a
			// window.
			WaveformGraphManager manager = new WaveformGraphManager(new TestBroker(200, 150));
			xAxis = new XAxis();
			yAxis = new YAxis();
			xAxis.Mode = AxisMode.Fixed;
			yAxis.Mode = AxisMode.Fixed;
			xAxis.Range = new Range(0, xMaximum);
			yAxis.Range = new Range(0, 10);
			// Adding the axes' elements to the inner axis collections puts them in the manager's
			// layout; the plots and annotations created later refer to these axes.
			manager.XInnerAxisElementCollection.Add(xAxis.Element);
			manager.YInnerAxisElementCollection.Add(yAxis.Element);
			return manager;
		}

		// Whether one of the five pixels of the column around (x, y) has the color.
		private static bool HasColorAround(Bitmap image, int x, int y, Color color)
		{
			// Checks rows y - 2 to y + 2 so that a line rounded to a neighboring row still
			// matches.
			for (int dy = -2; dy <= 2; dy++)
			{
				if (image.GetPixel(x, y + dy).ToArgb() == color.ToArgb())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Answers with fixed values: the given size, white back color, black fore color and always
		/// visible, so VisibleChanged subscriptions are simply ignored.
		/// </summary>
		private sealed class TestBroker : ControlBroker
		{
			private readonly int width;
			private readonly int height;

			public TestBroker(int width, int height)
				: base(null)
			{
				this.width = width;
				this.height = height;
			}

			public override int Width { get { return width; } }
			public override int Height { get { return height; } }
			public override Rectangle Bounds { get { return new Rectangle(0, 0, width, height); } }
			public override Color BackColor { get { return Color.White; } }
			public override Color ForeColor { get { return Color.Black; } }
			public override bool Visible { get { return true; } }
			public override bool DrawBackground { get { return true; } }
			public override event EventHandler VisibleChanged { add { } remove { } }

			public override Graphics CreateGraphics()
			{
				// Each call gives a graphics on a new bitmap of the broker's size; the broker
				// keeps no reference to it.
				return Graphics.FromImage(new Bitmap(width, height));
			}
		}
	}
}
