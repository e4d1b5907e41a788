namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// The side of a node that a terminal sits on.
    /// </summary>
    public enum TerminalSide
    {
        /// <summary>The left side (inputs).</summary>
        Left,

        /// <summary>The right side (outputs).</summary>
        Right,

        /// <summary>The top side.</summary>
        Top,

        /// <summary>The bottom side.</summary>
        Bottom,

        /// <summary>The top of the left side.</summary>
        LeftTop,

        /// <summary>The right or the bottom side.</summary>
        RightOrBottom,

        /// <summary>A terminal that can't be wired on any side (341's system diagram ports).</summary>
        NotConnectable = 6,

        /// <summary>No side is known (the side of <see cref="SideIndex.Unknown"/>).</summary>
        Unknown = -1,

        /// <summary>The name 341's system diagram gives a terminal with no side: <see cref="Unknown"/>.</summary>
        None = Unknown,

        // The compass names 341's system diagram (and 307) give the sides.

        /// <summary>The top side: <see cref="Top"/>.</summary>
        North = Top,

        /// <summary>The right side: <see cref="Right"/>.</summary>
        East = Right,

        /// <summary>The bottom side: <see cref="Bottom"/>.</summary>
        South = Bottom,

        /// <summary>The left side: <see cref="Left"/>.</summary>
        West = Left,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        Middle = 7,
    }

    /// <summary>
    /// Where a terminal sits on its node: its side and its position along that side.
    /// </summary>
    public struct SideIndex : System.IEquatable<SideIndex>, System.IComparable<SideIndex>
    {
        /// <summary>The side index of a terminal whose side is not given: its side follows its direction.</summary>
        public static readonly SideIndex Unknown = new SideIndex((TerminalSide)(-1), -1);

        /// <summary>The same as <see cref="Unknown"/>: the place of a parameter that has no terminal on the connector pane
        /// (309's data items name it so).</summary>
        public static readonly SideIndex Invalid = Unknown;

        /// <summary>Makes the first place (index 0) on a side.</summary>
        /// <param name="side">The side.</param>
        public SideIndex(TerminalSide side)
            : this(side, 0)
        {
        }

        /// <summary>
        /// Initializes the position <paramref name="index"/> on <paramref name="side"/>.
        /// </summary>
        /// <param name="side">The side.</param>
        /// <param name="index">The position along the side.</param>
        public SideIndex(TerminalSide side, int index)
        {
            Side = side;
            Index = index;
        }

        /// <summary>Gets the side.</summary>
        public TerminalSide Side { get; }

        /// <summary>Gets the position along the side.</summary>
        public int Index { get; }

        /// <inheritdoc />
        public bool Equals(SideIndex other) => Side == other.Side && Index == other.Index;

        /// <summary>Orders side indexes by side, then by position along the side (309's canonical parameter order
        /// sorts parameters so).</summary>
        /// <param name="other">The side index compared with.</param>
        /// <returns>Less than zero when this one comes first, zero when they are equal, else more than zero.</returns>
        public int CompareTo(SideIndex other) => Side != other.Side ? Side.CompareTo(other.Side) : Index.CompareTo(other.Index);

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is SideIndex other && Equals(other);

        /// <summary>Orders two side indexes as <see cref="CompareTo"/> does (309's signature cache mutation compares them).</summary>
        public static bool operator <(SideIndex left, SideIndex right) => left.CompareTo(right) < 0;

        /// <summary>Orders two side indexes as <see cref="CompareTo"/> does.</summary>
        public static bool operator >(SideIndex left, SideIndex right) => left.CompareTo(right) > 0;

        /// <summary>Whether two side indexes stand at the same place (309's signature cache compares them).</summary>
        public static bool operator ==(SideIndex left, SideIndex right) => left.Equals(right);

        /// <summary>Whether two side indexes stand at different places.</summary>
        public static bool operator !=(SideIndex left, SideIndex right) => !left.Equals(right);

        /// <inheritdoc />
        public override int GetHashCode() => ((int)Side * 397) ^ Index;

        /// <inheritdoc />
        public override string ToString() => Side + " " + Index;

        /// <summary>
        /// Gets the identifier of the terminal at this place: the side's name followed by the index ("Left0"), which
        /// <see cref="TryParseSideIndex"/> reads back.
        /// </summary>
        public string SideIndexIdentifier => Side.ToString() + Index.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>Reads a side index from a terminal identifier written by <see cref="SideIndexIdentifier"/>.</summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="sideIndex">The side index read, or <see cref="Unknown"/>.</param>
        /// <returns>Whether the identifier is a side index.</returns>
        public static bool TryParseSideIndex(string identifier, out SideIndex sideIndex)
        {
            sideIndex = Unknown;
            if (string.IsNullOrEmpty(identifier))
            {
                return false;
            }
            int digits = identifier.Length;
            while (digits > 0 && char.IsDigit(identifier[digits - 1]))
            {
                digits--;
            }
            if (digits == 0 || digits == identifier.Length
                || !System.Enum.TryParse(identifier.Substring(0, digits), false, out TerminalSide side) || !System.Enum.IsDefined(typeof(TerminalSide), side)
                || !int.TryParse(identifier.Substring(digits), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out int index))
            {
                return false;
            }
            sideIndex = new SideIndex(side, index);
            return true;
        }
    }
}

namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// Helpers of <see cref="SideIndex"/>.
    /// </summary>
    public static class SideIndexExtensions
    {
        /// <summary>Gets whether <paramref name="sideIndex"/> names a side and a position (not <see cref="SideIndex.Unknown"/>).</summary>
        /// <param name="sideIndex">The side index.</param>
        /// <returns>Whether it is valid.</returns>
        public static bool IsValid(this SideIndex sideIndex)
        {
            return System.Enum.IsDefined(typeof(TerminalSide), sideIndex.Side) && sideIndex.Index >= 0;
        }
    }
}
