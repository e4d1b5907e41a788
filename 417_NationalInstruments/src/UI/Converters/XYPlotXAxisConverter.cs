using System;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts x-axis objects within an XYPlot to and from strings.
    /// </summary>
    internal class XYPlotXAxisConverter : XAxisConverter
    {
        #region Protected properties

        /// <summary>
        /// Gets the type of the filter object to check for the parent XYPlot.
        /// </summary>
        protected override Type ContextFilterType
        {
            get
            {
                return typeof(XYPlot);
            }
        }

        /// <summary>
        /// Gets whether null should be included in the list of standard values.
        /// </summary>
        protected override bool ExcludeNullFromStandardValues
        {
            get
            {
                // Null is left out so the drop-down offers only real axes for a plot's x-axis.
                return true; // Embedded charts don't need inherited axes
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
            // reference can be resolved by position.
            return XAxis.CreateVirtualProxy(collectionName, index);
        }

        #endregion
    }
}
