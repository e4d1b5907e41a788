using System.Linq;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Specifies the control from which the VI supports mouse wheel events.
  /// </summary>
  public enum MouseWheelSupport : short
  {
    /// <summary>
    /// The VI does not support mouse wheel events for any control.
    /// </summary>
    None,
    /// <summary>
    /// The VI supports mouse wheel events for the control under the mouse pointer.
    /// </summary>
    Hover,
    /// <summary>
    /// The VI supports mouse wheel events for the control on which it has keyboard focus.
    /// </summary>
    Focus,
    /// <summary>
    /// The VI supports mouse wheel events for either the control under the mouse pointer or the control on which it has keyboard focus.
    /// </summary>
    Both
  }
}
