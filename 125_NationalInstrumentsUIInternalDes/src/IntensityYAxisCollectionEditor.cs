using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Microsoft.CSharp;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Provides an editor for editing the Y axes collection of an intensity graph.
    /// </summary>
    internal class IntensityYAxisCollectionEditor : IntensityAxisCollectionEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityYAxisCollectionEditor"/> class.
        /// </summary>
        /// <param name="type">A component type that provides the context for this editor.</param>
        public IntensityYAxisCollectionEditor(Type type)
            : base(type)
        { }

        /// <summary>
        /// Updates a plot in Graph if the axis to remove in the YAxesCollection editor
        /// is set in that plot.
        /// </summary>
        /// <param name="plot"> The plot that was set to the axis to remove.</param>
        /// <param name="removedItem">The item that is going to be removed from the YAxesCollection editor.</param>
        /// <param name="defaultXAxis">The default XAxis of the graph.</param>
        /// <param name="defaultYAxis">The default YAxis of the graph.</param>
        /// <param name="defaultColorScale">The default ColorScale of the graph.</param>
        protected override void UpdatePlot(IntensityPlot plot, object removedItem, IntensityXAxis defaultXAxis, IntensityYAxis defaultYAxis, ColorScale defaultColorScale)
        {
            // Update storage of plots
            if (plot != null && plot.YAxis == removedItem && removedItem != defaultYAxis)
            {
                // Going through the PropertyDescriptor keeps the change visible to designer undo
                // and code generation.
                PropertyDescriptor yAxisProp = TypeDescriptor.GetProperties(plot)["YAxis"];
                // A plot type without a YAxis descriptor is left unchanged.
                if (yAxisProp != null)
                {
                    // reset the plot's YAxis to default YAxis  
                    yAxisProp.SetValue(plot, defaultYAxis);
                }
            }
        }
    }
}
