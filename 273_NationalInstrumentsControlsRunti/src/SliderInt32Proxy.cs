using System;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Type instantiated when the front panel runtime process links in
    /// a "NationalInstruments.Controls.SliderInt32" control reference.
    /// This is a trivial transition to SliderControlProxy
    /// </summary>
    [HiddenInClassHierarchyAttribute]
    [HasLocalizableResources("SliderProxy")]
    public class SliderInt32Proxy : SliderControlProxy
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public int Value
        {
            // Int32 spans -2147483648 to 2147483647. The type argument is the only thing that sets
            // this proxy apart from the other slider proxies.
            get { return GetNumericControlValue<Int32>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value signaling.
        /// </summary>
        /// <value>The value signaling.</value>
        public int ValueSignaling
        {
            // Write-only, so read the value back through Value. The Value setter skips the
            // signaling path that this one takes.
            set { SetNumericControlValueSignaling(value); }
        }
    }
}
