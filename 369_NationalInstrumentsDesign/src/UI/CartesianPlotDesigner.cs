using System;
using System.Collections;
using System.ComponentModel;
namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Designer for a cartesian plot that shadows CanScaleXAxis and CanScaleYAxis, so the grid
	/// shows the designer's value and each property's default is whatever the plot reported when
	/// the designer was created.
	/// </summary>
	internal class CartesianPlotDesigner : PlotDesigner
	{
        public override void Initialize(IComponent component)
        {
			base.Initialize(component);

			// Need to pay attention to the current "can scale axes"-ness in Initialize, because we want the appropriate options to appear in the
			// designer when it first appears.
			NationalInstruments.UI.CartesianPlot plot = component as NationalInstruments.UI.CartesianPlot;

			// The value read here becomes the reported default, so an unchanged property compares
			// equal to it and is not treated as modified.
			_defaultCanScaleXAxis = GetCurrentCanScaleXAxis(plot);
			// Seeds the shadow value; the getters cast it to bool and would fail on a missing
			// entry if this ran later.
			CanScaleXAxis = _defaultCanScaleXAxis;

			_defaultCanScaleYAxis = GetCurrentCanScaleYAxis(plot);
			CanScaleYAxis = _defaultCanScaleYAxis;
		}
		
		protected bool GetCurrentCanScaleXAxis(NationalInstruments.UI.CartesianPlot plot)
		{
			return plot.CanScaleXAxis;
		}
		protected bool GetCurrentCanScaleYAxis(NationalInstruments.UI.CartesianPlot plot)
		{
			return plot.CanScaleYAxis;
		}

		/// <summary>
		/// Reads and writes the shadow value, not the plot itself.
		/// </summary>
		public bool CanScaleXAxis
		{
			get
			{
                return (bool)this.ShadowProperties[PropertyNameCanScaleXAxis];
			}
			set
			{
				ShadowProperties[PropertyNameCanScaleXAxis] = value;
			}
		}

		public bool CanScaleYAxis
		{
			get
			{
                return (bool)this.ShadowProperties[PropertyNameCanScaleYAxis];
			}
			set
			{
				ShadowProperties[PropertyNameCanScaleYAxis] = value;
			}
		}

		/// <summary>
		/// The incoming descriptors come from the plot's own metadata, so each one is rebuilt with
		/// an extra DefaultValueAttribute holding the value captured in Initialize.
		/// </summary>
		protected override void PostFilterProperties(IDictionary properties)
		{
			// PropertyDescriptors in the dictionary come from calling TypeDescriptor.GetProperties on the plot, and calling .Find on the returned property collection.
			// We want to change the bahevior of the cloned PropertyDescriptors by adding DefaultValueAttribute, so we're going to make clones of our own.

			PropertyDescriptor canScaleXAxis = properties[PropertyNameCanScaleXAxis] as PropertyDescriptor;
			PropertyDescriptor canScaleYAxis = properties[PropertyNameCanScaleYAxis] as PropertyDescriptor;
			Attribute[] attributes;

			if (canScaleXAxis != null)
			{
				// One extra slot: the copied attributes fill it from index 0, and the last index
				// receives the new default.
				attributes = new Attribute[canScaleXAxis.Attributes.Count + 1];
				canScaleXAxis.Attributes.CopyTo(attributes, 0);
				attributes[attributes.Length - 1] = new DefaultValueAttribute(this._defaultCanScaleXAxis);
				// The rebuilt descriptor is created against this designer type, so reads and
				// writes go through the shadowing properties above.
				properties[PropertyNameCanScaleXAxis] = TypeDescriptor.CreateProperty(typeof(CartesianPlotDesigner), canScaleXAxis, attributes);
			}
			if (canScaleYAxis != null)
			{
				attributes = new Attribute[canScaleYAxis.Attributes.Count + 1];
				canScaleYAxis.Attributes.CopyTo(attributes, 0);
				attributes[attributes.Length - 1] = new DefaultValueAttribute(this._defaultCanScaleYAxis);
				properties[PropertyNameCanScaleYAxis] = TypeDescriptor.CreateProperty(typeof(CartesianPlotDesigner), canScaleYAxis, attributes);
			}
			// Runs after the replacement, so base filtering sees the rebuilt descriptors.
			base.PostFilterProperties (properties);
		}
		
		private const string PropertyNameCanScaleXAxis = "CanScaleXAxis";
		private const string PropertyNameCanScaleYAxis = "CanScaleYAxis";
		private bool _defaultCanScaleXAxis = false;
		private bool _defaultCanScaleYAxis = false;
	}
}
