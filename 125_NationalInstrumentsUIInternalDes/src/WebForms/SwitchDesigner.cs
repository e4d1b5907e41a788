/*
 * Designs the web switch control on top of the Boolean designer and changes only its smart-tag
 * actions, offering one action list typed to Switch and this designer.
 */
using System.ComponentModel.Design;

using NationalInstruments.Internal;
using NationalInstruments.UI.WebForms;

using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    internal class SwitchDesigner : BooleanDesigner
    {
        #region Protected Overriden Members

        protected override DesignerActionList[] GetDesignerActionList()
        {
            // A control that is not a Switch becomes null here and is passed on as null.
            Switch switchBoolean = Control as Switch;
            SwitchDesignerActionList<Switch, SwitchDesigner> actionList = new SwitchDesignerActionList<Switch, SwitchDesigner>(switchBoolean, this);
            return new DesignerActionList[] { actionList };
        }

        #endregion
    }
}
