using NationalInstruments.UI;
using N = NationalInstruments.UI.WebForms;
using System.ComponentModel.Design;
using System.Collections;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Defines a custom designer for the <see cref="N.Thermometer"/> Web Forms control.
    /// </summary>
    internal class ThermometerDesigner : LinearNumericPointerDesigner
    {
        /// <summary>
        /// Adjusts the set of properties the component exposes through TypeDescriptor.
        /// </summary>
        /// <param name="properties">An IDictionary containing the properties for the object. 
        /// It is this collection of properties that will be altered by the designer.</param>
        protected override void PostFilterProperties(IDictionary properties)
        {
            // don't want to see 'PointerColor'.
            properties.Remove("PointerColor");
            // The property is removed first, and the base filter then runs on the reduced set.
            base.PostFilterProperties(properties);
        }

        /// <summary>
        /// Retrieves the DesignerActionList used to create the smart tag panel for this designer.
        /// </summary>
        /// <returns>The list of actions to be used by the smart tag.</returns>
        protected override System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
        {
            // Control is cast with "as", so a non-Thermometer control passes null as the target.
            N.Thermometer thermometer = Control as N.Thermometer;
            // A new action list is created on every call, and nothing is cached.
            return new DesignerActionList[]{new ThermometerDesignerActionList<N.Thermometer, ThermometerDesigner>(thermometer, this)};
        }
    }
}
