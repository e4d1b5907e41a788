/*
 * Describes a matrix switch topology by card count, wire count, rows, columns and name, and
 * formats it as a display label. SwitchBlockTopologyInfo keeps one shared instance per model, and
 * each one is left at the default CardCount of 1. Because those static readonly fields point to
 * mutable objects, Copy gives a separate instance, so changes to the copy leave the shared entry
 * intact.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal class MatrixTopologyInfo
    {
        #region Public Properties

        /// <summary>
        /// Defaults to 1, so ToString leaves out the count suffix unless the value is raised above
        /// 1.
        /// </summary>
        public int CardCount { get; set; } = 1;

        public int WireCount { get; set; }

        public int RowCount { get; set; }

        public int ColumnCount { get; set; }

        public string Name { get; set; }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            // A null Name is treated as empty by string concatenation, so the label then starts
            // with "/".
            string t = Name;
            // For example, Name "2833" with CardCount 2, WireCount 2 and a 4x71 grid gives
            // "2833(2)/2-Wire 4x71 Matrix".
            if (CardCount > 1)
            {
                t += $"({CardCount})";
            }
            t += $"/{WireCount}-Wire {RowCount}x{ColumnCount} Matrix";
            return t;
        }

        public MatrixTopologyInfo Copy()
        {
            // MemberwiseClone makes a shallow copy. Every field is an int or an immutable string,
            // so the copy shares no mutable state with its source.
            return (MatrixTopologyInfo)MemberwiseClone();
        }
        #endregion
    }

    internal static class SwitchBlockTopologyInfo
    {
        /// <summary>
        /// With the default CardCount, this entry formats as "2810/1-Wire 4x43 Matrix".
        /// </summary>
        internal static readonly MatrixTopologyInfo SWB2810 = new MatrixTopologyInfo { WireCount = 1, RowCount = 4, ColumnCount = 43, Name = "2810" };
        internal static readonly MatrixTopologyInfo SWB2811 = new MatrixTopologyInfo { WireCount = 1, RowCount = 8, ColumnCount = 21, Name = "2811" };
        internal static readonly MatrixTopologyInfo SWB2812 = new MatrixTopologyInfo { WireCount = 1, RowCount = 16, ColumnCount = 9, Name = "2812" };
        internal static readonly MatrixTopologyInfo SWB2813 = new MatrixTopologyInfo { WireCount = 2, RowCount = 4, ColumnCount = 21, Name = "2813" };
        internal static readonly MatrixTopologyInfo SWB2814 = new MatrixTopologyInfo { WireCount = 2, RowCount = 8, ColumnCount = 9, Name = "2814" };
        internal static readonly MatrixTopologyInfo SWB2815 = new MatrixTopologyInfo { WireCount = 1, RowCount = 4, ColumnCount = 86, Name = "2815" };
        internal static readonly MatrixTopologyInfo SWB2816 = new MatrixTopologyInfo { WireCount = 1, RowCount = 8, ColumnCount = 46, Name = "2816" };
        internal static readonly MatrixTopologyInfo SWB2817 = new MatrixTopologyInfo { WireCount = 1, RowCount = 16, ColumnCount = 22, Name = "2817" };
        internal static readonly MatrixTopologyInfo SWB2833 = new MatrixTopologyInfo { WireCount = 2, RowCount = 4, ColumnCount = 71, Name = "2833" };
        internal static readonly MatrixTopologyInfo SWB2834 = new MatrixTopologyInfo { WireCount = 2, RowCount = 8, ColumnCount = 34, Name = "2834" };
        internal static readonly MatrixTopologyInfo SWB2865 = new MatrixTopologyInfo { WireCount = 1, RowCount = 4, ColumnCount = 84, Name = "2865" };
    }
}
