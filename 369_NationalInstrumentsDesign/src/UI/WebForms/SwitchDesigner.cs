using System.ComponentModel.Design;

using NationalInstruments.UI;
using N = NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Defines a custom designer for the <see cref="N.Switch"/> Web Forms control.
    /// </summary>
    internal class SwitchDesigner : BooleanDesigner
    {
        /// <summary>
        /// Gets the <see cref="DesignerActionListCollection"/> used to create the 
        /// smart tag panel for this designer.
        /// </summary>
        protected override DesignerActionList[] GetDesignerActionList()
        {
            // Control is cast with "as", so a non-Switch control gives a null target.
            N.Switch switchControl = Control as N.Switch;
            // A new action list is built on every call.
            return new DesignerActionList[]{new SwitchDesignerActionList<N.Switch, SwitchDesigner>(switchControl, this)};
        }
    }
}
