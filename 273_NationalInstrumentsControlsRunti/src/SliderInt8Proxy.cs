using System;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Type instantiated when the front panel runtime process links in
    /// a "NationalInstruments.Controls.SliderInt8" control reference.
    /// This is a trivial transition to SliderControlProxy
    /// </summary>
    [HiddenInClassHierarchyAttribute]
    [HasLocalizableResources("SliderProxy")]
    public class SliderInt8Proxy : SliderControlProxy
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public sbyte Value
        {
            // SByte spans -128 to 127, so wider integers must be converted before setting. The
            // type argument is the only thing that sets this proxy apart.
            get { return GetNumericControlValue<SByte>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value signaling.
        /// </summary>
        /// <value>The value signaling.</value>
        public sbyte ValueSignaling
        {
            // Write-only, so read the value back through Value. The Value setter skips the
            // signaling path that this one takes.
            set { SetNumericControlValueSignaling(value); }
        }
    }
}
