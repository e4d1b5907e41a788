using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Represents a RadioButtonGroupBase in the runtime environment.
    /// </summary>
    [HasLocalizableResources("RadioButtonGroupBaseProxy")]
    public class RadioButtonGroupBaseProxy : SelectorProxy
    {
        /// <summary>
        /// Gets the current size of the control.
        /// </summary>
        [CustomDiagramTypeId(TypeIds.GObjectProxySize)]
        public override long Size
        {
            get
            {
                // This override only adds the custom diagram type id attribute; the size itself
                // comes from the base class.
                return base.Size;
            }
        }
    }
}
