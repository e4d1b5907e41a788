using System.ComponentModel.Design;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
	/// <summary>
	/// Defines a designer for Knob.
	/// </summary>
	class KnobDesigner : RadialNumericPointerDesigner
	{
		/// <summary>
		/// Gets whether this designer supports auto format.
		/// </summary>
		public override bool SupportsAutoFormat
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Creates an auto format editor.
		/// </summary>
		/// <returns>The auto format editor.</returns>
		public override AutoFormatEditor CreateAutoFormatEditor()
		{
			// Auto format is supported, and the editor is built from the KnobAutoFormat type for
			// this site.
			return new KnobAutoFormatEditor(typeof(KnobAutoFormat), Site);
		}

		/// <summary>
		/// Gets the designer action list.
		/// </summary>
		/// <returns>The designer action list.</returns>
		protected override DesignerActionList[] GetDesignerActionList()
		{
			// A new action list is created on every call, bound to this designer.
			Knob control = Control as Knob;
			KnobDesignerActionList<Knob, KnobDesigner> list
				= new KnobDesignerActionList<Knob, KnobDesigner>(control, this);
			
			return new DesignerActionList[] { list };
		}
	}
}
