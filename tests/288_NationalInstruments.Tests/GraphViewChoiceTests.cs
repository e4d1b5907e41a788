/*
 * Composes the table and graph data viewer factories and checks what
 * DataViewHelpers.FindFactoriesForType offers for a type under the DataDepotViewer and
 * DataDepotItem keywords, compared by identifier. Double waveforms and 2D Int32 arrays are
 * expected to offer the graph before the table; enumeration, Int64 and string arrays offer the
 * table only, and a scalar double offers neither. The last test turns off the static
 * EnableFrequencyGraph flag and turns it back on in a finally block, because every
 * GraphDataViewerFactory reads that one flag and other tests would otherwise see it off.
 */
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
    /// The graph viewer as the data viewer document finds it beside the table: offered first for the data the graph can
    /// plot, not for what it can't, and with the graph panel's modes in the view selector.
    /// </summary>
    public class GraphViewChoiceTests
    {
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(
            new TypeCatalog(typeof(CompositionHost), typeof(TableDataViewerFactory), typeof(GraphDataViewerFactory)));

        private static string[] Find(ValriTor type, string keyword)
            => DataViewHelpers.FindFactoriesForType(Host, type, null, (BindingKeyword)keyword).Select(factory => factory.Identifier).ToArray();

        [Fact]
        public void PlottableDataOpensAsAGraphBeforeTheTable()
        {
            var waveforms = SolvaNia.DoubleAnalogWaveform;
            Assert.Equal(new[] { GraphDataViewerFactory.Identifier, TableDataViewerFactory.Identifier }, Find(waveforms, "DataDepotViewer"));
            Assert.Equal(new[] { GraphDataViewerFactory.Identifier, TableDataViewerFactory.Identifier }, Find(SolvaNia.Int32.MakeArray(2), "DataDepotViewer"));
            // The document makes a default view of it.
            var graph = DataViewHelpers.FindFactoriesForType(Host, waveforms, null, (BindingKeyword)"DataDepotViewer").First();
            // Only the Default flag is masked out of the support level, so any other flags the
            // graph reports beside it do not affect the check.
            Assert.Equal(DataViewSupportLevel.Default, graph.SupportsType(waveforms, null) & DataViewSupportLevel.Default);

            // The graph alone binds to the data item keyword.
            Assert.Equal(new[] { GraphDataViewerFactory.Identifier }, Find(SolvaNia.Double.MakeArray(1), "DataDepotItem"));
        }

        [Fact]
        public void WhatTheGraphCannotPlotOpensInTheTableOnly()
        {
            Assert.Equal(new[] { TableDataViewerFactory.Identifier }, Find(SolvaNia.UInt16.MakeEnumeration("Off", "On").MakeArray(1), "DataDepotViewer"));
            Assert.Equal(new[] { TableDataViewerFactory.Identifier }, Find(SolvaNia.Int64.MakeArray(1), "DataDepotViewer"));
            Assert.Equal(new[] { TableDataViewerFactory.Identifier }, Find(SolvaNia.String.MakeArray(1), "DataDepotViewer"));
            Assert.Empty(Find(SolvaNia.Double, "DataDepotViewer"));
        }

        [Fact]
        public void TheFrequencyModeIsListedOnlyWhenTheFrequencyGraphIsEnabled()
        {
            var factory = new GraphDataViewerFactory();
            Assert.Equal(new[] { "Time", "Frequency", "Statistics" }, factory.Modes.Select(mode => mode.Identifier));
            try
            {
                GraphDataViewerFactory.EnableFrequencyGraph = false;
                // Modes is read again on the same instance after the flag changes, so the list
                // must follow the flag's current value and not the value it had when the factory
                // was made.
                Assert.Equal(new[] { "Time", "Statistics" }, factory.Modes.Select(mode => mode.Identifier));
            }
            finally
            {
                GraphDataViewerFactory.EnableFrequencyGraph = true;
            }
        }
    }
}
