using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    // Written new (declared in no part): the test panel map that the static graph panel makes for its plot cards. Its
    // members are those the graph panel, the capture card panel and the plot cards use.

    /// <summary>
    /// Maps each plot of a graph panel to the data element it shows: the group's sub-element at the plot's index when
    /// the group holds one element per plot, else the panel's data element.
    /// </summary>
    public sealed class TestPanelMap
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestPanelMap"/> class.
        /// </summary>
        /// <param name="dataElement">The data element the graph panel shows.</param>
        /// <param name="groupSubDataElements">The group's sub-elements, or null.</param>
        /// <param name="host">The composition host of the graph panel.</param>
        /// <param name="plotInfoByPlotIndex">The plots' information, in plot order.</param>
        public TestPanelMap(IDataElement dataElement, IEnumerable<IDataElement> groupSubDataElements, ICompositionHost host, IEnumerable<PlotInfo> plotInfoByPlotIndex)
        {
            var plotInfos = plotInfoByPlotIndex.ToList();
            var groupElements = groupSubDataElements?.ToList();
            var onePerPlot = groupElements != null && groupElements.Count == plotInfos.Count;
            EntriesByPlotIndex = plotInfos.Select((plotInfo, index) => new TestPanelMapEntry(plotInfo, onePerPlot ? groupElements[index] : dataElement)).ToList();
        }

        /// <summary>Gets the map's entries, one per plot, in plot order.</summary>
        public IEnumerable<TestPanelMapEntry> EntriesByPlotIndex { get; }
    }

    /// <summary>
    /// The entry of one plot in the test panel map: the plot and the data element it shows.
    /// </summary>
    public sealed class TestPanelMapEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestPanelMapEntry"/> class.
        /// </summary>
        /// <param name="plotInfo">The plot's information.</param>
        /// <param name="dataElement">The data element the plot shows.</param>
        public TestPanelMapEntry(PlotInfo plotInfo, IDataElement dataElement)
        {
            PlotInfo = plotInfo;
            DataElement = dataElement;
        }

        /// <summary>Gets the plot's information.</summary>
        public PlotInfo PlotInfo { get; }

        /// <summary>Gets the data element the plot shows.</summary>
        public IDataElement DataElement { get; }
    }
}
