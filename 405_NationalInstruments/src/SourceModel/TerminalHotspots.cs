using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The row size of a node's terminals.
    /// </summary>
    public enum TerminalSize
    {
        /// <summary>A row of <see cref="TerminalHotspots.SmallTerminalSize"/> (the icon view's rows).</summary>
        Small,

        /// <summary>A row of <see cref="TerminalHotspots.LargeTerminalSize"/> (a list view's rows).</summary>
        Large,
    }

    /// <summary>
    /// Where a node's terminal hotspots go: terminals stand in rows, inputs on the node's left edge and outputs on
    /// its right edge, each hotspot in the middle of its row.
    /// </summary>
    public static class TerminalHotspots
    {
        /// <summary>The height of a small terminal row.</summary>
        public const float SmallTerminalSize = 10;

        /// <summary>The height of a large terminal row (one list-view row).</summary>
        public const float LargeTerminalSize = 15;

        /// <summary>A hotspot's offset from the top of a small row.</summary>
        public const float SmallTerminalHotspotOffset = SmallTerminalSize / 2;

        /// <summary>A hotspot's offset from the top of a large row.</summary>
        public const float LargeTerminalHotspotOffset = LargeTerminalSize / 2;

        /// <summary>Gets the row height of a terminal size.</summary>
        public static float HeightForTerminalSize(TerminalSize size)
        {
            return size == TerminalSize.Large ? LargeTerminalSize : SmallTerminalSize;
        }

        /// <summary>Gets the hotspot's offset from the top of a row of the size.</summary>
        public static float HotspotVerticalOffsetForTerminalSize(TerminalSize size)
        {
            return size == TerminalSize.Large ? LargeTerminalHotspotOffset : SmallTerminalHotspotOffset;
        }

        /// <summary>Gets the hotspot of the input terminal in row <paramref name="index"/> (left edge).</summary>
        public static SMPoint CreateInputTerminalHotspot(TerminalSize size = TerminalSize.Small, uint index = 0)
        {
            return new SMPoint(0, (index * HeightForTerminalSize(size)) + HotspotVerticalOffsetForTerminalSize(size));
        }

        /// <summary>Gets the hotspot of the output terminal in row <paramref name="index"/> of a node <paramref name="width"/> wide (right edge).</summary>
        public static SMPoint CreateOutputTerminalHotspot(TerminalSize size, float width, uint index)
        {
            return new SMPoint(width, (index * HeightForTerminalSize(size)) + HotspotVerticalOffsetForTerminalSize(size));
        }
    }
}
