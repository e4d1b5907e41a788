using System.ComponentModel.Design;
using System.Collections;

using NationalInstruments.UI;
using N = NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
    /// <summary>
    /// Defines a custom designer for the <see cref="N.Thermometer"/> 
    /// Windows Forms control.
    /// </summary>
    internal class ThermometerDesigner : LinearNumericPointerDesigner
    {
        /// <summary>
        /// Adjusts the set of properties the component exposes through 
        /// a TypeDescriptor.
        /// </summary>
        /// <param name="properties">An <see cref="IDictionary"/> containing the 
        /// properties for the object. It is this collection 
        /// of properties that will be altered by the designer.</param>
        protected override void PostFilterProperties(IDictionary properties)
        {
            // don't want to see 'PointerColor'.
            properties.Remove("PointerColor");
            // The property is removed before the base filter runs, so the base still sees the
            // reduced set.
            base.PostFilterProperties(properties);
        }

        /// <summary>
        /// Creates the designer action lists used to create the 
        /// smart tag panel for this designer.
        /// </summary>
        protected override void InitializeDesignerActionList()
        {
            // Control is cast with "as", so a non-Thermometer control passes null as the target.
            N.Thermometer thermometer = Control as N.Thermometer;
            // The list is built once here and cached, so every later call returns the same
            // instances.
            _actionList = new DesignerActionList[]{new ThermometerDesignerActionList<N.Thermometer, ThermometerDesigner>(thermometer, this)};
        }

        /// <summary>
        /// Retrieves the <see cref="DesignerActionListCollection"/> used 
        /// to create the smart tag panel for this designer.
        /// </summary>
        /// <returns>The list of actions to be used by the smart tag 
        /// created in <see cref="InitializeDesignerActionList()"/>.</returns>
        protected override DesignerActionList[] GetDesignerActionList()
        {
            // This returns null if InitializeDesignerActionList has not run yet.
            return _actionList;
        }

        private DesignerActionList[] _actionList;
    }
}
