/*
 * Designs the web thermometer control on top of the linear numeric pointer designer, hiding
 * PointerColor from the designer's property list and offering one smart-tag action list typed to
 * Thermometer and this designer.
 */
using System.Collections;
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments.Internal;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WebForms;

using NationalInstruments.UI;
using NationalInstruments.UI.Internal;


namespace NationalInstruments.UI.Internal.Design.WebForms
{
    internal class ThermometerDesigner : LinearNumericPointerDesigner
    {
        #region Protected Overriden Members

        protected override void PostFilterProperties(IDictionary properties)
        {
            // Removing PointerColor before calling the base filter keeps the property out of the
            // list; IDictionary.Remove ignores a missing key.
            properties.Remove("PointerColor");
            base.PostFilterProperties(properties);
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            // A control that is not a Thermometer becomes null and is passed to the action list as
            // null.
            Thermometer thermometer = Control as Thermometer;
            ThermometerDesignerActionList<Thermometer, ThermometerDesigner> actionList = new ThermometerDesignerActionList<Thermometer, ThermometerDesigner>(thermometer, this);
            return new DesignerActionList[] { actionList };
        }

        #endregion
    }
}
