/*
 * Designer for the web-forms Tank. It removes PointerColor from the property list before base
 * filtering, and supplies a single tank action list bound to the Tank control and this designer.
 */
using System.Collections;
using System.ComponentModel.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
    class TankDesigner : LinearNumericPointerDesigner
	{
		protected override void PostFilterProperties(IDictionary properties)
		{
			properties.Remove("PointerColor");
			base.PostFilterProperties(properties);
		}

		protected override DesignerActionList[] GetDesignerActionList()
		{
			Tank target = Control as Tank;
			TankDesignerActionList<Tank, TankDesigner> actionList = new TankDesignerActionList<Tank, TankDesigner>(target, this);
			return new DesignerActionList[] { actionList };
		}
	}
}
