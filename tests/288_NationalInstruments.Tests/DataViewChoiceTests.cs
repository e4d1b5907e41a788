/*
 * Composes three test viewer factories into one host and asks DataViewHelpers.FindFactoriesForType
 * which of them it offers for a type and keyword. Table and Graph are bound to the DataDepotViewer
 * keyword and support only arrays; Probe has no keyword binding and reports Basic support for
 * every type. The expected results show that a keyword narrows the offer to the factories bound to
 * it, that an empty keyword admits all of them, and that the offer is ordered by descending
 * GetWeight: Graph 0.6, Table 0.4, Probe 0.1.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// Which data viewers are offered for a type: the exported viewer factories that support it, only those bound to
    /// the keyword asked for (the data viewer document asks for "DataDepotViewer"), the highest weight first.
    /// </summary>
    public class DataViewChoiceTests
    {
        /// <summary>
        /// Common base so each test factory states only its identifier, weight and support; the
        /// images are null, the name is the identifier and CreateDataView returns null.
        /// </summary>
        private abstract class TestFactory : IDataViewFactory
        {
            public abstract string Identifier { get; }

            public ImageSource SmallImage => null;

            public ImageSource LargeImage => null;

            public abstract double GetWeight(ValriTor type, IDataElementInfo info);

            public string GetName(ValriTor type, IDataElementInfo info) => Identifier;

            public abstract DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info);

            public IDataView CreateDataView(ValriTor type, IDataElementInfo info) => null;
        }

        [ExportProbeFactory("Table")]
        [BindsToKeyword("DataDepotViewer")]
        private sealed class TableFactory : TestFactory
        {
            public override string Identifier => "Table";

            public override double GetWeight(ValriTor type, IDataElementInfo info) => 0.4;

            public override DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
                => type.IsArray() ? DataViewSupportLevel.ExactMatch : DataViewSupportLevel.Unsupported;
        }

        [ExportProbeFactory("Graph")]
        [BindsToKeyword("DataDepotViewer")]
        private sealed class GraphFactory : TestFactory
        {
            public override string Identifier => "Graph";

            public override double GetWeight(ValriTor type, IDataElementInfo info) => 0.6;

            public override DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
                => type.IsArray() ? DataViewSupportLevel.Default | DataViewSupportLevel.Strong : DataViewSupportLevel.None;
        }

        [ExportProbeFactory("Probe")]
        private sealed class ProbeFactory : TestFactory
        {
            public override string Identifier => "Probe";

            public override double GetWeight(ValriTor type, IDataElementInfo info) => 0.1;

            /// <summary>
            /// Basic for every type, so Probe is offered even for a scalar when no keyword filters
            /// it out.
            /// </summary>
            public override DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info) => DataViewSupportLevel.Basic;
        }

        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(
            new TypeCatalog(typeof(CompositionHost), typeof(TableFactory), typeof(GraphFactory), typeof(ProbeFactory)));

        private static string[] Find(ValriTor type, BindingKeyword keyword)
            => DataViewHelpers.FindFactoriesForType(Host, type, null, keyword).Select(factory => factory.Identifier).ToArray();

        [Fact]
        public void TheViewersBoundToTheKeywordThatSupportTheTypeAreOfferedHighestWeightFirst()
        {
            Assert.Equal(new[] { "Graph", "Table" }, Find(SolvaNia.Double.MakeArray(1), (BindingKeyword)"DataDepotViewer"));
            Assert.Empty(Find(SolvaNia.Double, (BindingKeyword)"DataDepotViewer"));
        }

        [Fact]
        public void WithoutAKeywordEveryViewerThatSupportsTheTypeIsOffered()
        {
            Assert.Equal(new[] { "Graph", "Table", "Probe" }, Find(SolvaNia.Double.MakeArray(1), BindingKeyword.Empty));
            Assert.Equal(new[] { "Probe" }, Find(SolvaNia.Double, BindingKeyword.Empty));
        }
    }
}
