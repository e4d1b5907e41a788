using System;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Type instantiated when the front panel runtime process links in
    /// a "NationalInstruments.Controls.SliderInt16" control reference.
    /// This is a trivial transition to SliderControlProxy
    /// </summary>
    [HiddenInClassHierarchyAttribute]
    [HasLocalizableResources("SliderProxy")]
    public class SliderInt16Proxy : SliderControlProxy
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public short Value
        {
            // Int16 spans -32768 to 32767, so wider integers must be converted before setting. The
            // type argument is the only thing that sets this proxy apart.
            get { return GetNumericControlValue<Int16>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value signaling.
        /// </summary>
        /// <value>The value signaling.</value>
        public short ValueSignaling
        {
            // Write-only, so read the value back through Value. The Value setter skips the
            // signaling path that this one takes.
            set { SetNumericControlValueSignaling(value); }
        }
    }
}
