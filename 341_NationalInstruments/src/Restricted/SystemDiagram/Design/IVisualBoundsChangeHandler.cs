using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Defines an interface for a class that handles visual bounds changes.
  /// </summary>
  internal interface IVisualBoundsChangeHandler
  {
    /// <summary>
    /// Called when the visual bounds of the control change.
    /// </summary>
    /// <param name="newSize">The new visual size.</param>
    void OnVisualBoundsChanged(SMSize newSize);
  }
}
