/*
 * Builds the list of properties that auto-format applies to a range annotation: the base
 * designer's entries, then the shared appearance properties for XYRangeAnnotation, then the
 * arrow-head alignment and the Range properties, looked up by name on the component.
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
	/// Class to support XYRangeAnnotation designer.
	/// </summary>
	internal class XYRangeAnnotationDesigner : XYAnnotationDesigner
	{
		#region Autoformat protected methods

		/// <summary>
		/// Generates leaf properties supported by autoformat.
		/// </summary>
		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties();

			GenerateAutoFormatAppearanceProperties(typeof(XYRangeAnnotation));

			// Reads the descriptors once from the component instance, and each name below must be
			// a property in that collection.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(Component);
    		_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "ArrowHeadAlignment"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "RangeFillColor"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "RangeFillStyle"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "RangeLineColor"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "RangeLineStyle"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "RangeLineWidth"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(props, "RangeZOrder"), Component));

		}
		#endregion
	}
}
