using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

#nullable enable

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Provides a view into a <see cref="MeterUInt32"/> control.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("MeterProxy")]
    public class MeterUInt32Proxy : MeterControlProxy
    {
      /// <summary>
      /// Gets or sets the value of the underlying control.
      /// </summary>
      /// <value>
      /// The <see cref="uint"/> representing the value.
      /// </value>
      /// 
      public uint Value
      {
        // The control is cast as a numeric control of uint, so the meter must really hold uint
        // values or the cast throws.
        get => GetNumericControlValue<uint>();
        // Desktop writes run with value-changed events turned off, so setting the meter from code
        // does not echo back as a user change.
        set => SetNumericControlValue(value);
      }
  
      /// <summary>
      /// Sets the value property that does not generate an outgoing <see cref="ControlValueChangedEvent"/>.
      /// </summary>
      public uint ValueSignaling
      {
        // Write-only on purpose; this path goes through the signaling setter rather than the
        // event-suppressing one used by Value.
        set => SetNumericControlValueSignaling(value);
      }
    }
}
