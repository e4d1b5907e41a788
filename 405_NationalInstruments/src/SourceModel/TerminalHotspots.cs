using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>How terminals are given their rows down a node's sides (<see cref="TerminalHotspots.ArrangeTerminalsVertically"/>).</summary>
    public enum TerminalVerticalPlacement
    {
        /// <summary>Each side is filled from the top on its own (inputs on the left, outputs on the right).</summary>
        Top,

        /// <summary>Each terminal takes a row of its own, in order, whatever its side.</summary>
        Odd,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        OutputLeftInputRight = 2,
        HotspotStream = 3,
        Inputs = 4,
        FirstTerminalAtCenter = 5,
        RightAlign = 6,
        InOut = 7,
        Distributed = 8,
        Center = 9,
        CenteredOnLocation = 10,
        Leading = 11,
        Bottom = 12,
        AlignToTop = 13,
        Centered = 14,
        StackFromTop = 15,
        Even = 16,
        ListViewTop = 17,
    }

    /// <summary>
    /// The row size of a node's terminals.
    /// </summary>
    public enum TerminalSize
    {
        /// <summary>A row of <see cref="TerminalHotspots.SmallTerminalSize"/> (the icon view's rows).</summary>
        Small,

        /// <summary>A row of <see cref="TerminalHotspots.LargeTerminalSize"/> (a list view's rows).</summary>
        Large,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own). Sized as Small.
        DataNodeRegularSize = 2,
        Size40 = 3,
        BD = 4,
        Compact = 5,
        Medium = 6,
        NumericControl = 7,
        MediumYQuarter = 8,
        Param = 9,
        Full = 10,

        // Values 258's nodes name (plain values, sized as Small like 351's).
        TwelvePixel = 11,
        Size16x16 = 12,
        Size24 = 13,
        MediumIconTerminal = 14,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        Normal = 15,
        Default = 16,
        Regular = 17,
        Larger = 18,
        // Named by 303's memory node (its 31-by-31 icon's terminals; next free value, number not in the tree), sized as Small.
        Thirtyoneby31 = 19,
        // Named by 263's matrix transpose (next free value, number not in the tree), sized as Small.
        DspDiagramTerminalSize = 20,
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

        /// <summary>
        /// Gets the hotspot of the input terminal in row <paramref name="index"/> (left edge), moved right by <paramref name="left"/> and
        /// down by <paramref name="top"/> (rows below a header, a terminal set in from the edge).
        /// </summary>
        public static SMPoint CreateInputTerminalHotspot(TerminalSize size = TerminalSize.Small, uint index = 0, float left = 0, float top = 0)
        {
            return new SMPoint(left, (index * HeightForTerminalSize(size)) + HotspotVerticalOffsetForTerminalSize(size) + top);
        }

        /// <summary>
        /// Gets the hotspot of the output terminal in row <paramref name="index"/> of a node <paramref name="width"/> wide (right edge),
        /// moved right by <paramref name="left"/> and down by <paramref name="top"/>.
        /// </summary>
        public static SMPoint CreateOutputTerminalHotspot(TerminalSize size = TerminalSize.Small, float width = 0, uint index = 0, float left = 0, float top = 0)
        {
            return new SMPoint(width + left, (index * HeightForTerminalSize(size)) + HotspotVerticalOffsetForTerminalSize(size) + top);
        }

        /// <summary>
        /// Gets the hotspot of the input terminal in row <paramref name="index"/> of a node's list view: list-view rows
        /// (<see cref="TerminalSize.Large"/>) below the node's header (left edge).
        /// </summary>
        /// <param name="headerHeight">The height of the list view's header.</param>
        /// <param name="index">The row.</param>
        public static SMPoint CreateListViewInputTerminalHotspot(float headerHeight, uint index = 0)
        {
            return CreateInputTerminalHotspot(TerminalSize.Large, index, 0, headerHeight);
        }

        /// <summary>
        /// Gets the hotspot of the output terminal in row <paramref name="index"/> of the list view of a node
        /// <paramref name="width"/> wide: list-view rows below the node's header (right edge).
        /// </summary>
        /// <param name="width">The node's width.</param>
        /// <param name="headerHeight">The height of the list view's header.</param>
        /// <param name="index">The row.</param>
        public static SMPoint CreateListViewOutputTerminalHotspot(float width, float headerHeight, uint index = 0)
        {
            return CreateOutputTerminalHotspot(TerminalSize.Large, width, index, 0, headerHeight);
        }

        /// <summary>
        /// Gets the hotspot of the terminal in column <paramref name="index"/> along a node's top edge (a terminal wired
        /// from above), each hotspot in the middle of its column.
        /// </summary>
        /// <param name="size">The terminal size (a column's width).</param>
        /// <param name="index">The column.</param>
        public static SMPoint CreateTopTerminalHotspot(TerminalSize size = TerminalSize.Small, uint index = 0)
        {
            return new SMPoint((index * HeightForTerminalSize(size)) + HotspotVerticalOffsetForTerminalSize(size), 0);
        }

        /// <summary>
        /// Gets the hotspot of a node's single input terminal: on the left edge, halfway down a node <paramref name="height"/> high,
        /// moved right by <paramref name="horizontalOffset"/> and down by <paramref name="verticalOffset"/> (351's one-input nodes).
        /// </summary>
        public static SMPoint CreateSingleCenteredInputTerminalHotspot(float height, float horizontalOffset = 0, float verticalOffset = 0)
        {
            return new SMPoint(horizontalOffset, (height / 2) + verticalOffset);
        }

        /// <summary>Gets the hotspot of a node's single output terminal: on the right edge of a node <paramref name="width"/> wide, halfway
        /// down its <paramref name="height"/>.</summary>
        public static SMPoint CreateSingleCenteredOutputTerminalHotspot(float width, float height)
        {
            return new SMPoint(width, height / 2);
        }

        /// <summary>Gets the hotspot of a node's single top terminal: on the top edge, halfway across a node <paramref name="width"/> wide.</summary>
        public static SMPoint CreateSingleCenteredTopTerminalHotspot(float width)
        {
            return new SMPoint(width / 2, 0);
        }

        /// <summary>
        /// Gets the hotspot of the terminal in column <paramref name="index"/> along the bottom edge of a node
        /// <paramref name="height"/> high (a terminal wired from below), each hotspot in the middle of its column.
        /// </summary>
        /// <param name="size">The terminal size (a column's width).</param>
        /// <param name="index">The column.</param>
        /// <param name="height">The height of the node.</param>
        public static SMPoint CreateBottomTerminalHotspot(TerminalSize size = TerminalSize.Small, uint index = 0, float height = 0)
        {
            return new SMPoint((index * HeightForTerminalSize(size)) + HotspotVerticalOffsetForTerminalSize(size), height);
        }

        /// <summary>Gets the hotspot of the first input (small row 0 on the left edge).</summary>
        public static SMPoint Input1 => CreateInputTerminalHotspot(TerminalSize.Small, 0);

        /// <summary>Gets the hotspot of the third input (small row 2 on the left edge).</summary>
        public static SMPoint Input3 => CreateInputTerminalHotspot(TerminalSize.Small, 2);

        /// <summary>Gets the hotspot of the fourth input (small row 3 on the left edge).</summary>
        public static SMPoint Input4 => CreateInputTerminalHotspot(TerminalSize.Small, 3);

        /// <summary>
        /// Puts the hotspots of a node's output terminals on its right edge (after its width changed), each in its row.
        /// </summary>
        /// <param name="node">The node.</param>
        public static void ArrangeOutputsOnRight(Node node)
        {
            foreach (var terminal in node.NodeTerminals.Where(t => t.Direction == Direction.Output).ToList())
            {
                terminal.Hotspot = new SMPoint(node.Width, terminal.Hotspot.Y);
            }
        }

        /// <summary>Gets the terminal size whose row height a height is (large from the large size up, else small).</summary>
        /// <param name="height">The height of a terminal's row.</param>
        /// <returns>The size.</returns>
        public static TerminalSize TerminalSizeFromHeight(float height)
        {
            return height >= LargeTerminalSize ? TerminalSize.Large : TerminalSize.Small;
        }

        /// <summary>
        /// Lays a node's terminals out down its sides from its top: inputs on the left edge, outputs on the right.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="templateVerticalLocationForInput">How the rows are given out (351's format-into-string names it so).</param>
        /// <returns>The height the rows take.</returns>
        public static float ArrangeTerminals(Node node, TerminalVerticalPlacement templateVerticalLocationForInput = TerminalVerticalPlacement.Top)
        {
            return ArrangeTerminalsVertically(node.NodeTerminals, 0, TerminalSize.Small, templateVerticalLocationForInput);
        }

        /// <summary>Lays a border node's terminals out down its sides (<see cref="ArrangeTerminalsVertically"/>; 351's in-place element posers).</summary>
        /// <param name="borderNode">The border node.</param>
        /// <param name="placement">How the rows are given out.</param>
        /// <returns>The height below the last row.</returns>
        public static float ArrangeTerminals(BorderNode borderNode, TerminalVerticalPlacement placement = TerminalVerticalPlacement.Top)
        {
            return ArrangeTerminalsVertically(borderNode.BorderNodeTerminals, 0, TerminalSize.Small, placement);
        }

        /// <summary>
        /// Lays terminals out down their node's sides, from a height on, in rows of the terminal size: inputs on the left
        /// edge, outputs on the right. With <see cref="TerminalVerticalPlacement.Top"/> each side is filled from the top
        /// on its own; with <see cref="TerminalVerticalPlacement.Odd"/> each terminal takes a row of its own, in order.
        /// </summary>
        /// <param name="terminals">The terminals.</param>
        /// <param name="top">The height of the first row.</param>
        /// <param name="size">The terminal size (a row's height).</param>
        /// <param name="placement">How the rows are given out.</param>
        /// <returns>The height below the last row.</returns>
        public static float ArrangeTerminalsVertically(this IEnumerable<Terminal> terminals, float top = 0, TerminalSize size = TerminalSize.Small, TerminalVerticalPlacement placement = TerminalVerticalPlacement.Top)
        {
            var rowHeight = HeightForTerminalSize(size);
            var offset = HotspotVerticalOffsetForTerminalSize(size);
            int inputRow = 0, outputRow = 0, row = 0;
            foreach (var terminal in terminals.ToList())
            {
                var isOutput = terminal.Direction == Direction.Output;
                int index = placement == TerminalVerticalPlacement.Odd ? row++ : (isOutput ? outputRow++ : inputRow++);
                var x = isOutput ? ((terminal.Owner as Node)?.Width ?? (terminal.Owner as BorderNode)?.Width ?? terminal.Hotspot.X) : 0f;
                terminal.Hotspot = new SMPoint(x, top + (index * rowHeight) + offset);
            }
            var rows = placement == TerminalVerticalPlacement.Odd ? row : System.Math.Max(inputRow, outputRow);
            return top + (rows * rowHeight);
        }
    }
}
