/*
 * Base designer for numeric pointers. It adds verbs for the custom divisions and range fills
 * editors, keeps those two properties out of the reset operation, and lists the scale and division
 * properties that auto-format applies.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	internal class NumericPointerDesigner : ControlBaseDesigner
	{
		private const string PropertyNameRangeFills = "RangeFills";
		private const string PropertyNameCustomDivisions = "CustomDivisions";

		public NumericPointerDesigner()
		{
			// Each insert goes to index 0, so Edit Custom Divisions ends up first and Edit Range
			// Fills second, both ahead of the base designer's verbs.
			Verbs.Insert(0, new DesignerVerb("Edit Range Fills ...", OnEditRangeFillsClicked));
			Verbs.Insert(0, new DesignerVerb("Edit Custom Divisions ...", OnEditCustomDivisionsClicked));
		}

		public override PropertyDescriptorCollection GetExcludedResetProperties()
		{
			PropertyDescriptorCollection properties = base.GetExcludedResetProperties();
			// The descriptors are looked up on the control, so the excluded entries are the
			// control's own RangeFills and CustomDivisions properties.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(Control);

			PropertyDescriptor property = props[PropertyNameRangeFills];
			properties.Add(property);

			property = props[PropertyNameCustomDivisions];
			properties.Add(property);

			return properties;
		}

		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties();
            // Appearance properties are taken from the NumericPointer type before the six scale
            // and division properties below are added.
            base.GenerateAutoFormatAppearanceProperties(typeof(NumericPointer));

			PropertyDescriptorCollection props =				
				TypeDescriptor.GetProperties(Control);

			AddPropertyDescriptor(
				GetPropertyDescriptor( props, "AutoDivisionSpacing" ),
				Control );
			AddPropertyDescriptor(
				GetPropertyDescriptor( props, PropertyNameCustomDivisions ),
				Control );
			AddPropertyDescriptor(
				GetPropertyDescriptor( props, "MajorDivisions" ),
				Control );
			AddPropertyDescriptor(
				GetPropertyDescriptor( props, "MinorDivisions" ),
				Control );
			AddPropertyDescriptor(
				GetPropertyDescriptor( props, "ScaleBaseLineColor" ),
				Control );
			AddPropertyDescriptor(
				GetPropertyDescriptor( props, "ScaleBaseLineVisible" ),
				Control );
		}

		private void OnEditCustomDivisionsClicked(object sender, EventArgs e)
		{
			LaunchModalPropertyEditor(PropertyNameCustomDivisions);
		}

		private void OnEditRangeFillsClicked(object sender, EventArgs e)
		{
			LaunchModalPropertyEditor(PropertyNameRangeFills);
		}
	}
}
