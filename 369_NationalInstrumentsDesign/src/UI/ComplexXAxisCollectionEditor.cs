using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Class for the Collection Editor of ComplexXAxisCollection
    /// </summary>
    internal class ComplexXAxisCollectionEditor : ComplexAxisCollectionEditor
    {
        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="type">Actual data type of the collection and items.</param>
        public ComplexXAxisCollectionEditor(Type type)
            : base(type)
        { }

        protected override void UpdatePlot(ComplexPlot plot, object removedItem, ComplexXAxis defaultComplexXAxis, ComplexYAxis defaultComplexYAxis)
        {
            // The plot is reassigned only when it used the removed axis, and never when the
            // removed item is the default axis itself.
            if (plot != null && plot.XAxis == removedItem && removedItem != (object)defaultComplexXAxis)
            {
                // Setting through the PropertyDescriptor routes the change through the designer so
                // it is tracked and serialized.
                PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(plot)["XAxis"];
                if (propertyDescriptor != null)
                {
                    propertyDescriptor.SetValue(plot, defaultComplexXAxis);
                }
            }                       
        }
    }
}
