/*
 * Design-time support for axes. It adds a verb that opens the custom divisions editor and keeps
 * Mode as a shadowed designer property whose default is AutoScaleLoose. It also lists the axis
 * properties an auto format resets. Initialize seeds the shadow value from the component, and
 * PostFilterProperties points the property grid at the designer's Mode so edits pass through
 * ShadowProperties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class AxisDesigner : ScaleDesigner
	{
		#region Constructors
		public AxisDesigner() : base()
		{
			// The verb routes to LaunchModalPropertyEditor with the CustomDivisions property name.
			Verbs.Add(new DesignerVerb("Edit Custom Divisions ...", new EventHandler(OnEditCustomDivisionsClicked)));
		}
		
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

            // Mode is seeded from the component's current value; shadowing it means later grid
            // edits go to ShadowProperties.
            _defaultMode = AxisMode.AutoScaleLoose;
            Mode = GetCurrentMode(component);
		}
        #endregion
		
		#region Virtual Methods
        /// <summary>
        /// The cast throws InvalidCastException when the component is not an Axis.
        /// </summary>
        protected virtual AxisMode GetCurrentMode(IComponent component)
        {
            Axis axis = (Axis)component;
            return axis.Mode;
        }
		#endregion
		
		#region Constants
		private const string PropertyNameCustomDivisions = "CustomDivisions";
		private const string PropertyNameMode = "Mode";
		#endregion
		
		#region Properties
        private AxisMode DefaultMode
        {
            get { return _defaultMode; }
        }
        
		public AxisMode Mode
		{
			get { return (AxisMode)ShadowProperties[PropertyNameMode]; }
			
			set
			{
				ShadowProperties[PropertyNameMode] = value;
			}
		}
		#endregion
		
		protected override void PostFilterProperties(IDictionary properties)
		{
			PropertyDescriptor propertyDescriptor = properties[PropertyNameMode] as PropertyDescriptor;
			
			if (propertyDescriptor != null)
			{
				// Rebuilding the descriptor on AxisDesigner redirects grid reads and writes to the
				// designer's Mode. The DefaultValueAttribute makes AutoScaleLoose count as the
				// unchanged value for reset and bold display.
				properties[PropertyNameMode] = TypeDescriptor.CreateProperty(typeof(AxisDesigner), propertyDescriptor, new Attribute[] { new DefaultValueAttribute(DefaultMode) });
			}
			
			base.PostFilterProperties(properties);
		}
		
		#region Event Handlers
		private void OnEditCustomDivisionsClicked(object sender, EventArgs e)
		{
			LaunchModalPropertyEditor(PropertyNameCustomDivisions);
		}
		#endregion
		
		#region Fields
        private AxisMode _defaultMode;
		#endregion

		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties ();
			
			// Appearance properties of Axis come first, then the division, origin line and Mode
			// properties, each bound to this component as the target.
			GenerateAutoFormatAppearanceProperties(typeof(Axis));
			
			PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(Component);
			
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propertyDescriptors, PropertyNameCustomDivisions), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propertyDescriptors, "MajorDivisions"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propertyDescriptors, "MinorDivisions"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propertyDescriptors, "OriginLineColor"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propertyDescriptors, "OriginLineStyle"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propertyDescriptors, "OriginLineVisible"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propertyDescriptors, "OriginLineWidth"), Component));
			_autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propertyDescriptors, PropertyNameMode), Component));
		}
	}
}
