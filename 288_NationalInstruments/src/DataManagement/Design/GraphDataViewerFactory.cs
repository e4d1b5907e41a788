using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    // Written new (declared in no part): the graph view factory that 289's composition cache exports (Identifier "Graph",
    // bound to "DataDepotItem" and "DataDepotViewer"). It offers the graph view for the data the graph panels can plot,
    // creates the view and its static graph panel view model, and lists the panel's modes in the viewer's view selector.

    /// <summary>
    /// Creates a graph viewer for the data the graph can plot.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("DataDepotItem")]
    [BindsToKeyword("DataDepotViewer")]
    public sealed class GraphDataViewerFactory : IDataViewFactory, IDataViewWithViewModelFactory, IDataViewerPreloadDataPreference, IDataViewWithModesFactory
    {
        /// <summary>
        /// The text identifier of the <see cref="GraphDataViewerFactory"/>.
        /// </summary>
        public const string Identifier = "Graph";

        /// <summary>
        /// Gets or sets a value indicating whether the graph viewers build their frequency view.
        /// </summary>
        public static bool EnableFrequencyGraph { get; set; } = true;

        /// <inheritdoc />
        string IDataViewFactory.Identifier => Identifier;

        /// <inheritdoc />
        public ImageSource SmallImage => null;

        /// <inheritdoc />
        public ImageSource LargeImage => null;

        /// <summary>
        /// Gets the weight of the graph: above the table's 0.4, so plottable data opens as a graph, and below the 0.6 the
        /// table gives arrays of enumerations (which the graph doesn't plot).
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info) => 0.5;

        /// <inheritdoc />
        public string GetName(ValriTor type, IDataElementInfo info) => LocalizedStrings.GraphDataViewerFactory_GraphProbeName;

        /// <summary>
        /// The graph shows what its panels can plot (1D and 2D arrays, waveforms and the plot clusters of numerics up to
        /// 52 bits that are no enumerations).
        /// </summary>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            return GraphDataTypeChecker.Check(type, GraphDataTypeChecker.TypeFilterForGraphDataView)
                ? DataViewSupportLevel.ExactMatch
                : DataViewSupportLevel.None;
        }

        /// <inheritdoc />
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info) => new GraphDataView();

        /// <summary>
        /// Creates the static graph panel view model over the item's data (a group's channels become its plots).
        /// </summary>
        public IDataViewerViewModel CreateViewModel(DocumentEditSite site, TDMSBaseProjectItemInfo dataPaneItem, PlatformVisual dataView)
        {
            var dataElement = dataPaneItem.DataElement;
            var group = dataElement.QueryService<IGroupedDataElement>().FirstOrDefault();
            return new StaticGraphPanelViewModel(site, dataElement.GetNullFilteredDataElement(), group?.ChildDataElements, dataView);
        }

        /// <summary>
        /// Range-backed data is not preloaded: the graph reads it in decimated blocks.
        /// </summary>
        public bool CanPreloadData(IDataElement dataElement) => dataElement.GetRangeData() == null;

        /// <summary>
        /// Gets the graph panel's modes: time, frequency (when enabled) and statistics.
        /// </summary>
        public IEnumerable<ModeInfo> Modes
        {
            get
            {
                var modes = new List<ModeInfo> { new ModeInfo(nameof(GraphViewerMode.Time), LocalizedStrings.DataViewer_TimeDomainMode) };
                if (EnableFrequencyGraph)
                {
                    modes.Add(new ModeInfo(nameof(GraphViewerMode.Frequency), LocalizedStrings.DataViewer_FrequencyMode));
                }
                modes.Add(new ModeInfo(nameof(GraphViewerMode.Statistics), LocalizedStrings.DataViewer_StatisticsMode));
                return modes;
            }
        }
    }
}
