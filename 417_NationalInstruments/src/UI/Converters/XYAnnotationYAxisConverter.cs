using System;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts y-axis objects within an XYAnnotation to and from strings.
    /// </summary>
    internal class XYAnnotationYAxisConverter : YAxisConverter
    {
        #region Protected properties

        /// <summary>
        /// Gets the type of the filter object to check for the parent XYAnnotation.
        /// </summary>
        protected override Type ContextFilterType
        {
            get
            {
                return typeof(XYAnnotation);
            }
        }

        /// <summary>
        /// Gets whether null should be included in the list of standard values.
        /// </summary>
        protected override bool ExcludeNullFromStandardValues
        {
            get
            {
                // Null is left out so the drop-down offers only real axes for an axis inside an
                // annotation.
                return true; // Embedded charts don't need inherited y-axes
            }
        }

        /// <summary>
        /// Gets whether this converter supports virtual proxy creation.
        /// </summary>
        protected override bool SupportsVirtualProxy
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Creates a virtual proxy that references the given axis from an XYPlot.
        /// </summary>
        /// <param name="collectionName">The name of the collection from which this axis references.</param>
        /// <param name="index">The index of the axis within the specified collection.</param>
        /// <returns>A virtual proxy to the given axis.</returns>
        protected override object CreateVirtualProxy(string collectionName, int index)
        {
            // The proxy stands for the axis at this index of the named collection, so the
            // reference can be resolved by position rather than by a sited component.
            return YAxis.CreateVirtualProxy(collectionName, index);
        }

        #endregion
    }
}
