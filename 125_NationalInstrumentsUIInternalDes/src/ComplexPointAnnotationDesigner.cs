/*
 * Extends the auto-format property list for a complex point annotation. The base annotation
 * designer's entries and the shared appearance entries for the annotation type come first.
 * Thirteen settings are then appended for the arrow head position and the drawn shape, each a
 * descriptor found by name on the designed component and paired with that component.
 */
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Designer for the <see cref="ComplexPointAnnotation"/> control.
	/// </summary>
	internal class ComplexPointAnnotationDesigner : ComplexAnnotationDesigner
	{		
		/// <summary>
		/// Generates the set of autoformatting properties for the component of this designer.
		/// </summary>
		protected override void GenerateAutoFormatProperties()
		{
			// Runs first, so the base entries come before the ones added here.
			base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(ComplexPointAnnotation));
            // The descriptors are read once from the component instance and reused for every
            // lookup below, so each name must match a property that instance exposes.
            PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(Component);
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ArrowHeadPosition"), Component));
            // The remaining entries cover the shape's fill, line, width, rotation, size, style,
            // visibility, offsets and z-order, appended in the order listed.
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeFillColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeFillStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeLineColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeLineStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeLineWidth"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeRotation"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeSize"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeVisible"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeXOffset"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeYOffset"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ShapeZOrder"), Component));
        }	
	}
}
