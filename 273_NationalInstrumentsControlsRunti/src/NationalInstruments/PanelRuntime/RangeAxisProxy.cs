/*
 * Exposes the axis name to runtime code, choosing the path by panel kind: on an HTML panel it
 * reads the packed HTML property and writes it by name, otherwise it reads and writes the Label of
 * the proxied Scale through the invoke helpers.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Base proxy for a graph axis control object.
    /// </summary>    
    [HasLocalizableResources("RangeAxisProxy")]
    public abstract class RangeAxisProxy : Controls.Runtime.RangeScaleProxy
    {
        /// <summary>
        /// Gets/sets the axis name
        /// </summary>
        public string Name
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<string>();
                }

                // The "as string" cast yields null, not an exception, when the Label holds a
                // non-string value.
                return InvokeGetter(() => ((Scale)ProxiedObject).Label as string);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // nameof(Name) supplies the key "Name" for the packed write, so renaming the
                    // property changes the key that is sent.
                    InvokeSetPackedHtmlProperty(nameof(Name), value);
                }
                else
                {
                    ForceInvokeSetter(() => ((Scale)ProxiedObject).Label = value);
                }
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        protected RangeAxisProxy()
        {
        }
    }
}
