/*
 * Designer for Slide that keeps its own action-list array: InitializeDesignerActionList fills it
 * with a Slide-specific list, and GetDesignerActionList returns it in place of the base list.
 */
using System.ComponentModel.Design;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	//This is the Slide designer class
	internal class SlideDesigner: LinearNumericPointerDesigner
    {
        private DesignerActionList[] _actionList;

		protected override void InitializeDesignerActionList()
		{
			var slide = Control as Slide;
		    var actionListService = new SlideDesignerActionList<
				Slide,
				SlideDesigner>(slide, this);
			_actionList = new DesignerActionList[] { actionListService };
		}

		protected override DesignerActionList[] GetDesignerActionList()
		{
			return _actionList;
		}
    }
}
