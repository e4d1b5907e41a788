/*
 * Designer for Switch that gives each new switch a vertical 3D toggle style at 64 by 96 and
 * supplies a Switch-specific action list.
 */
using System.Drawing;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms.Design;

using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    //This is the Switch designer class
    internal class SwitchDesigner : ControlBaseDesigner
    {
		private DesignerActionList[] _actionList;

        protected override void InitializeNewComponentCore(IDictionary defaultValues)
        {
            // Runs after base initialization, so the style and size below replace whatever values
            // the base set.
            base.InitializeNewComponentCore(defaultValues);

            Switch switchControl = Control as Switch;
            if (switchControl != null)
            {
                switchControl.SwitchStyle = SwitchStyle.VerticalToggle3D;
                // 64 wide by 96 high.
                switchControl.Size = new Size(64, 96);
            }
        }

        protected override void InitializeDesignerActionList()
        {
            Switch switchControl = Control as Switch;
            var actionListService = new SwitchDesignerActionList<Switch,
                SwitchDesigner>(switchControl, this);
			_actionList = new DesignerActionList[] { actionListService };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }
    }
}
