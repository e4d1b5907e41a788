using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents the plot data that is expected in second chunk of
    /// the waveform graph cluster BUT is NOT present in the cluster 
    /// (the cluster is used, however, as the Plot information inside a waveform chart).
    /// </summary>
    [ClassicSource("//labview/branches/2016/dev/source/include/LabVIEW/PrivateGraphData.h#161")]
    public class PlotData : BasicObject
    {
        #region Enumerations

        [ClassicSource("//labview/branches/2016/dev/source/panel/heapsaveload.h#293")]
        private enum PlotDataTags
        {
            Color,
            Flags,
            Interpolation,
            LineStyle,
            PointStyle,
            FillStyle,
            Width,
            PlotFlags,
            PlotName,
            Count,
            Mapped, // Not in used, left here for version
            PointColor,
            FillColor,
            XScale,
            YScale,
            MBits,
            GtoIndex,
            Unused,
            FixedPointWordLength,
            FixedPointIntegerLength,
            FixedPointIsSigned,
            FixedPointFractionDigits,
            FixedPointStyle
        }
        #endregion

        #region Fields

        /// <summary>
        /// These masks select single bits of _bits. Bit 0 marks a digital plot, bit 14 an expanded
        /// bus, and bit 15 the NoGTO request.
        /// </summary>
        private const int DigitalBitMask = 1; // From PlotDataFlags.DigitalMask
        private const int BusExpandedMask = 1 << 14; // From PlotDataFlags.BusExpanded 
        private const int NoGTOMask = 1 << 15; // From PlotDataFlags.NoGTO_Requested (binary representation is too long to fit in lines)

        /// <summary>
        /// Packed display bits that are only ever assigned through SetBits. Until it is called the
        /// value is 0, so every flag below reads false and every field reads 0.
        /// </summary>
        private int _bits;
        #endregion

        #region Properties

        [HeapTagName(0)]
        [TagDataType(TagDataType.DColor)]
        public Color Color { get; set; }

        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.UInt8)]
        public PlotFlags PlotDataFlags { get; set; }

        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.UInt8)]
        public InterpolationMode Interpolation { get; set; }

        [HeapTagName(HeapTagName.ActivePlot)]
        [TagDataType(TagDataType.Int16)]
        public PlotDataLineStyle LineStyle { get; set; }

        [HeapTagName(HeapTagName.ActiveThumb)]
        [TagDataType(TagDataType.Int16)]
        public PointStyle PointStyle { get; set; }

        [HeapTagName(HeapTagName.ActiveXScale)]
        [TagDataType(TagDataType.Int16)]
        public FillStyles FillStyles { get; set; }

        [HeapTagName(HeapTagName.ActiveYScale)]
        [TagDataType(TagDataType.Int16)]
        public short Width { get; set; }


        [HeapTagName(HeapTagName.AlarmName)]
        [TagDataType(TagDataType.Int16)]
        public short PlotFlags { get; set; }

        [HeapTagName(HeapTagName.Bary)]
        [TagDataType(TagDataType.LongPascalString)]
        public string PlotName { get; set; }

        [HeapTagName(HeapTagName.BackColor)]
        [TagDataType(TagDataType.Int32)]
        public int Count { get; set; }

        [HeapTagName(HeapTagName.BlinkList)]
        [TagDataType(TagDataType.DColor)]
        public Color PointColor { get; set; }

        [HeapTagName(HeapTagName.BorderColor)]
        [TagDataType(TagDataType.DColor)]
        public Color FillColor { get; set; }

        [HeapTagName(HeapTagName.BotOrRight)]
        [TagDataType(TagDataType.Int16)]
        public short XScale { get; set; }

        [HeapTagName(HeapTagName.Bounds)]
        [TagDataType(TagDataType.Int16)]
        public short YScale { get; set; }

        [HeapTagName(HeapTagName.CallOffset)]
        [TagDataType(TagDataType.Int32)]
        public int GtoIndex { get; set; }

        /// <summary>
        /// The fields below unpack _bits. EdgeStyle uses bits 1-2, EdgePosition bits 4-5, ThickPart
        /// bits 7-8 and LabelStyle bits 10-12. Example: _bits = 0xC13 gives IsDigital true,
        /// EdgeStyle 1, EdgePosition 1, ThickPart 0 and LabelStyle 3.
        /// </summary>
        public bool IsDigital => (_bits & DigitalBitMask) != 0;

        public EdgeStyle EdgeStyle => (EdgeStyle)((_bits >> 1) & 3);

        public EdgePosition EdgePosition => (EdgePosition)((_bits >> 4) & 3);

        public ThickPart ThickPart => (ThickPart)((_bits >> 7) & 3);

        /// <summary>
        /// LabelStyle is masked with 7 rather than 3, so it spans three bits and can take values 0
        /// to 7.
        /// </summary>
        public LabelStyle LabelStyle => (LabelStyle)((_bits >> 10) & 7);

        public bool IsBusExpanded => (_bits & BusExpandedMask) != 0;

        public bool NoGto => (_bits & NoGTOMask) != 0;

        /// <summary>
        /// Represents the total number of bits in the fixed-point control
        /// </summary>
        [HeapTagName(HeapTagName.Callee)]
        [TagDataType(TagDataType.Int32)]
        public int FixedPointWordLength { get; set; }
        
        /// <summary>
        /// Represents the integer length of the fixed-point number
        /// </summary>
        [HeapTagName(HeapTagName.Caller)]
        [TagDataType(TagDataType.Int32)]
        public int FixedPointIntegerLength { get; set; }
        
        /// <summary>
        /// Indicates whether the fixed-point control is signed
        /// </summary>
        [HeapTagName(HeapTagName.CallerGlyphBounds)]
        [TagDataType(TagDataType.FirstType)]
        public bool FixedPointIsSigned { get; set; }
        
        /// <summary>
        /// Represents the position of the fixed-point-number precision radix
        /// </summary>
        [HeapTagName(HeapTagName.CaseSelectorDCO)]
        [TagDataType(TagDataType.Int32)]
        public int FixedPointFractionDigits { get; set; }
        
        /// <summary>
        /// Represents the style of the input area of the fixed-point control
        /// </summary>
        [HeapTagName(HeapTagName.CboxDataspaceOffset)]
        [TagDataType(TagDataType.Int32)]
        public int FixedPointStyle { get; set; }

        /// <summary>
        /// MBits is a separate tagged property. It is not linked to _bits; only SetBits changes the
        /// unpacked flags.
        /// </summary>
        [HeapTagName(HeapTagName.Buffer)]
        [TagDataType(TagDataType.Int32)]
        public int MBits { get; set; }

        [HeapTagName(HeapTagName.CallType)]
        [TagDataType(TagDataType.Int16)]
        public short Unused { get; set; }

        #endregion

        /// <summary>
        /// Replaces all packed bits at once, so every derived property above changes together.
        /// Nothing validates the value, so unused bits are kept as given.
        /// </summary>
        public void SetBits(int value)
        {
            _bits = value;
        }
    }
}
