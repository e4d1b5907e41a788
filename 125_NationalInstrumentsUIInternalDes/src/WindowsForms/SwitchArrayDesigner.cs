/*
 * Designer for SwitchArray that supplies a SwitchArray action list and answers service requests
 * for the array's item template.
 */
using System;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    //This is the SwitchArray designer class
    internal class SwitchArrayDesigner : BooleanArrayDesigner<SwitchArray, Switch>
    {
        private DesignerActionList[] _actionList;

        protected override void InitializeDesignerActionList()
        {
            SwitchArray switchArray = Control as SwitchArray;
			var actionListService = new SwitchArrayDesignerActionList<
				SwitchArrayDesigner>(switchArray, this);
			_actionList = new DesignerActionList[] { actionListService };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }

        protected override object GetService(Type serviceType)
        {
            SwitchArray switchArray = Control as SwitchArray;
            // Checked before the base lookup: a request for any type the ItemTemplate is an
            // instance of, such as Switch, returns the template itself rather than a service of
            // that type.
            if (serviceType.IsInstanceOfType(switchArray.ItemTemplate))
            {
                return switchArray.ItemTemplate;
            }
            return base.GetService(serviceType);
        }
    }
}
