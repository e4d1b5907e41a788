using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The probes a VI's wire is offered, as the probe view model finds them for the VI keyword: the mini graph for what
    /// the graph can plot (in part: without the big graph's expansion), the numeric text box for numbers.
    /// </summary>
    public class VIProbeChoiceTests
    {
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(
            new TypeCatalog(typeof(CompositionHost), typeof(MiniGraphProbeFactory), typeof(NumericIndicatorProbeFactory)));

        private static string[] Find(ValriTor type)
            => DataViewHelpers.FindFactoriesForType(Host, type, null, (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")
                .Select(factory => factory.Identifier).ToArray();

        [Fact]
        public void PlottableDataIsProbedWithTheMiniGraphFirstAndNumbersWithTheNumericProbe()
        {
            Assert.Equal(new[] { MiniGraphProbeFactory.Identifier }, Find(SolvaNia.Double.MakeArray(1)));
            Assert.Equal(DataViewSupportLevel.Partial, new MiniGraphProbeFactory().SupportsType(SolvaNia.DoubleAnalogWaveform, null));
            Assert.Equal(new[] { NumericIndicatorProbeFactory.Identifier }, Find(SolvaNia.Double));

            // What the graph can't plot: 64-bit integers (beyond a double's mantissa), enumerations, strings.
            Assert.Empty(Find(SolvaNia.Int64.MakeArray(1)));
            Assert.Empty(Find(SolvaNia.UInt16.MakeEnumeration("Off", "On").MakeArray(1)));
            Assert.Empty(Find(SolvaNia.String.MakeArray(1)));
        }
    }
}
