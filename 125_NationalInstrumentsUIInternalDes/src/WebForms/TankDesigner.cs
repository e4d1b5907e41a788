/*
 * Designs the web tank control on top of the linear numeric pointer designer, hiding PointerColor
 * from the designer's property list and offering one smart-tag action list typed to Tank and this
 * designer.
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
    internal class TankDesigner : LinearNumericPointerDesigner
    {
        #region Protected Overriden Members

        protected override void PostFilterProperties(IDictionary properties)
        {
            // PointerColor is removed before the base filter runs; IDictionary.Remove does nothing
            // if the key is absent.
            properties.Remove("PointerColor");
            base.PostFilterProperties(properties);
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            // A control that is not a Tank becomes null and is passed to the action list as null.
            Tank tank = Control as Tank;
            TankDesignerActionList<Tank, TankDesigner> actionList = new TankDesignerActionList<Tank, TankDesigner>(tank, this);
            return new DesignerActionList[] { actionList };
        }

        #endregion
    }
}
