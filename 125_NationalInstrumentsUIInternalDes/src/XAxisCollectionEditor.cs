/*
 * When an x axis is removed from the collection, any plot that used it is moved to the default x
 * axis.
 */
using System;
using System.ComponentModel;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class XAxisCollectionEditor : AxisCollectionEditor
    {
        public XAxisCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override void UpdatePlot(XYPlot plot, object removedItem, XAxis defaultXAxis, YAxis defaultYAxis)
        {
            // Acts only when the plot points at the removed axis and that axis is not the default
            // one.
            if (plot != null && plot.XAxis == removedItem && removedItem != defaultXAxis)
            {
                // The new axis is set through the component model's property descriptor rather
                // than by direct assignment.
                PropertyDescriptor property = TypeDescriptor.GetProperties(plot)["XAxis"];

                if (property != null)
                {
                    property.SetValue(plot, defaultXAxis);
                }
            }
        }
    }
}
