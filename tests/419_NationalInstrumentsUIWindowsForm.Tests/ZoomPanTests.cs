/*
 * Runs the graph manager's zooms, pans and undo history without a control, on a 300 by 200 test
 * broker with one fixed X axis over 0 to 4 and one fixed Y axis over 0 to 10. xUnit builds a new
 * instance for each test, so every test starts from these ranges with an empty history.
 */
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.UI.WindowsForms.Tests
{
	// The zooms, pans and their undo history that the graphs' interaction helper and zoom methods run through the
	// graph manager: virtual coordinates are fractions of the visible ranges, X from the left, Y from the bottom.
	public class ZoomPanTests
	{
		private readonly WaveformGraphManager manager = new WaveformGraphManager(new TestBroker(300, 200));
		private readonly XAxis xAxis = new XAxis();
		private readonly YAxis yAxis = new YAxis();

		public ZoomPanTests()
		{
			xAxis.Mode = AxisMode.Fixed;
			yAxis.Mode = AxisMode.Fixed;
			xAxis.Range = new Range(0, 4);
			yAxis.Range = new Range(0, 10);
			manager.XInnerAxisElementCollection.Add(xAxis.Element);
			manager.YInnerAxisElementCollection.Add(yAxis.Element);
		}

		[Fact]
		public void AZoomShowsTheVirtualRectangleAndFixesTheAxes()
		{
			int zooms = 0;
			manager.Zoom += delegate { zooms++; };
			xAxis.Mode = AxisMode.AutoScaleLoose;
			// The arguments are x, y, width and height: X starts at 0.25·4 = 1 and spans 0.5·4 =
			// 2, giving 1 to 3; Y starts at 5 and spans 2.5, giving 5 to 7.5.
			manager.ZoomXY(0.25f, 0.5f, 0.5f, 0.25f);
			Assert.Equal(new Range(1, 3), xAxis.Range);
			Assert.Equal(new Range(5, 7.5), yAxis.Range);
			Assert.Equal(AxisMode.Fixed, xAxis.Mode);
			Assert.Equal(1, zooms);
			Assert.Equal(1, manager.InteractionHistoryCount);
		}

		[Fact]
		public void AZoomAroundAPointKeepsThePointWhereItIs()
		{
			// A factor of 2 halves each span around X 0.25 (value 1) and Y 0.5 (value 5): 1 −
			// 0.25·2 = 0.5 to 2.5, and 5 − 0.5·5 = 2.5 to 7.5.
			manager.ZoomAroundPoint(2f, 0.25f, 0.5f);
			Assert.Equal(new Range(0.5, 2.5), xAxis.Range);
			Assert.Equal(new Range(2.5, 7.5), yAxis.Range);
		}

		[Fact]
		public void ALogarithmicAxisZoomsInItsScaledValues()
		{
			yAxis.ScaleType = ScaleType.Logarithmic;
			yAxis.Range = new Range(1, 10000);
			// In log10 the range runs from 0 to 4, and 0.25 to 0.75 of that is 1 to 3, which is 10
			// to 1000.
			manager.ZoomXY(0, 0.25f, 1, 0.5f);
			Assert.Equal(10, yAxis.Range.Minimum, 6);
			Assert.Equal(1000, yAxis.Range.Maximum, 6);
		}

		[Fact]
		public void APanMovesByPercentagesOfTheVisibleRange()
		{
			// 25% of the X span 4 is +1, and −10% of the Y span 10 is −1.
			manager.PanXY(25, -10);
			Assert.Equal(new Range(1, 5), xAxis.Range);
			Assert.Equal(-1, yAxis.Range.Minimum, 5);
			Assert.Equal(9, yAxis.Range.Maximum, 5);
		}

		[Fact]
		public void UndoTakesBackTheLastStepAndResetAllOfThem()
		{
			int undone = 0, reset = 0, countChanges = 0;
			manager.ZoomPanUndone += delegate { undone++; };
			manager.ZoomPanReset += delegate { reset++; };
			manager.InteractionHistoryCountChanged += delegate { countChanges++; };
			manager.ZoomXY(0.25f, 0.5f, 0.5f, 0.25f);
			manager.PanXY(50, 0);
			manager.UndoZoomPan();
			Assert.Equal(new Range(1, 3), xAxis.Range);
			manager.PanXY(50, 0);
			manager.ResetZoomPan();
			Assert.Equal(new Range(0, 4), xAxis.Range);
			Assert.Equal(new Range(0, 10), yAxis.Range);
			Assert.Equal(0, manager.InteractionHistoryCount);
			Assert.Equal(1, undone);
			Assert.Equal(1, reset);
			// There is one change each for the zoom, the first pan, the undo, the second pan and
			// the reset.
			Assert.Equal(5, countChanges);
			// With the history empty, undo raises no ZoomPanUndone.
			manager.UndoZoomPan();
			Assert.Equal(1, undone);
		}

		[Fact]
		public void VirtualCoordinatesMapOntoThePlotAreaOnceItIsLaidOut()
		{
			manager.ToImage(new Size(300, 200)).Dispose();
			Rectangle area = manager.PlotAreaBounds;
			Assert.Equal(new PointF(0, 0), manager.PointToVirtual(new Point(area.Left, area.Bottom)));
			Assert.Equal(new Point(area.Left + area.Width / 2, area.Bottom - area.Height / 4), manager.VirtualToPoint(new PointF(0.5f, 0.25f)));
			Assert.Equal(area, manager.VirtualToRectangle(manager.RectangleToVirtual(area)));
		}

		[Fact]
		public void TwoDimensionalDataHoldsAPlotARowOrAColumn()
		{
			double[,] data = new double[2, 5];
			Assert.Equal(2, XYGraphManager.GetLength(data, DataOrientation.DataInRows));
			Assert.Equal(5, XYGraphManager.GetLength(data, DataOrientation.DataInColumns));
		}
	}
}
