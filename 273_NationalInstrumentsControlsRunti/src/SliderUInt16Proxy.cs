using System;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Type instantiated when the front panel runtime process links in
    /// a "NationalInstruments.Controls.SliderUInt16" control reference.
    /// This is a trivial transition to SliderControlProxy
    /// </summary>
    [HiddenInClassHierarchyAttribute]
    [HasLocalizableResources("SliderProxy")]
    public class SliderUInt16Proxy : SliderControlProxy
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public ushort Value
        {
            // UInt16 spans 0 to 65535, so wider or signed values must be converted before setting.
            // The type argument is the only thing that sets this proxy apart.
            get { return GetNumericControlValue<UInt16>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value signaling.
        /// </summary>
        /// <value>The value signaling.</value>
        public ushort ValueSignaling
        {
            // Write-only, so read the value back through Value. The Value setter skips the
            // signaling path that this one takes.
            set { SetNumericControlValueSignaling(value); }
        }
    }
}
