using System;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Microsoft.CSharp;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Provides an editor for editing the X axes collection of an intensity graph.
    /// </summary>
    internal class IntensityXAxisCollectionEditor : IntensityAxisCollectionEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityXAxisCollectionEditor"/> class.
        /// </summary>
        /// <param name="type">A component type that provides the context for this editor.</param>
        public IntensityXAxisCollectionEditor(Type type)
            : base(type)
        { }

        /// <summary>
        /// Updates a plot in Graph if the axis to remove in the XAxesCollection editor
        /// is set in that plot.
        /// </summary>
        /// <param name="plot"> The plot that was set to the axis to remove.</param>
        /// <param name="removedItem">The item that is going to be removed from the XAxesCollection editor.</param>
        /// <param name="defaultXAxis">The default XAxis of the graph.</param>
        /// <param name="defaultYAxis">The default YAxis of the graph.</param>
        /// <param name="defaultColorScale">The default ColorScale of the graph.</param>
        protected override void UpdatePlot(IntensityPlot plot, object removedItem, IntensityXAxis defaultXAxis, IntensityYAxis defaultYAxis, ColorScale defaultColorScale)
        {
            // Update storage of IntensityPlots
            if (plot != null && plot.XAxis == removedItem && removedItem != defaultXAxis)
            {
                // Setting through the PropertyDescriptor rather than the property directly lets
                // the designer record the change for undo and serialization.
                PropertyDescriptor xAxisProp = TypeDescriptor.GetProperties(plot)["XAxis"];
                // If the plot type exposes no XAxis descriptor, the plot keeps its axis unchanged.
                if (xAxisProp != null)
                {
                    // reset the plot's XAxis to default XAxis  
                    xAxisProp.SetValue(plot, defaultXAxis);
                }
            }
        }
    }
}
