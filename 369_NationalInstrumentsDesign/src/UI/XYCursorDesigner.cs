/*
 * Designer for XY cursors that shadows Plot, XPosition and YPosition. Initialize copies the
 * cursor's current values into ShadowProperties, and the public properties read and write those
 * copies. PostFilterProperties swaps the cursor's three property descriptors for ones bound to
 * this designer, so the property grid edits the shadow values. It also gives those properties
 * default values of null and 5.0.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	internal class XYCursorDesigner : CursorDesigner
	{
		#region Private Member Variables

		/// <summary>
		/// These strings key both the properties dictionary and ShadowProperties, so they must
		/// match the cursor's property names exactly.
		/// </summary>
		private const string XPositionProperty = "XPosition";
		private const string YPositionProperty = "YPosition";
		private const string PlotProperty = "Plot";

		#endregion
		#region Public Interface
		public XYPlot Plot
		{
			get { return (XYPlot)ShadowProperties[PlotProperty]; }
			set { ShadowProperties[PlotProperty] = value; }
		}
		public double XPosition
		{
			// Values are stored boxed, and the cast back to double needs the stored value to be a
			// double.
			get { return (double)ShadowProperties[XPositionProperty]; }
			set { ShadowProperties[XPositionProperty] = value; }
		}
		public double YPosition
		{
			get { return (double)ShadowProperties[YPositionProperty]; }
			set { ShadowProperties[YPositionProperty] = value; }
		}
		#endregion

		#region ControlDesigner Overrides
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			// Copies the cursor's values once, when the designer is attached.
			XYCursor cursor = component as XYCursor;
			Plot = cursor.Plot;
			XPosition = cursor.XPosition;
			YPosition = cursor.YPosition;
		}
		#endregion

		#region ComponentDesigner overrides
		protected override void PostFilterProperties(IDictionary properties)
		{
			PropertyDescriptor plotProperty = properties[PlotProperty] as PropertyDescriptor;
			PropertyDescriptor xProperty = properties[XPositionProperty] as PropertyDescriptor;
			PropertyDescriptor yProperty = properties[YPositionProperty] as PropertyDescriptor;

			// All three descriptors are replaced only when all three are present; otherwise none
			// of them is changed.
			if(plotProperty != null && xProperty != null && yProperty != null)
			{
				properties[PlotProperty] = TypeDescriptor.CreateProperty(typeof(XYCursorDesigner), plotProperty, new DefaultValueAttribute(null));
				// Under DefaultValueAttribute, a position of 5.0 counts as the default, so the
				// grid shows it as not modified.
				properties[XPositionProperty] = TypeDescriptor.CreateProperty(typeof (XYCursorDesigner), xProperty, new DefaultValueAttribute(5.0));
				properties[YPositionProperty] = TypeDescriptor.CreateProperty(typeof (XYCursorDesigner), yProperty, new DefaultValueAttribute(5.0));
			}
			// Runs after the replacement, so the base sees the designer-bound descriptors.
			base.PostFilterProperties(properties);
		}
		#endregion
	}
}
