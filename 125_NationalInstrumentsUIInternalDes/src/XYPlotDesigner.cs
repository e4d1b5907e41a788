/*
 * Design-time support for XY plots that adds XYPlot appearance properties and the FillBase
 * property to the auto-format properties collected by the base cartesian plot designer.
 */
using NationalInstruments.UI;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class XYPlotDesigner : CartesianPlotDesigner
	{
		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties();
			GenerateAutoFormatAppearanceProperties(typeof(XYPlot));
			System.ComponentModel.PropertyDescriptorCollection propertyDescriptors = System.ComponentModel.TypeDescriptor.GetProperties(this.Component);
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(GetPropertyDescriptor(propertyDescriptors, "FillBase"), Component));
		}
	}
}
