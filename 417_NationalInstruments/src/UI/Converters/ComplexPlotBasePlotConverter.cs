using System.Collections;
using System.ComponentModel;

namespace NationalInstruments.UI.Converters
{
    class ComplexPlotBasePlotConverter : ComplexPlotConverter
    {
        /// <summary>
        /// Remove itself from its valid value list. A complex plot cannot set its base plot to itself.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>The standard values without the instance being edited.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Filters the inherited list so the plot being edited cannot choose itself as its base
            // plot.
            ArrayList list = new ArrayList();
            foreach (object value in base.GetStandardValues(context))
            {
                // != on object compares references, so only the instance under edit is dropped and
                // equal-looking plots stay.
                if (value != context.Instance) // will never match for string types
                {
                    list.Add(value);
                }
            }
            // A new collection is built on every call; the base list is only read.
            return new StandardValuesCollection(list);
        }

        // Insures virtual proxy is generated over collection index when XYGraph is loaded in UI.
        #region SupportsVirtualProxy Property

        protected override bool SupportsVirtualProxy
        {
            get { return true; }
        }

        #endregion

        #region CreateVirtualProxy Method

        protected override object CreateVirtualProxy(string collectionName, int index)
        {
            return ComplexPlot.CreateVirtualProxy(collectionName, index);
        }

        #endregion
    }
}
