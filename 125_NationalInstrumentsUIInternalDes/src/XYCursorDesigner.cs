using NationalInstruments.Internal.Design;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Represents the XYCursor designer.
    /// </summary>
    internal class XYCursorDesigner : CursorDesigner
    {
		private const string XPositionProperty = "XPosition";
		private const string YPositionProperty = "YPosition";
		private const string PlotProperty = "Plot";

        /// <summary>
        /// Gets / Sets the Plot for the cursor.
        /// </summary>
        public XYPlot Plot
        {
            // This getter casts, so it throws when the shadow value was never set. Initialize sets
            // all three values.
            get { return (XYPlot)ShadowProperties[PlotProperty]; }
            set { ShadowProperties[PlotProperty] = value; }
        }

        /// <summary>
        /// Gets / Sets the X position for the cursor.
        /// </summary>
        public double XPosition
        {
            get { return (double)ShadowProperties[XPositionProperty]; }
            set { ShadowProperties[XPositionProperty] = value; }
        }

        /// <summary>
        /// Gets / Sets the Y position for the cursor.
        /// </summary>
        public double YPosition
        {
            get { return (double)ShadowProperties[YPositionProperty]; }
            set { ShadowProperties[YPositionProperty] = value; }
        }
        /// <summary>
		/// Called by the design environment to initialize the designer with the specified component.
		/// </summary>
		/// <param name="component">The component that is being managed by this designer.</param>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			// The component is assumed to be an XYCursor. Any other component makes the next line
			// throw.
			XYCursor cursor = component as XYCursor;
			Plot = cursor.Plot;
            XPosition = cursor.XPosition;
            YPosition = cursor.YPosition;
		}

        /// <summary>
        /// Shadows the Plot, XPosition and YPosition properties with the designer's own.
        /// </summary>
        /// <param name="properties">IDictionary of properties</param>
        protected override void PostFilterProperties(IDictionary properties)
        {
            PropertyDescriptor plotProperty = properties[PlotProperty] as PropertyDescriptor;
            PropertyDescriptor xPositionProperty = properties[XPositionProperty] as PropertyDescriptor;
            PropertyDescriptor yPositionProperty = properties[YPositionProperty] as PropertyDescriptor;
            // All three properties are replaced only when all three are present, so the designer
            // never shadows some of them but not others.
            if (plotProperty != null && xPositionProperty != null && yPositionProperty != null)
            {
                // The properties are redirected to this designer so that design-time edits go to
                // the shadow values. The stated defaults are a null plot and positions of 5, which
                // govern reset and serialization.
                properties[PlotProperty] = TypeDescriptor.CreateProperty(typeof(XYCursorDesigner), plotProperty, new DefaultValueAttribute((string)null));
                properties[XPositionProperty] = TypeDescriptor.CreateProperty(typeof(XYCursorDesigner), xPositionProperty, new DefaultValueAttribute((double)5));
                properties[YPositionProperty] = TypeDescriptor.CreateProperty(typeof(XYCursorDesigner), yPositionProperty, new DefaultValueAttribute((double)5));
            }
            base.PostFilterProperties(properties);
        }

        /// <summary>
        /// Generates the AutoFormat Properties.
        /// </summary>
        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            // Appearance properties of XYCursor are added on top of those the base designer
            // generates.
            GenerateAutoFormatAppearanceProperties(typeof(XYCursor));
        }

    }
}
