/*
 * Holds a digital bus organizer's stored data: a flag saying whether it is a bus, the plot data it
 * holds as a scoped object, and an integer cluster array. The attribute on PlotData names PlotData
 * as the class to build for that scoped object.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents a digital bus organizer inside a waveform chart.
    /// </summary>
    [ClassicSource("//labview/branches/2016/dev/source/include/LabVIEW/PrivateGraphData.h#439")]
    public class DigitalBusOrg : BasicObject
    {
        #region Heap Tags
        /// <summary>
        /// C# numbers these names from zero in order, so Handle is 0, IsBus is 1 and PlotData is 2.
        /// </summary>
        [ClassicSource("//labview/branches/2016/dev/source/panel/heapsaveload.h#366")]
        private enum DigitalBusOrgTags
        {
            Handle,
            IsBus,
            PlotData,
        }
        #endregion

        #region Properties
        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.FirstType)]
        public bool IsBus { get; set; }

        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.ScopedObject)]
        [PropertyContextHeapClass(918, typeof(PlotData))]
        public PlotData PlotData { get; set; }

        /// <summary>
        /// The tag data type is a raw number cast to TagDataType rather than a named member.
        /// </summary>
        [HeapTagName(0)]
        [TagDataType((TagDataType)0x10000069)]
        public int[] DigitalBusOrgClusterArray { get; set; }
        #endregion
    }
}
