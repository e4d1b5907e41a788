// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The data grid's models (362) give their columns a width: a value and its unit, compared by both.
namespace System.Windows.Controls
{
    public enum DataGridLengthUnitType
    {
        Auto,
        Pixel,
        SizeToCells,
        SizeToHeader,
        Star
    }

    public struct DataGridLength : IEquatable<DataGridLength>
    {
        /// <summary>
        /// A bare number is taken as a pixel length.
        /// </summary>
        public DataGridLength(double pixels) : this(pixels, DataGridLengthUnitType.Pixel)
        {
        }

        public DataGridLength(double value, DataGridLengthUnitType type)
        {
            // Auto, SizeToCells and SizeToHeader always store 1.0 whatever value is passed: new
            // DataGridLength(50, Auto) has Value 1.0 and equals DataGridLength.Auto, while Pixel
            // and Star keep the given value.
            Value = type == DataGridLengthUnitType.Auto || type == DataGridLengthUnitType.SizeToCells || type == DataGridLengthUnitType.SizeToHeader ? 1.0 : value;
            UnitType = type;
        }

        public static DataGridLength Auto => new DataGridLength(1.0, DataGridLengthUnitType.Auto);

        public static DataGridLength SizeToCells => new DataGridLength(1.0, DataGridLengthUnitType.SizeToCells);

        public static DataGridLength SizeToHeader => new DataGridLength(1.0, DataGridLengthUnitType.SizeToHeader);

        public double Value { get; }

        public DataGridLengthUnitType UnitType { get; }

        public bool IsStar => UnitType == DataGridLengthUnitType.Star;

        public bool IsAbsolute => UnitType == DataGridLengthUnitType.Pixel;

        /// <summary>
        /// Both the unit and the value must match, so 1.0 Star differs from 1.0 Pixel;
        /// double.Equals treats NaN as equal to NaN, so two NaN pixel lengths are equal.
        /// </summary>
        public bool Equals(DataGridLength other) => UnitType == other.UnitType && Value.Equals(other.Value);

        public override bool Equals(object obj) => obj is DataGridLength other && Equals(other);

        /// <summary>
        /// Equal lengths share a unit and a value, so they always give the same hash.
        /// </summary>
        public override int GetHashCode() => Value.GetHashCode() ^ (int)UnitType;

        public static bool operator ==(DataGridLength left, DataGridLength right) => left.Equals(right);

        public static bool operator !=(DataGridLength left, DataGridLength right) => !left.Equals(right);
    }
}
