using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.UI.WindowsForms.Tests
{
	// The intensity graph's manager laid out and drawn into a bitmap under Xvfb: its color scale stands in its own
	// strip beside the axes, the plot fills the plot area with the colors of its values, and the parts are found
	// again at their points.
	public class IntensityGraphTests
	{
		[Fact]
		public void AnIntensityPlotIsDrawnBesideItsColorScale()
		{
			IntensityGraphManager manager = new IntensityGraphManager(new TestBroker(320, 200));
			IntensityXAxis xAxis = new IntensityXAxis();
			IntensityYAxis yAxis = new IntensityYAxis();
			ColorScale colorScale = new ColorScale();
			manager.XInnerAxisElementCollection.Add(xAxis.Element);
			manager.YInnerAxisElementCollection.Add(yAxis.Element);
			manager.ColorScaleInnerAxisElementCollection.Add(colorScale.Element);
			colorScale.Range = new Range(0, 100);
			IntensityPlot plot = new IntensityPlot(xAxis, yAxis, colorScale);
			manager.Plots.Add(plot.Element);
			double[,] z = new double[10, 10];
			for (int i = 0; i < 10; i++)
			{
				for (int j = 0; j < 10; j++)
				{
					z[i, j] = i * 10 + j;
				}
			}
			plot.Plot(z);

			using (Bitmap image = (Bitmap)manager.ToImage(new Size(320, 200)))
			{
				Rectangle area = manager.PlotAreaBounds;
				Assert.True(area.Width > 100 && area.Right < 300, area.ToString());
				// The data covers the axes' default ranges (0 to 10) from its first cell on; the color scale runs
				// from black at 0 to white at 100.
				Color low = image.GetPixel(area.Left + area.Width / 10, area.Bottom - area.Height / 10);
				Color high = image.GetPixel(area.Left + area.Width * 85 / 100, area.Top + area.Height * 15 / 100);
				Assert.True(low.GetBrightness() < 0.3f && high.GetBrightness() > 0.7f, low + " " + high);

				Point inScale = new Point((area.Right + 320) / 2, area.Top + area.Height / 2);
				Assert.Same(colorScale.Element, manager.GetColorScaleAt(inScale.X, inScale.Y));
				Assert.Equal(IntensityGraphHitTestInfo.ColorScale, manager.IntensityGraphHitTest(inScale.X, inScale.Y));
				Assert.Equal(IntensityGraphHitTestInfo.Plot, manager.IntensityGraphHitTest(area.Left + area.Width / 2, area.Top + area.Height / 2));
				Assert.Same(plot.Element, manager.GetIntensityPlotAt(area.Left + area.Width / 2, area.Top + area.Height / 2));
			}
		}
	}
}
