/*
 * Designer for Thermometer that hides PointerColor from the Properties window and supplies its own
 * Thermometer action list through GetDesignerActionList.
 */
using System.ComponentModel.Design;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    // This is the Thermometer designer class
    internal class ThermometerDesigner : LinearNumericPointerDesigner
    {
        private DesignerActionList[] _actionList;

        protected override void PostFilterProperties(System.Collections.IDictionary properties)
        {
            // Removed before the base filter runs, so the base filtering sees the dictionary
            // without PointerColor.
            properties.Remove("PointerColor");
            base.PostFilterProperties(properties);
        }

        protected override void InitializeDesignerActionList()
        {
            Thermometer thermometer = Control as Thermometer;
			var actionListService = new ThermometerDesignerActionList<
				Thermometer,
				ThermometerDesigner>(thermometer, this);
			_actionList = new DesignerActionList[] { actionListService };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }
    }
}
