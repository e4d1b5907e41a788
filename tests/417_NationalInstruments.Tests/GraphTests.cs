using System;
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
			WaveformGraphManager manager = new WaveformGraphManager(new TestBroker(200, 150));
			XAxis xAxis = new XAxis();
			YAxis yAxis = new YAxis();
			xAxis.Mode = AxisMode.Fixed;
			yAxis.Mode = AxisMode.Fixed;
			xAxis.Range = new Range(0, 4);
			yAxis.Range = new Range(0, 10);
			manager.XInnerAxisElementCollection.Add(xAxis.Element);
			manager.YInnerAxisElementCollection.Add(yAxis.Element);
			WaveformPlot plot = new WaveformPlot(xAxis, yAxis);
			plot.LineColor = Color.Red;
			manager.Plots.Add(plot.Element);
			plot.PlotY(new double[] { 5, 5, 5, 5, 5 });

			using (Bitmap image = (Bitmap)manager.ToImage(new Size(200, 150)))
			{
				Rectangle area = manager.PlotAreaBounds;
				Assert.True(area.Left > 0 && area.Bottom < 150 && area.Width > 100, area.ToString());
				int y = area.Top + area.Height / 2;
				int red = 0;
				for (int dy = -2; dy <= 2; dy++)
				{
					if (image.GetPixel(area.Left + area.Width / 2, y + dy).ToArgb() == Color.Red.ToArgb())
					{
						red++;
					}
				}
				Assert.True(red > 0);
				Assert.Equal(Color.Black.ToArgb(), image.GetPixel(area.Left + 5, area.Top + 5).ToArgb());
			}
		}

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
				return Graphics.FromImage(new Bitmap(width, height));
			}
		}
	}
}
