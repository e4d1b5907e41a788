/*
 * Keeps plots valid when an x axis is removed from the axis collection: any plot still bound to
 * the removed axis is moved to the default x axis.
 */
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    internal class XAxisCollectionEditor : AxisCollectionEditor
    {
        public XAxisCollectionEditor(System.Type type)
            : base(type)
        {
        }

        /// <summary>
        /// A plot changes only if it is bound to the removed axis and that axis is not itself the
        /// default.
        /// </summary>
        protected override void UpdatePlot(XYPlot plot, object removedItem, XAxis defaultXAxis, YAxis defaultYAxis)
        {
            // Revert an individual plot to the default axis.
            if (plot != null && plot.XAxis == removedItem && removedItem != defaultXAxis)
            {
                // Setting the value through a PropertyDescriptor goes through the designer's
                // component change notifications, not direct assignment.
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(plot)["XAxis"];
                if (descriptor != null)
                {
                    descriptor.SetValue(plot, defaultXAxis);
                }
            }
        }
    }
}
