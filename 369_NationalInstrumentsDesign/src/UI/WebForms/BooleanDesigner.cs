/*
 * Adds no behavior to ControlBaseDesigner; it only supplies a public parameterless constructor.
 */
namespace NationalInstruments.Design.UI.WebForms
{
	#region Using Directives

	// Base Api
	using System.Windows.Forms.Design;

	using NationalInstruments.UI;
	using NationalInstruments.UI.WebForms;
	using NationalInstruments.Design.UI;

	#endregion

	internal class BooleanDesigner : ControlBaseDesigner
	{
		public BooleanDesigner()
        { }
	}
}
