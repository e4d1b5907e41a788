/*
 * Builds the list of properties that auto-format applies to a point annotation. The base
 * annotation designer's entries come first, then the shared appearance properties for
 * XYPointAnnotation, then the arrow-head position and the Shape properties, looked up by name on
 * the component. Each entry pairs a property descriptor with the component it is set on.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Class to support XYPointAnnotation designer.
	/// </summary>
	internal class XYPointAnnotationDesigner : XYAnnotationDesigner
	{
		#region Autoformat protected methods

		/// <summary>
		/// Generates leaf properties supported by autoformat.
		/// </summary>
		protected override void GenerateAutoFormatProperties()
		{
			// Calls the base first so its entries stay at the front and this list only adds to
			// them.
			base.GenerateAutoFormatProperties();

			GenerateAutoFormatAppearanceProperties(typeof(XYPointAnnotation));

			// Reads the descriptors once from the component instance, and every lookup by name
			// below uses that same collection.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(Component);
    		// Each name must be a property of the component, and each entry pairs the descriptor
    		// with Component as its target.
    		_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ArrowHeadPosition"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeFillColor"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeFillStyle"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeLineColor"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeLineStyle"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeLineWidth"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeRotation"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeSize"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeStyle"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeVisible"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeXOffset"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeYOffset"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ShapeZOrder"), Component));
		}
		#endregion
	}
}
