using System.Linq;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The test panel map a static graph panel makes for its plot cards: one entry per plot with the data element it shows.
    /// </summary>
    public class TestPanelMapTests
    {
        [Fact]
        public void EachPlotIsMappedToItsGroupMemberWhenTheGroupHasOnePerPlotElseToTheDataElement()
        {
            var data = new NativeDataElement(() => new double[2, 3], "Trial", "Test", SolvaNia.Double.MakeArray(2));
            var members = new[] { "Voltage", "Current" }.Select(name => new NativeDataElement(() => new double[3], name, "Test", SolvaNia.DoubleArray1D)).ToList();
            // The plots' information is WPF's (its formatter's fonts), which Mono lacks: the map pairs it by position only.
            var plots = new PlotInfo[2];

            var grouped = new TestPanelMap(data, members, null, plots).EntriesByPlotIndex.ToList();
            Assert.Equal(members, grouped.Select(entry => entry.DataElement));

            // A group of another size (or none) leaves every plot with the data element itself.
            Assert.All(new TestPanelMap(data, members.Take(1), null, plots).EntriesByPlotIndex, entry => Assert.Same(data, entry.DataElement));
            Assert.Same(data, new TestPanelMap(data, null, null, plots.Take(1)).EntriesByPlotIndex.Single().DataElement);
        }
    }
}
