using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// A Sub cosmetic is used by the BD Wire object to represent the
    /// properties of a portoin of a wire.
    /// </summary>
    public class SubCosmetic : BasicObject
    {
        /// <summary>
        /// Gets or sets the original stored bounds.
        /// </summary>
        [HeapTagName(HeapTagName.None)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// Gets or sets the foreground color.
        /// </summary>
        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.DColor)]
        public Color ForeColor { get; set; }

        /// <summary>
        /// Gets or sets the backgroup color.
        /// </summary>
        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.DColor)]
        public Color BackColor { get; set; }

        /// <summary>
        /// Gets or sets an image.
        /// </summary>
        [HeapTagName(HeapTagName.ActivePlot)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(600, typeof(ImageProxy))]
        public ImageProxy Image { get; set; }
    }
}
