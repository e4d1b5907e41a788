/*
 * Registers, once per type in the static constructor, a default style key so WPF looks up this
 * control's own theme style rather than its base control's.
 */
using System.Windows;

namespace NationalInstruments.SystemDiagram.Design
{
  internal sealed class SystemHardwareGroupControl : SystemHardwareItemDiagramControl
  {
    static SystemHardwareGroupControl()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata
      (
        typeof(SystemHardwareGroupControl),
        new FrameworkPropertyMetadata(typeof(SystemHardwareGroupControl))
      );
    }
  }
}
