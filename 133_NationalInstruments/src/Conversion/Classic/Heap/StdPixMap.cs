using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// The heap class StdPixmap.
    /// </summary>
    [ClassID(ClassID.StdPixMap)]
    public class StdPixMap : DataDisplay
    {
        /// <summary>
        /// Gets/sets the value of the Zoom heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.Zoom)]
        [TagDataType(TagDataType.Int16)]
        public short Zoom { get; set; }

        /// <summary>
        /// Gets/sets the value of the Tool heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.Tool)]
        [TagDataType(TagDataType.Special2)]
        public short Tool { get; set; }

        /// <summary>
        /// Gets/sets the value of the Type heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.PixmapType)]
        [TagDataType(TagDataType.Int32)]
        public int Type { get; set; }
        
        /// <summary>
        /// Gets/sets the value of the ForeColor heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.ForeColor)]
        [TagDataType(TagDataType.DColor)]
        public Color ForeColor { get; set; }

        /// <summary>
        /// Gets/sets the value of the BgColor heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.BackColor)]
        [TagDataType(TagDataType.DColor)]
        public Color BgColor { get; set; }

        /// <summary>
        /// Gets/sets the value of the Pattern heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.Pattern)]
        [TagDataType(TagDataType.DPattern)]
        public byte[] Pattern { get; set; }

        /// <summary>
        /// Gets/sets the value of the TextRec heap tag.
        /// </summary>
        [HeapTagName(HeapTagName.Text)]
        [TagDataType(TagDataType.Text)]
        [PropertyContextHeapClass(1, typeof (Text))]
        public Text TextRec { get; set; }
    }
}
