using System;
using System.ComponentModel;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ColorScaleCollectionEditor : IntensityAxisCollectionEditor
    {
        public ColorScaleCollectionEditor(Type type)
            : base(type)
        {
        }
        
        /// <summary>
        /// Fixes the relationship between colorscales and plots when the colorscales are changed.
        /// </summary>
        /// <param name="plot">the plot being updated</param>
        /// <param name="removedItem">the item being removed from the collection</param>
        /// <param name="defaultXAxis">the default xaxis</param>
        /// <param name="defaultYAxis">the default yaxis</param>
        /// <param name="defaultColorScale">the default colorscale</param>
        protected override void UpdatePlot(IntensityPlot plot, object removedItem, IntensityXAxis defaultXAxis, IntensityYAxis defaultYAxis, ColorScale defaultColorScale)
        {
            // Only a plot still pointing at the removed scale is moved, and never when the removed
            // scale is itself the default.
            if (plot != null && plot.ColorScale == removedItem && removedItem != defaultColorScale)
            {
                // Setting through the property descriptor rather than the property itself lets the
                // designer see and record the change.
                PropertyDescriptor propertyDesc = TypeDescriptor.GetProperties(plot)["ColorScale"];
                if (propertyDesc != null)
                {
                    // If the plot exposes no ColorScale descriptor, the plot is left unchanged.
                    propertyDesc.SetValue(plot, defaultColorScale);
                }
            }
        }
    }
}
