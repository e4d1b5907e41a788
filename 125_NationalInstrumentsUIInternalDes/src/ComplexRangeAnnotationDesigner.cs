/*
 * Extends the auto-format property list for a complex range annotation. The base annotation
 * designer's entries and the shared appearance entries for the range annotation type come first.
 * Seven settings for the arrow head alignment and the range's fill, line, width and z-order are
 * then appended, each a descriptor found by name on the designed component and paired with it.
 */
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Designer for the <see cref="ComplexRangeAnnotation"/> control.
	/// </summary>
	internal class ComplexRangeAnnotationDesigner : ComplexAnnotationDesigner
	{	
		/// <summary>
		/// Generates the set of autoformatting properties for the component of this designer.
		/// </summary>
		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(ComplexRangeAnnotation));
            // Read once from the component instance and reused, so every name below must match a
            // property that instance exposes.
            PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(Component);
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ArrowHeadAlignment"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "RangeFillColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "RangeFillStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "RangeLineColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "RangeLineStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "RangeLineWidth"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "RangeZOrder"), Component));
        }	
    }
}
