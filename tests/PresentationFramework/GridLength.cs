// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// 405's grid layouts (GridLayoutFactory) size their columns and rows by it: a value and its unit, compared by both.
namespace System.Windows
{
    public enum GridUnitType
    {
        Auto,
        Pixel,
        Star,
    }

    public struct GridLength : IEquatable<GridLength>
    {
        public GridLength(double pixels) : this(pixels, GridUnitType.Pixel)
        {
        }

        public GridLength(double value, GridUnitType type)
        {
            Value = type == GridUnitType.Auto ? 1.0 : value;
            GridUnitType = type;
        }

        public static GridLength Auto => new GridLength(1.0, GridUnitType.Auto);

        public double Value { get; }

        public GridUnitType GridUnitType { get; }

        public bool IsAbsolute => GridUnitType == GridUnitType.Pixel;

        public bool IsAuto => GridUnitType == GridUnitType.Auto;

        public bool IsStar => GridUnitType == GridUnitType.Star;

        public bool Equals(GridLength other) => GridUnitType == other.GridUnitType && Value.Equals(other.Value);

        public override bool Equals(object obj) => obj is GridLength other && Equals(other);

        public override int GetHashCode() => Value.GetHashCode() ^ (int)GridUnitType;

        public static bool operator ==(GridLength left, GridLength right) => left.Equals(right);

        public static bool operator !=(GridLength left, GridLength right) => !left.Equals(right);
    }
}
