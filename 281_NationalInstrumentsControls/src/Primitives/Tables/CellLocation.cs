using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// Represents a structure that provides cell location data.
/// </summary>
public readonly struct CellLocation : IEquatable<CellLocation>
{
  /// <summary>
  /// Initializes a new instance of the <see cref="CellLocation" /> class.
  /// </summary>
  /// <param name="index">
  /// The index of the cell the cell location describes.
  /// </param>
  /// <param name="tablePosition">
  /// The virtual position of the cell location within the table.
  /// </param>
  /// <param name="viewportPosition">
  /// The position of the cell location relative to the viewport. Negative values indicate that the cell is
  /// before the viewport.
  /// </param>
  /// <param name="length">
  /// The length of the cell.
  /// </param>
  public CellLocation(int index, double tablePosition, double viewportPosition, CellLength length)
  {
    Index = index;
    TablePosition = tablePosition;
    // This is negative when the cell begins before the viewport, as with a partly scrolled-off
    // first cell from GetCellsInViewport.
    ViewportPosition = viewportPosition;
    Length = length;
  }

  /// <summary>
  /// Gets the index of the cell the cell location describes.
  /// </summary>
  public int Index { get; }

  /// <summary>
  /// Gets the virtual position of the cell location within the table.
  /// </summary>
  public double TablePosition { get; }

  /// <summary>
  /// Gets the position of the cell location relative to the viewport. Negative values indicate that
  /// the cell is before the viewport.
  /// </summary>
  /// <value>
  /// The position of the cell location relative to the viewport.
  /// </value>
  public double ViewportPosition { get; }

  /// <summary>
  /// Gets the length of the cell.
  /// </summary>
  /// <value>
  /// The length of the cell.
  /// </value>
  public CellLength Length { get; }

  /// <inheritdoc />
  public bool Equals(CellLocation other) => Index == other.Index &&
                                            TablePosition.Equals(other.TablePosition) &&
                                            ViewportPosition.Equals(other.ViewportPosition);

  /// <summary>
  /// Indicates whether one <see cref="CellLocation"/> is equal to another value of the same type.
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
  public static bool operator ==(CellLocation left, CellLocation right) => left.Equals(right);

  /// <summary>
  /// Indicates whether one <see cref="CellLocation"/> is not equal to another value of the same type.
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
  public static bool operator !=(CellLocation left, CellLocation right) => !(left == right);

  /// <inheritdoc />
  public override bool Equals(object obj) => obj is CellLocation other && Equals(other);

  /// <inheritdoc />
  public override int GetHashCode()
  {
    unchecked
    {
      // Length is left out of the hash just as it is left out of Equals, so two locations that
      // differ only in length compare equal and hash alike.
      int hashCode = Index.SafeGetHashCode();
      // Each step is hash * 33 xor the next field; unchecked lets it wrap on overflow.
      hashCode = ((hashCode << 5) + hashCode) ^ TablePosition.SafeGetHashCode();
      hashCode = ((hashCode << 5) + hashCode) ^ ViewportPosition.SafeGetHashCode();
      return hashCode;
    }
  }
}
