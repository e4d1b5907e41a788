using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// Represents a value that controls how cells should be sized within a table.
/// </summary>
public readonly struct CellLengthBehavior : IEquatable<CellLengthBehavior>
{
  /// <summary>
  /// Represents the default <see cref="CellLengthBehavior"/> used for cells that are fixed sized.
  /// </summary>
  public static readonly CellLengthBehavior None;

  /// <summary>
  /// NaN marks auto, a value above 0 marks star, and 0 or less marks fixed. The default struct, and
  /// so None, has 0 and false.
  /// </summary>
  private readonly double _starFactor;
  private readonly bool _updateDefaultLengthWhenAutoSizing;

  private CellLengthBehavior(double starFactor, bool updateDefaultLengthWhenAutoSizing)
  {
    _starFactor = starFactor;
    _updateDefaultLengthWhenAutoSizing = updateDefaultLengthWhenAutoSizing;
  }

  /// <summary>
  /// Gets a value that specifies if the cell should be stared sized.
  /// </summary>
  /// <value>
  /// The star factor is positive is the cell is to be based on total free space.
  /// </value>
  /// <remarks>
  /// The more positive this value, the more space this cell will be allocated. If the
  /// behavior is fixed, this would be 0 or less than 0 (If this value is actually less than 0, then the
  /// behavior acts as if this property is 0), if the behavior is star, then this would be greater than 0.
  /// </remarks>
  public double StarFactor => _starFactor;

  /// <summary>
  /// Automatically updates the default length of columns when auto sizing.
  /// </summary>
  /// <value>
  /// If <see langword="true" />, the entire column will be changed whenever auto sizing is performed on a cell.
  /// </value>
  public bool UpdateDefaultLengthWhenAutoSizing => _updateDefaultLengthWhenAutoSizing;

  /// <inheritdoc />
  public bool Equals(CellLengthBehavior other) =>
    StarFactor.Equals(other.StarFactor) &&
    UpdateDefaultLengthWhenAutoSizing == other.UpdateDefaultLengthWhenAutoSizing;

  /// <summary>
  /// Indicates whether one <see cref="CellLengthBehavior"/> is equal to another value of the same type.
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
  public static bool operator ==(CellLengthBehavior left, CellLengthBehavior right) => left.Equals(right);

  /// <summary>
  /// Indicates whether one <see cref="CellLengthBehavior"/> is not equal to another value of the same type.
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
  public static bool operator !=(CellLengthBehavior left, CellLengthBehavior right) => !(left == right);

  /// <inheritdoc />
  public override bool Equals(object obj) => obj is CellLengthBehavior other && Equals(other);

  /// <inheritdoc />
  public override int GetHashCode()
  {
    unchecked
    {
      int hashCode = StarFactor.SafeGetHashCode();
      // Same hash * 33 xor scheme as the other table structs; unchecked lets it wrap.
      hashCode = ((hashCode << 5) + hashCode) ^ UpdateDefaultLengthWhenAutoSizing.SafeGetHashCode();
      return hashCode;
    }
  }

  /// <summary>
  /// Creates an auto-sizing <see cref="CellLengthBehavior"/> object.
  /// </summary>
  /// <param name="updateDefaultLengthWhenAutoSizing">
  /// Specifies whether the default length of columns should be changed when auto sizing.
  /// </param>
  /// <returns>
  /// A new <see cref="CellLengthBehavior"/> that specifies if a cell should be auto sized and if the default
  /// length changes when auto sizing a cell.
  /// </returns>
  public static CellLengthBehavior CreateAuto(bool updateDefaultLengthWhenAutoSizing)
  {
    // NaN fails every comparison, so an auto behavior reports both IsFixed and IsStar as false,
    // and only IsAuto as true. double.Equals treats NaN as equal to NaN, so two auto behaviors
    // with the same flag compare equal.
    return new CellLengthBehavior(double.NaN, updateDefaultLengthWhenAutoSizing);
  }

  /// <summary>
  /// Creates a star-sized <see cref="CellLengthBehavior"/> object.
  /// </summary>
  /// <param name="factor">
  /// The non-negative and non-special factor by which this cell will grow and shrink.
  /// </param>
  /// <returns>
  /// A new <see cref="CellLengthBehavior"/> that specifies that the object should be star sized based on the
  /// <paramref name="factor"/>.
  /// </returns>
  public static CellLengthBehavior CreateStar(double factor)
  {
    // Zero passes the non-negative check and gives a fixed behavior, so CreateStar(0) equals None.
    DalneLix.NonNegative(DalneLix.NotSpecialValue(DalneLix.GuardParam(factor, nameof(factor))));
    // Star behaviors are always created with the update flag off.
    return new CellLengthBehavior(factor, false);
  }

  /// <summary>
  /// Represents a value that indicates if the associated cell is fixed.
  /// </summary>
  /// <value>
  /// <see langword="true" /> if the associated cell is fixed; otherwise, <see langword="false" />.
  /// </value>
  public bool IsFixed => StarFactor <= 0;

  /// <summary>
  /// Represents a value that indicates if the associated cell is auto sized.
  /// </summary>
  /// <value>
  /// <see langword="true" /> if the associated cell is auto sized; otherwise, <see langword="false" />.
  /// </value>
  public bool IsAuto => double.IsNaN(StarFactor);

  /// <summary>
  /// Represents a value that indicates if the associated row is star sized.
  /// </summary>
  /// <value>
  /// <see langword="true" /> if the associated row is star sized; otherwise, <see langword="false" />.
  /// </value>
  public bool IsStar => StarFactor > 0;

  /// <summary>
  /// Non-auto requests fall back to None, the fixed behavior, and the update flag is dropped.
  /// </summary>
  internal static CellLengthBehavior TryCreateAuto(bool isAuto, bool updateDefaultLengthWhenAutoSizing) =>
    isAuto ? CreateAuto(updateDefaultLengthWhenAutoSizing) : None;
}
