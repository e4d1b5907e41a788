using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The table probe as the data viewer finds it: the exported table viewer factory is offered for the types its control
    /// can lay out as a table (arrays, waveforms), not for scalars or for what no data enumerator reads.
    /// </summary>
    public class TableProbeChoiceTests
    {
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(
            new TypeCatalog(typeof(CompositionHost), typeof(TableDataViewerFactory)));

        private static IDataViewFactory[] Find(ValriTor type)
            => DataViewHelpers.FindFactoriesForType(Host, type, null, (BindingKeyword)"DataDepotViewer").ToArray();

        [Fact]
        public void ArraysAndWaveformsAreShownInTheTableAndScalarsAreNot()
        {
            Assert.Equal(TableDataViewerFactory.Identifier, Find(SolvaNia.Double.MakeArray(2)).Single().Identifier);
            Assert.Single(Find(SolvaNia.DoubleAnalogWaveform));

            Assert.Empty(Find(SolvaNia.Double));
            Assert.Empty(Find(SolvaNia.String));
            Assert.Empty(Find(SolvaNia.Timestamp));
            // A typedef is judged by the type it names.
            Assert.Empty(Find(SolvaNia.Int32.MakeTypedef("Count", encapsulated: false)));
            Assert.Empty(Find(ValriTor.Unset));

            // A cluster is no scalar, but no data enumerator lays it out as a table.
            var cluster = SolvaNia.Factory.DefineCluster();
            cluster.DefineField(SolvaNia.Double, "x");
            Assert.Empty(Find(cluster.CreateType()));
        }

        [Fact]
        public void ArraysOfEnumerationsWeighMoreThanOtherTypes()
        {
            var factory = new TableDataViewerFactory();
            Assert.Equal(0.6, factory.GetWeight(SolvaNia.UInt16.MakeEnumeration("Off", "On").MakeArray(1), null));
            Assert.Equal(0.4, factory.GetWeight(SolvaNia.Double.MakeArray(1), null));
        }
    }
}
