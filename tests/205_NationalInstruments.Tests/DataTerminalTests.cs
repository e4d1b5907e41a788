using System.Linq;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.TestPanel.Design;
using Xunit;

namespace NationalInstruments.TestPanel.Tests
{
    /// <summary>
    /// A test panel's data terminal offers its sample data sets as data elements whose values are made when first read,
    /// once, and which show the stock image of their type when given none.
    /// </summary>
    public class DataTerminalTests
    {
        [Fact]
        public void ASampleDataSetsValueIsMadeOnceWhenFirstReadEvenWhenItIsNull()
        {
            IDataElement set = null;
            var terminal = new DataTerminalInfo("signal", new[] { SolvaNia.DoubleArray1D }, element => set = element, () => set);
            var made = 0;
            terminal.AddSampleDataSet("Sine", SolvaNia.DoubleArray1D, null, () => { made++; return new[] { 0.0, 1.0 }; });
            terminal.AddSampleDataSet("Nothing", SolvaNia.DoubleArray1D, null, () => { made++; return null; });
            Assert.Equal(0, made);

            var sine = terminal.SampleDataSets.First();
            var nothing = terminal.SampleDataSets.Last();
            Assert.Equal(new[] { "Sine", "Nothing" }, terminal.SampleDataSets.Select(element => element.Name));
            Assert.Equal(new[] { 0.0, 1.0 }, (double[])sine.Value);
            Assert.Same(sine.Value, sine.GetValueAsync().Result);
            Assert.Null(nothing.Value);
            Assert.Null(nothing.Value);
            Assert.Equal(2, made);

            // The element is its own image service.
            Assert.Same(sine, sine.QueryService<IImageSourceMetadata>().Single());
        }
    }
}
