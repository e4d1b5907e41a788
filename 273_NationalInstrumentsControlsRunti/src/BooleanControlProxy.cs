namespace NationalInstruments.Controls.Runtime
{
    using NationalInstruments.DataTypes;
    using NationalInstruments.PanelRuntime;
    using System;

    /// <summary>
    /// A Runtime .NET Proxy Class for a .NET Control.  This class allows clients to set/get various properties on the .NET Control that it is proxying.
    /// </summary>
    [HasLocalizableResources("BooleanControlProxy")]
    [HiddenInClassHierarchy]
    public class BooleanControlProxy : BooleanControlBaseProxy
    {
        /// <summary>
        /// Sets the logic level of the Boolean Control <see cref="NationalInstruments.Controls.BooleanButton"/> with value change events enabled.
        /// </summary>
        public bool ValueSignaling
        {
            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueSignalingProperty("Value", value);
                    return;
                }

                // Unlike Value, this path keeps value-change events enabled, so listeners see the
                // change as if a user made it.
                ForceInvokeSetter(() =>
                {
                    ((BooleanButton)ProxiedObject).Value = value;
                }, setterName: "ValueSignaling");
            }
        }

        /// <summary>
        /// Gets or sets the logic level of the Boolean Control <see cref="NationalInstruments.Controls.BooleanButton"/>.
        /// </summary>
        /// <remarks>Setting the value does not raise value change events.</remarks>
        public bool Value
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<bool>("Value");
                }
                return InvokeGetter(() =>
                {
                    return ((BooleanButton)ProxiedObject).Value;
                });
            }

            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueProperty("Value", value);
                    return;
                }

                ForceInvokeSetter(() =>
                {
                    // When there is no owner, the using statement gets null and events are not
                    // suppressed.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        ((BooleanButton)ProxiedObject).Value = value;
                    }
                }, setterName: "Value");
            }
        }
    }
}
