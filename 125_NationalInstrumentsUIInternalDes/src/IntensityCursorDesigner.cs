/*
 * Makes an intensity cursor's Plot, XPosition and YPosition editable through values held by the
 * designer. Initialize seeds the shadow table from the cursor. PostFilterProperties then swaps the
 * component's descriptors for ones declared on this designer, so the property grid reads and
 * writes these designer properties instead of the cursor's own.
 */
using System.Collections;
using System.ComponentModel;

using NationalInstruments.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class IntensityCursorDesigner : CursorDesigner
    {
        /// <summary>
        /// Each key must match both the cursor's property name and this designer's property name,
        /// because the same string indexes the descriptor dictionary and the shadow table.
        /// </summary>
        private const string XPositionProperty = "XPosition";
        private const string YPositionProperty = "YPosition";
        private const string PlotProperty = "Plot";

        #region Public Properties

        public IntensityPlot Plot
        {
            get
            {
                return (IntensityPlot)ShadowProperties[PlotProperty];
            }
            set
            {
                ShadowProperties[PlotProperty] = value;
            }
        }

        public double XPosition
        {
            get
            {
                return (double)ShadowProperties[XPositionProperty];
            }
            set
            {
                ShadowProperties[XPositionProperty] = value;
            }
        }

        public double YPosition
        {
            get
            {
                return (double)ShadowProperties[YPositionProperty];
            }
            set
            {
                ShadowProperties[YPositionProperty] = value;
            }
        }
        #endregion  // Public Properties
        #region Overridden Methods

        /// <summary>
        /// Copies the cursor's current values into the shadow table so the designer properties
        /// start out equal to the component's.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            IntensityCursor cursor = component as IntensityCursor;
            Plot = cursor.Plot;
            XPosition = cursor.XPosition;
            YPosition = cursor.YPosition;

        }
        protected override void PostFilterProperties(IDictionary properties)
        {
            PropertyDescriptor plotDescriptor = properties[PlotProperty] as PropertyDescriptor;
            PropertyDescriptor xPositionDescriptor = properties[XPositionProperty] as PropertyDescriptor;
            PropertyDescriptor yPositionDescriptor = properties[YPositionProperty] as PropertyDescriptor;

            // The three descriptors are replaced together or not at all. If any one is missing,
            // the base filtering sees the original descriptors unchanged.
            if (plotDescriptor != null && xPositionDescriptor != null && yPositionDescriptor != null)
            {
                properties[PlotProperty] = TypeDescriptor.CreateProperty(typeof(IntensityCursorDesigner), plotDescriptor, new DefaultValueAttribute((string)null));
                // The declared defaults are null for Plot and 5.0 for both positions. The property
                // grid and serializer compare against these to decide whether a value has changed.
                properties[XPositionProperty] = TypeDescriptor.CreateProperty(typeof(IntensityCursorDesigner), xPositionDescriptor, new DefaultValueAttribute(5.0));
                properties[YPositionProperty] = TypeDescriptor.CreateProperty(typeof(IntensityCursorDesigner), yPositionDescriptor, new DefaultValueAttribute(5.0));
            }
            
            base.PostFilterProperties(properties);
        }
        #endregion  //Overridden Methods
    }
}
