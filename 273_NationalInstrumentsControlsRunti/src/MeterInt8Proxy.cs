using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

#nullable enable

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Provides a view into a <see cref="MeterInt8"/> control.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("MeterProxy")]
    public class MeterInt8Proxy : MeterControlProxy
    {
      /// <summary>
      /// Gets or sets the value of the underlying control.
      /// </summary>
      /// <value>
      /// The <see cref="sbyte"/> representing the value.
      /// </value>
      /// 
      public sbyte Value
      {
        // Reads through the shared numeric helper, which picks the browser property or the desktop
        // control depending on where the panel is hosted.
        get => GetNumericControlValue<sbyte>();
        // Desktop writes run with value-changed events turned off, so setting the meter from code
        // does not echo back as a user change.
        set => SetNumericControlValue(value);
      }
  
      /// <summary>
      /// Sets the value property that does not generate an outgoing <see cref="ControlValueChangedEvent"/>.
      /// </summary>
      public sbyte ValueSignaling
      {
        // Write-only on purpose; this path goes through the signaling setter rather than the
        // event-suppressing one used by Value.
        set => SetNumericControlValueSignaling(value);
      }
    }
}
