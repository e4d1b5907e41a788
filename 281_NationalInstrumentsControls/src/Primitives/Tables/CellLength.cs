using System;
using System.ComponentModel;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// Represents a value that has a minimum limit.
/// </summary>
[TypeConverter(typeof(CellLengthConverter))]
public readonly struct CellLength : IEquatable<CellLength>
{
  /// <summary>
  /// Represents the default allowed range for a cell length.
  /// </summary>
  private static readonly Range<double> DefaultRange = Range.Create<double>(0, double.MaxValue, default(DoubleDescriptor));

  private readonly double _value;
  /// <summary>
  /// Null means DefaultRange, 0 to double.MaxValue, so default(CellLength) has value 0 and that
  /// range.
  /// </summary>
  private readonly Range<double>? _rawRange;

  /// <summary>
  /// Represents the current value.
  /// </summary>
  /// <value>
  /// The current value.
  /// </value>
  public double Value => _value;

  /// <summary>
  /// Represents the range as defined by the user or default.
  /// </summary>
  /// <value>
  /// The range as defined by the user or default.
  /// </value>
  private Range<double>? RawRange => _rawRange;

  /// <summary>
  /// Only ChangeLength creates values here, and it keeps the stored range as it was, possibly null.
  /// </summary>
  private CellLength(double value, Range<double>? rawRange)
  {
    _value = value;
    _rawRange = rawRange;
  }

  /// <inheritdoc />
  /// <summary>Initializes a new instance of the <see cref="CellLength"/> struct with a length, limited to the default range.</summary>
  /// <param name="value">The length.</param>
  public CellLength(double value)
    : this(DefaultRange.Clip(value), null)
  {
  }

  /// <summary>Initializes a new instance of the <see cref="CellLength"/> struct with a length, limited to the given range.</summary>
  /// <param name="value">The length.</param>
  /// <param name="minimum">The allowed minimum.</param>
  /// <param name="maximum">The allowed maximum.</param>
  public CellLength(double value, double minimum, double maximum)
    : this(value, Range.Create<double>(minimum, maximum, default(DoubleDescriptor)))
  {
    _value = ActualRange.Clip(value);
  }

  public bool Equals(CellLength other) => Value.Equals(other.Value) &&
                                          Nullable.Equals(RawRange, other.RawRange);

  /// <summary>
  /// Indicates whether one <see cref="CellLength"/> is equal to another value of the same type.
  /// </summary>
  /// <param name="left">
  /// The left hand side.
  /// </param>
  /// <param name="right">
  /// The right hand side.
  /// </param>
  /// <returns>
  /// <see langword="true" /> if <paramref name="left"/> and <paramref name="right"/> are equal; otherwise,
  /// <see langword="false" />.
  /// </returns>
  public static bool operator ==(CellLength left, CellLength right) => left.Equals(right);

  /// <summary>
  /// Indicates whether one <see cref="CellLength"/> is not equal to another value of the same type.
  /// </summary>
  /// <param name="left">
  /// The left hand side.
  /// </param>
  /// <param name="right">
  /// The right hand side.
  /// </param>
  /// <returns>
  /// <see langword="false" /> if <paramref name="left"/> and <paramref name="right"/> are equal; otherwise,
  /// <see langword="true" />.
  /// </returns>
  public static bool operator !=(CellLength left, CellLength right) => !(left == right);

  /// <inheritdoc />
  public override bool Equals(object obj) => obj is CellLength other && Equals(other);

  /// <inheritdoc />
  public override int GetHashCode()
  {
    unchecked
    {
      int hashCode = Value.SafeGetHashCode();
      // Combines as hash * 33 xor range hash. Unchecked lets the multiply wrap instead of
      // throwing.
      hashCode = ((hashCode << 5) + hashCode) ^ RawRange.SafeGetHashCode();
      return hashCode;
    }
  }

  /// <summary>
  /// Represents the allowed minimum for the cell length.
  /// </summary>
  /// <value>
  /// The allowed minimum for the cell length.
  /// </value>
  public double Minimum => ActualRange.Minimum;

  /// <summary>
  /// Represents the allowed maximum for the cell length.
  /// </summary>
  /// <value>
  /// The allowed maximum for the cell length.
  /// </value>
  public double Maximum => ActualRange.Maximum;

  /// <summary>
  /// Changes the "non-raw" value of the cell length.
  /// </summary>
  /// <param name="newValue">
  /// The new value to set this.
  /// </param>
  /// <returns>
  /// A new cell length that is almost the same as this with the new value.
  /// </returns>
  /// <remarks>
  /// This method will clip the new value to be within <see cref="Minimum"/> and <see cref="Maximum"/> if needed.
  /// </remarks>
  public CellLength ChangeLength(double newValue)
  {
    // Under DefaultRange, ChangeLength(-5) gives 0 and ChangeLength(12.5) keeps 12.5.
    Range<double> actualRange = ActualRange;
    // The stored range is kept as it was, so a null range stays null. Thus default(CellLength)
    // and default(CellLength).ChangeLength(0) hold the same value and are equal.
    return new CellLength(actualRange.Clip(newValue), RawRange);
  }

  /// <summary>
  /// Represents the range
  /// </summary>
  /// <value>
  /// The range.
  /// </value>
  private Range<double> ActualRange => RawRange ?? DefaultRange;
}
