/*
 * Extends the auto-format property list for a complex plot. The base designer's entries and the
 * shared appearance entries for the complex plot type come first. Five arrow settings are then
 * appended, each a descriptor found by name on the designed component and paired with that
 * component.
 */
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Designer for the <see cref="ComplexPlot"/> control.
	/// </summary>
	internal class ComplexPlotDesigner : CartesianPlotDesigner
	{
        /// <summary>
        /// Generates the set of autoformatting properties for the component of this designer.
        /// </summary>
	    protected override void GenerateAutoFormatProperties()
	    {
	        // Runs before anything is added here, so the base designer's entries stay ahead of the
	        // arrow entries.
	        base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(ComplexPlot));
            PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(Component);
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ArrowColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ArrowDirection"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ArrowDisplayMode"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ArrowSize"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(descriptors, "ArrowStyle"), Component));
	    }
	}
}
