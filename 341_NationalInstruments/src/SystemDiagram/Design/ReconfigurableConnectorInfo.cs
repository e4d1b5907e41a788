using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
  /// <summary>
  /// Layout and numbering data for one reconfigurable connector; compared by value over every
  /// property.
  /// </summary>
  public struct ReconfigurableConnectorInfo : IEquatable<ReconfigurableConnectorInfo>
  {
    /// <summary>
    /// Gets or sets this connector's width in pixels.
    /// </summary>
    public int Width { get; set; }

    /// <summary>
    /// Gets or sets the cumulative <see cref="Width"/> of all connectors that preceed this one.
    /// </summary>
    public int TotalWidth { get; set; }

    /// <summary>
    /// Gets or sets the horizontal offset in pixels.
    /// </summary>
    public int Offset { get; set; }

    /// <summary>
    /// Gets or sets the direction of the connector.
    /// </summary>
    public ConnectorDirection Direction { get; set; }

    /// <summary>
    /// Gets or sets what index number/orerding that these connector ports should have starting from 0.
    /// </summary>
    public int FirstPortDisplayNumber { get; set; }

    /// <summary>
    /// Gets or sets whether the connector component instance has been created and present within the <see cref="ReconfigurableConnectorOwner"/>.
    /// </summary>
    public bool Exists { get; set; }

    /// <inheritdoc/>
    public override bool Equals(object obj) => obj is ReconfigurableConnectorInfo other && Equals(other);

    /// <inheritdoc/>
    public bool Equals(ReconfigurableConnectorInfo other)
    {
      // Every field takes part, so connectors equal in size but differing in existence or
      // numbering are not equal.
      return Width == other.Width
        && TotalWidth == other.TotalWidth
        && Offset == other.Offset
        && Direction == other.Direction
        && FirstPortDisplayNumber == other.FirstPortDisplayNumber
        && Exists == other.Exists;
    }

    /// <inheritdoc/>
    public override int GetHashCode() => 
      HashCodeHelper.CombineHashCodes(Width, TotalWidth, Offset, Direction.GetHashCode(), Exists.GetHashCode(), FirstPortDisplayNumber);

    /// <summary>
    /// Returns true if the information for one <see cref="ReconfigurableConnectorInfo"/> equals that of another.
    /// </summary>
    public static bool operator ==(ReconfigurableConnectorInfo a, ReconfigurableConnectorInfo b) => a.Equals(b);

    /// <summary>
    /// Returns true if the information for one <see cref="ReconfigurableConnectorInfo"/> does not equal that of another.
    /// </summary>
    public static bool operator !=(ReconfigurableConnectorInfo a, ReconfigurableConnectorInfo b) => !a.Equals(b);
  }
}
