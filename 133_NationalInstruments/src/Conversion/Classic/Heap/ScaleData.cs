/*
 * Holds one graph scale's stored settings as properties, each bound to a heap tag and data type:
 * part ID and order, flags, grid colors and line styles, the scale rectangle, the port and the
 * flavor. IsAutoScaled is computed from the stored flags and has no tag of its own.
 */
using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents one of the plot of the waveform graphs/charts (X-scale, Y-scale)
    /// </summary>
    [ClassicSource("//labview/branches/2016/dev/source/include/LabVIEW/PrivateGraphData.h#370")]
    public class ScaleData : BasicObject
    {
        /// <summary>
        /// C# numbers these names from zero in order, so PartID is 0, ScaleRect is 7 and
        /// ScaleFlavor is 9.
        /// </summary>
        private enum ScaleDataTags
        {
            PartID,
            PartOrder,
            Flags,
            GridMaxColor,
            GridMinColor,
            GridMaxLineStyle,
            GridMinLineStyle,
            ScaleRect,
            Port,
            ScaleFlavor
        } 
        #region Properties
        [HeapTagName(0)]
        [TagDataType(TagDataType.Int16)]
        public short PartID { get; set; }

        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.Int16)]
        public short PartOrder { get; set; }

        /// <summary>
        /// Stored as a 32-bit integer and read into ScaleDataFlags. IsAutoScaled below tests these
        /// flags.
        /// </summary>
        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.Int32)]
        public ScaleDataFlags ScaleFlags { get; set; }

        [HeapTagName(HeapTagName.ActivePlot)]
        [TagDataType(TagDataType.DColor)]
        public Color GridMaxColor { get; set; }

        [HeapTagName(HeapTagName.ActiveThumb)]
        [TagDataType(TagDataType.DColor)]
        public Color GridMinColor { get; set; }

        [HeapTagName(HeapTagName.ActiveXScale)]
        [TagDataType(TagDataType.Int16)]
        public short MaxLineStyle { get; set; }

        [HeapTagName(HeapTagName.ActiveYScale)]
        [TagDataType(TagDataType.Int16)]
        public short MinLineStyle { get; set; }

        /// <summary>
        /// Stored under the Rectangle tag data type and exposed as a System.Drawing.Rectangle.
        /// </summary>
        [HeapTagName(HeapTagName.AlarmName)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle ScaleRectangle { get; set; }

        [HeapTagName(HeapTagName.Bary)]
        [TagDataType(TagDataType.Int16)]
        public short DataPort { get; set; }

        [HeapTagName(HeapTagName.BackColor)]
        [TagDataType(TagDataType.Int16)]
        public short ScaleFlavor { get; set; }

        /// <summary>
        /// True only when every bit of AutoScale is set in ScaleFlags. Other flags set along with
        /// it don't change the result, and flags of zero give false.
        /// </summary>
        public bool IsAutoScaled => (ScaleFlags & ScaleDataFlags.AutoScale) == ScaleDataFlags.AutoScale;
        #endregion
    }
}
