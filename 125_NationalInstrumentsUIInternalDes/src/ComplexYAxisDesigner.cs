using System.ComponentModel.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Designer for <see cref="NationalInstruments.UI.ComplexYAxis"/>.
	/// </summary>
	internal class ComplexYAxisDesigner : ComplexAxisDesigner
	{
		/// <summary>
		/// Generates a list of the AutoFormat properties.
		/// </summary>
		protected override void GenerateAutoFormatProperties()
		{
			// The base appearance properties come first, then those declared for ComplexYAxis.
			base.GenerateAutoFormatProperties();
			GenerateAutoFormatAppearanceProperties(typeof(ComplexYAxis));
		}
	}	// ComplexYAxisDesigner
}	// NationalInstruments.UI.Internal.Design
