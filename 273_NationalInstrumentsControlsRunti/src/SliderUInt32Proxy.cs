using System;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Type instantiated when the front panel runtime process links in
    /// a "NationalInstruments.Controls.SliderUInt32" control reference.
    /// This is a trivial transition to SliderControlProxy
    /// </summary>
    [HiddenInClassHierarchyAttribute]
    [HasLocalizableResources("SliderProxy")]
    public class SliderUInt32Proxy : SliderControlProxy
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public uint Value
        {
            // UInt32 spans 0 to 4294967295 and holds no negative values. The type argument is the
            // only thing that sets this proxy apart.
            get { return GetNumericControlValue<UInt32>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value signaling.
        /// </summary>
        /// <value>The value signaling.</value>
        public uint ValueSignaling
        {
            // Write-only, so read the value back through Value. The Value setter skips the
            // signaling path that this one takes.
            set { SetNumericControlValueSignaling(value); }
        }
    }
}
