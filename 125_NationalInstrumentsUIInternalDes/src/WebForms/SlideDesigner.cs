/*
 * Designs the web slide control on top of the linear numeric pointer designer and changes only its
 * smart-tag actions, offering one action list typed to Slide and this designer.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments.Internal;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WebForms;

using NationalInstruments.UI;
using NationalInstruments.UI.Internal;


namespace NationalInstruments.UI.Internal.Design.WebForms
{
    internal class SlideDesigner : LinearNumericPointerDesigner
    {

        #region Protected Overriden Members

        protected override DesignerActionList[] GetDesignerActionList()
        {
            // If the control is not a Slide, the cast yields null and the action list receives
            // null.
            Slide slide = Control as Slide;
            SlideDesignerActionList<Slide, SlideDesigner> actionList = new SlideDesignerActionList<Slide, SlideDesigner>(slide, this);
            return new DesignerActionList[] { actionList };
        }

        #endregion
    }
}
