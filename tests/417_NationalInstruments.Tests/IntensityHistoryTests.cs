using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Tests
{
	// The z grid an intensity plot keeps in its history, as the plot hands it back.
	public class IntensityHistoryTests
	{
		[Fact]
		public void ChangingTheCapacityKeepsEveryStoredValueInItsPlace()
		{
			IntensityPlot plot = new IntensityPlot(new IntensityXAxis(), new IntensityYAxis(), new ColorScale());
			double[,] z = { { 1, 2 }, { 3, 4 } };
			plot.Plot(z);

			plot.HistoryCapacityX = 150;
			Assert.Equal(z, plot.GetZData());
			plot.HistoryCapacityY = 50;
			Assert.Equal(z, plot.GetZData());
		}
	}
}
