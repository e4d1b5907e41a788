/*
 * Supplies the designer for complex axes. The current axis mode is read straight from the
 * component, and the auto-format set gains the ComplexAxis appearance properties plus the
 * division, spacing and origin-line properties.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.Restricted;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// A Complex Axis designer.
	/// </summary>
	internal class ComplexAxisDesigner : AxisDesigner
	{
		/// <inheritdoc />
		protected override AxisMode GetCurrentMode(IComponent component)
		{
			// The direct cast requires the component to be a ComplexAxis.
			ComplexAxis complexAxis = (ComplexAxis)component;
			return complexAxis.Mode;
		}
		
		/// <inheritdoc />
		protected override void GenerateAutoFormatProperties()
		{
			// The base entries are added first and the complex-axis entries are appended after
			// them, so _autoFormatProperties holds both sets.
			base.GenerateAutoFormatProperties();
			GenerateAutoFormatAppearanceProperties(typeof(ComplexAxis));
			
			// Descriptors come from the designed component's own property set, and each one is
			// wrapped with that component as its target, so the names below must match properties
			// of that instance.
			PropertyDescriptorCollection allProperties = TypeDescriptor.GetProperties(this.Component);
			
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(allProperties, "AutoMinorDivisionFrequency"),
				this.Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(allProperties, "AutoSpacing"),
				this.Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(allProperties, "CustomDivisions"),
				this.Component));	
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(allProperties, "MajorDivisions"),
				this.Component));			
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(allProperties, "MinorDivisions"),
				this.Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(allProperties, "OriginLineColor"),
				this.Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(allProperties, "OriginLineStyle"),
				this.Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(allProperties, "OriginLineVisible"),
				this.Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(allProperties, "OriginLineWidth"),
				this.Component));
		}
	}
}
