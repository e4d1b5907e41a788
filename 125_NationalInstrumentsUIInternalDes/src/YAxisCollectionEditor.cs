using System;
using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Specifies collection editor for Y Axis.
    /// </summary>
    internal class YAxisCollectionEditor : AxisCollectionEditor
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="type"></param>
        public YAxisCollectionEditor(Type type) : base(type)
        {            
        }

        /// <summary>
        /// Updates all of the plots on the graph to either be a new default XAxis or a new default YAxis when
        /// the removedItem is removed from the specified plot.
        /// </summary>
        /// <param name="plot">Plot that needs to be updated.</param>
        /// <param name="removedItem">Item removed from the axis.</param>
        /// <param name="defaultXAxis">Default X Axis.</param>
        /// <param name="defaultYAxis">Defaut Y Axis.</param>
        protected override void UpdatePlot(XYPlot plot, object removedItem, NationalInstruments.UI.XAxis defaultXAxis, NationalInstruments.UI.YAxis defaultYAxis)
        {
            // Only plots bound to the removed axis are reassigned, and never when the removed axis
            // is itself the default.
            if (plot != null && plot.YAxis == removedItem && removedItem != defaultYAxis)
            {
                // Setting through the property descriptor lets the designer see the change, unlike
                // a direct assignment.
                PropertyDescriptor yaxisPropDesc = TypeDescriptor.GetProperties(plot)["YAxis"];
                if (yaxisPropDesc != null)
                {
                    yaxisPropDesc.SetValue(plot, defaultYAxis);
                }
            }
        }
                
    }
}
