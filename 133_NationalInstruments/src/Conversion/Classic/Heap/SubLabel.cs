using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Describes a SubLabel found in a Heap
    /// </summary>
    public class SubLabel
    {
        // these tag names are here because, although the Subrect and the colors
        // appears to be associated with the LVSubRect subclass of the LabelSection,
        // the tags they correspond to are found in the parent class LabelSection.
        // They are not found in LVSubRect.

        /// <summary>
        /// Component bounds
        /// </summary>
        /// <value>The component bounds.</value>
        [HeapTagName(HeapTagName.SubRect)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// Component foreground color
        /// </summary>
        /// <value>The color of the fore.</value>
        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.DColor)]
        public Color ForeColor { get; set; }

        /// <summary>
        /// Component background color
        /// </summary>
        /// <value>The color of the back.</value>
        [HeapTagName(HeapTagName.ActiveMarker), TagDataType(TagDataType.DColor)]
        public Color BackColor { get; set; }
    }
}
