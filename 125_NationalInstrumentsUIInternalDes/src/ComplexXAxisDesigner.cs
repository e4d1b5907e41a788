using System.ComponentModel.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Designer for a <see cref="ComplexXAxis"/>.
	/// </summary>
	internal class ComplexXAxisDesigner : ComplexAxisDesigner
	{
		/// <summary>
		/// Generates a list of the AutoFormat properties.
		/// </summary>
		protected override void GenerateAutoFormatProperties()
		{
			// The base appearance properties are gathered first, then those declared for
			// ComplexXAxis are added.
			base.GenerateAutoFormatProperties();
			GenerateAutoFormatAppearanceProperties(typeof(ComplexXAxis));
		}
	}	// ComplexXAxisDesigner
}	// NationalInstruments.UI.Internal.Design
