using System.ComponentModel.Design;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
	/// <summary>
	/// Defines a designer for Slide.
	/// </summary>
	class SlideDesigner : LinearNumericPointerDesigner
	{
		private DesignerActionList[] _actionList;

		/// <summary>
		/// Initializes the designer action list.
		/// </summary>
		protected override void InitializeDesignerActionList()
		{
			// The action list is built once here and the same array is handed back on every
			// request.
			Slide control = Control as Slide;
			SlideDesignerActionList<Slide, SlideDesigner> list = new SlideDesignerActionList<Slide, SlideDesigner>(control, this);
			_actionList = new DesignerActionList[] { list };
		}

		/// <summary>
		/// Gets the design-time action items for this control.
		/// </summary>
		protected override DesignerActionList[] GetDesignerActionList()
		{
			return _actionList;
		}
	}
}
