/*
 * Designer for Plot components that keeps HistoryCapacity as a designer shadow property.
 * Initialize copies the plot's value into the shadow, and PostFilterProperties points the grid's
 * HistoryCapacity entry at the designer, with a default of 1000.
 */
using NationalInstruments.UI;
using System.ComponentModel;
using System.Collections;

namespace NationalInstruments.UI.Internal.Design
{
	internal class PlotDesigner : ControlEntityDesigner
	{
		public PlotDesigner()
		{ }

		#region Public Properties

		private const string PropertyNameHistoryCapacity = "HistoryCapacity";

		public int HistoryCapacity
		{
			get { return (int)ShadowProperties[PropertyNameHistoryCapacity]; }
			set { ShadowProperties[PropertyNameHistoryCapacity] = value; }
		}

		#endregion Public Properties

		#region Designer

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			Plot plot = component as Plot;
			if (plot != null)
			{
				HistoryCapacity = plot.HistoryCapacity;
			}
		}

		/// <summary>
		/// The replacement descriptor is bound to PlotDesigner, so grid reads and edits go to the
		/// shadow copy; the DefaultValue of 1000 is what the grid treats as unchanged.
		/// </summary>
		protected override void PostFilterProperties(IDictionary properties)
		{
			PropertyDescriptor prop;

			prop = properties[PropertyNameHistoryCapacity] as PropertyDescriptor;
			if (prop != null)
			{
				properties[PropertyNameHistoryCapacity] = TypeDescriptor.CreateProperty(typeof(PlotDesigner), prop,
					new DefaultValueAttribute((int)1000));
			}

			base.PostFilterProperties(properties);
		}

		#endregion Designer

		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties();

			GenerateAutoFormatAppearanceProperties(typeof(Plot));
		}
	}
}
