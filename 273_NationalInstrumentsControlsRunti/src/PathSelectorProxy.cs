/*
 * Exposes a PathSelector control as StartPath, Value and ValueSignaling string symbols for desktop
 * panels only, since each accessor calls ThrowUnsupportedIfOnHtml first. StartPath maps straight
 * onto InitialDirectory, while Value and ValueSignaling convert between Windows path strings and
 * NIPath with ToWindowsPath and FromWindowsPath. Value and ValueSignaling share one custom diagram
 * type identifier.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy for the PathSelector control.
    /// </summary>
    [HasLocalizableResources("PathSelectorProxy")]
    public class PathSelectorProxy : ControlProxy
    {
        /// <summary>
        /// The custom diagram type identifier for StartPath.
        /// </summary>
        public const string StartPathCustomDiagramTypeId = "PathSelectorProxy_StartPath";

        /// <summary>
        /// The custom diagram type identifier for Value.
        /// </summary>
        public const string ValueCustomDiagramTypeId = "PathSelectorProxy_Value";

        #region Symbols
        /// <summary>
        /// Gets or sets the StartPath.
        /// </summary>
        [CustomDiagramTypeId(StartPathCustomDiagramTypeId)]
        public string StartPath
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // Returns InitialDirectory unchanged, with no path conversion, unlike Value.
                return InvokeGetter(
                    () => ((PathSelector)ProxiedObject).InitialDirectory);
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                InvokeSetter(
                    () => ((PathSelector)ProxiedObject).InitialDirectory = value,
                    nameof(StartPath));
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [CustomDiagramTypeId(ValueCustomDiagramTypeId)]
        public string Value
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // The control holds an NIPath, so the getter converts it to a Windows path string
                // before returning it.
                return InvokeGetter(
                    () => ((PathSelector)ProxiedObject).Path.ToWindowsPath());
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(
                    () =>
                    {
                        // Suppresses value-changed events for the assignment when Owner is
                        // present; ValueSignaling sets the same Path without this wrapper.
                        using (Owner?.DisableValueChangedEvents())
                        {
                            ((PathSelector)ProxiedObject).Path = NIPath.FromWindowsPath(value);
                        }
                    },
                    setterName: nameof(Value));
            }
        }

        /// <summary>
        /// Sets the ValueSignaling value.
        /// </summary>
        [CustomDiagramTypeId(ValueCustomDiagramTypeId)]
        public string ValueSignaling
        {
            set
            {
                ThrowUnsupportedIfOnHtml();
                // The conversion runs inside the lambda, so a FromWindowsPath failure happens
                // within ForceInvokeSetter.
                ForceInvokeSetter(
                    () => ((PathSelector)ProxiedObject).Path = NIPath.FromWindowsPath(value),
                    setterName: nameof(ValueSignaling));
            }
        }
        #endregion
    }
}
