/*
 * Designer for Tank that hides PointerColor from the Properties window and supplies a
 * Tank-specific action list.
 */
using System.ComponentModel.Design;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    // This is the Tank designer class
    internal class TankDesigner : LinearNumericPointerDesigner
    {
        private DesignerActionList[] _actionList;

        protected override void PostFilterProperties(System.Collections.IDictionary properties)
        {
            // Removed before the base filter runs; an absent key leaves the dictionary unchanged.
            properties.Remove("PointerColor");
            base.PostFilterProperties(properties);
        }

        protected override void InitializeDesignerActionList()
        {
            Tank tank = Control as Tank;
			var actionListService = new TankDesignerActionList<
				Tank,
				TankDesigner>(tank, this);
			_actionList = new DesignerActionList[] { actionListService };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }
    }
}
