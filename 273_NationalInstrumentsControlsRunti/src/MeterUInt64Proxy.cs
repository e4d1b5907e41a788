using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

#nullable enable

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Provides a view into a <see cref="MeterUInt64"/> control.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("MeterProxy")]
    public class MeterUInt64Proxy : MeterControlProxy
    {
      /// <summary>
      /// Gets or sets the value of the underlying control.
      /// </summary>
      /// <value>
      /// The <see cref="ulong"/> representing the value.
      /// </value>
      /// 
      public ulong Value
      {
        // The control is cast as a numeric control of ulong, so the meter must really hold ulong
        // values or the cast throws.
        get => GetNumericControlValue<ulong>();
        // Desktop writes run with value-changed events turned off, so setting the meter from code
        // does not echo back as a user change.
        set => SetNumericControlValue(value);
      }
  
      /// <summary>
      /// Sets the value property that does not generate an outgoing <see cref="ControlValueChangedEvent"/>.
      /// </summary>
      public ulong ValueSignaling
      {
        // Write-only on purpose; this path goes through the signaling setter rather than the
        // event-suppressing one used by Value.
        set => SetNumericControlValueSignaling(value);
      }
    }
}
