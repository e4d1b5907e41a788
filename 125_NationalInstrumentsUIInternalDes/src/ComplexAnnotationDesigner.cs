/*
 * Supplies the designer for complex annotations by extending the base annotation auto-format set
 * with the ComplexAnnotation appearance properties and the component's ArrowHeadPosition property.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// A base annotation designer.
	/// </summary>
	internal class ComplexAnnotationDesigner : AnnotationDesigner
	{
		/// <inheritdoc />
		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties();
			GenerateAutoFormatAppearanceProperties(typeof(ComplexAnnotation));
			
			PropertyDescriptorCollection allProperties = TypeDescriptor.GetProperties(this.Component);
			
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(allProperties, "ArrowHeadPosition"),
				Component));
		}
	}
}
