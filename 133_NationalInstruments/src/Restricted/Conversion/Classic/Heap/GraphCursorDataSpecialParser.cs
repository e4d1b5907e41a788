/*
 * Reads one graph cursor record into a CursorData, one tag at a time. HandleTagCore forwards every
 * tag to the public static ParseCommonProperties, and GraphCursorsSpecialParser inherits this
 * handling to read cursor arrays. Each case pairs a tag with a fixed reader: byte, Int16, Int32,
 * UInt32, double, Boolean, point, color or string. Tags that set the same property overwrite each
 * other in the order they appear in the data.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// GraphCursorDataSpecialParser
    /// </summary>
    [Export("GraphCursorDataSpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class GraphCursorDataSpecialParser : SpecificObjectParser<CursorData>
    {
        /// <summary>
        /// Cursor data tag that is reported as handled but has no parsing case.
        /// </summary>
        private const int UnnamedCursorDataTag = 24;

        /// <summary>
        /// Parse Common Properties.
        /// </summary>
        /// <param name="parser">ITagParser</param>
        /// <param name="value">CursorData value.</param>
        public static void ParseCommonProperties(ITagParser parser, CursorData value)
        {
            // parser.Name is cast to CursorDataTags without a range check, so any integer reaches
            // the switch and values with no case land in default.
            switch ((CursorDataTags)parser.Name)
            {
                case CursorDataTags.Flags:
                    // Enum casts do no validation, so every bit of the Int32 is kept in
                    // CursorDataFlags, defined or not.
                    value.CursorDataFlags = (CursorFlags)parser.GetInt32();
                    break;
                case CursorDataTags.Plot:
                    value.Plot = parser.GetInt32();
                    break;
                case CursorDataTags.Glyph:
                    // Glyph is read as a 16-bit value and stored as a PointStyle, whatever number
                    // it holds.
                    value.Glyph = (PointStyle)parser.GetInt16();
                    break;
                case CursorDataTags.LineStyle:
                    // LineStyle is one byte wide here, whereas GraphPlotDataPre2013SpecialParser
                    // reads the PlotData LineStyle as an Int16. The cast accepts any byte value.
                    value.LineStyle = (PlotDataLineStyle)parser.GetByte();
                    break;
                case CursorDataTags.LineWidth:
                    value.LineWidth = parser.GetByte();
                    break;
                case CursorDataTags.Color:
                    value.Color = parser.GetColor();
                    break;
                case CursorDataTags.Name:
                    value.Name = parser.GetString();
                    break;
                case CursorDataTags.X:
                    value.X = parser.GetDouble();
                    break;
                case CursorDataTags.Y:
                    value.Y = parser.GetDouble();
                    break;
                case CursorDataTags.Z:
                    value.Z = parser.GetDouble();
                    break;
                case CursorDataTags.Index:
                    value.Index = parser.GetInt32();
                    break;
                case CursorDataTags.Font:
                    value.Font = parser.GetUInt32();
                    break;
                case CursorDataTags.Mode:
                    value.Mode = parser.GetUInt32();
                    break;
                case CursorDataTags.Active:
                    value.Active = parser.GetBoolean();
                    break;
                case CursorDataTags.Port:
                    value.Port = parser.GetInt16();
                    break;
                case CursorDataTags.XScale:
                    value.XScale = parser.GetInt16();
                    break;
                case CursorDataTags.YScale:
                    value.YScale = parser.GetInt16();
                    break;
                case CursorDataTags.TxOffsetX:
                    // TextOffsetX and TextOffsetY can also be set by TxOffset32 below, and
                    // whichever tag comes later in the data wins.
                    value.TextOffsetX = parser.GetDouble();
                    break;
                case CursorDataTags.TxOffsetY:
                    value.TextOffsetY = parser.GetDouble();
                    break;
                case CursorDataTags.TxSize:
                    value.TextSize = parser.GetPoint();
                    break;
                case CursorDataTags.TxOffset32:
                    // TxOffset32 carries both offsets as one point. A point of (3, -7) sets
                    // TextOffsetX to 3 and TextOffsetY to -7, overwriting any earlier TxOffsetX or
                    // TxOffsetY.
                    Point offset = parser.GetPoint();
                    value.TextOffsetX = offset.X;
                    value.TextOffsetY = offset.Y;
                    break;
                // Loc and Loc32 share one case and both store a point in Loc, so the later of the
                // two in the data is kept.
                case CursorDataTags.Loc:
                case CursorDataTags.Loc32:
                    value.Loc = parser.GetPoint();
                    break;
                case CursorDataTags.WatchPlots:
                    // A fresh list is made for each WatchPlots tag, so a repeated tag replaces the
                    // earlier array rather than adding to it.
                    var watchPlots = new List<int>();
                    // Each time the helper invokes the callback, one Int32 is read and appended.
                    // If the callback is never invoked, WatchPlots becomes an empty array, not
                    // null.
                    CommonSpecialParser.ParseAllTagsUntilEndRecursive(parser, () => watchPlots.Add(parser.GetInt32()));
                    value.WatchPlots = watchPlots.ToArray();
                    break;
                default:
                    // Any tag without a case here throws NotSupportedException, so this parser
                    // rejects unknown tags instead of skipping them the way the plot and scale
                    // parsers do.
                    throw new System.NotSupportedException("Unsupported Tag encountered in GraphCursorDataSpecialParser");
            }
        }

        /// <summary>
        /// Handle Tag core.
        /// </summary>
        /// <param name="parser">ITagParser.</param>
        /// <param name="value">CursorData value.</param>
        protected override void HandleTagCore(ITagParser parser, CursorData value)
        {
            // All tag logic lives in the static method, which other code can call without an
            // instance of this parser.
            ParseCommonProperties(parser, value);
        }

        /// <summary>
        /// Handled tags.
        /// </summary>
        protected override IEnumerable<int> HandledTags
        {
            get
            {
                yield return (int)CursorDataTags.Flags;
                yield return (int)CursorDataTags.Plot;
                yield return (int)CursorDataTags.Glyph;
                yield return (int)CursorDataTags.LineStyle;
                yield return (int)CursorDataTags.LineWidth;
                yield return (int)CursorDataTags.Color;
                yield return (int)CursorDataTags.Name;
                yield return (int)CursorDataTags.X;
                yield return (int)CursorDataTags.Y;
                yield return (int)CursorDataTags.Index;
                yield return (int)CursorDataTags.Font;
                yield return (int)CursorDataTags.Z;
                yield return (int)CursorDataTags.Mode;
                yield return (int)CursorDataTags.Active;
                yield return (int)CursorDataTags.Port;
                yield return (int)CursorDataTags.Loc;
                yield return (int)CursorDataTags.YScale;
                yield return (int)CursorDataTags.XScale;
                yield return (int)CursorDataTags.TxOffsetX;
                yield return (int)CursorDataTags.TxOffsetY;
                yield return (int)CursorDataTags.TxSize;
                yield return (int)CursorDataTags.TxOffset32;
                yield return (int)CursorDataTags.Loc32;
                yield return (int)CursorDataTags.WatchPlots;
                yield return UnnamedCursorDataTag;
                yield return (int)TagName.End;
            }
        }

    }
}
