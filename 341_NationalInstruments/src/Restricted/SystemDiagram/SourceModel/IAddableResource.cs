using System;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Represents an object that a user can add to a diagram
  /// from a palette.
  /// </summary>
  public interface IAddableResource
  {
    /// <summary>
    /// Gets the name of the resource.
    /// </summary>
    XName Name { get; }

    /// <summary>
    /// Gets an Action that will be invoked when this resource is selected
    /// in the palette.
    /// </summary>
    Action OnSelect { get; }
  }
}
