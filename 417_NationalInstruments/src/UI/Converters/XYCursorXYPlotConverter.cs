using System;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts plot objects within an XYCursor to and from strings.
    /// </summary>
    internal class XYCursorXYPlotConverter : XYPlotConverter
    {
        #region Protected properties

        /// <summary>
        /// Gets the type of the filter object to check for the parent XYCursor.
        /// </summary>
        protected override Type ContextFilterType
        {
            get
            {
                return typeof(XYCursor);
            }
        }

        /// <summary>
        /// Gets whether null should be included in the list of standard values.
        /// </summary>
        protected override bool ExcludeNullFromStandardValues
        {
            get
            {
                // Null is left out so the drop-down offers only real plots for a cursor's plot
                // property.
                return true; // Embedded charts don't need inherited plots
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
        /// Creates a virtual proxy that references the given XYPlot.
        /// </summary>
        /// <param name="collectionName">The name of the collection from which this XYPlot references.</param>
        /// <param name="index">The index of the XYPlot within the specified collection.</param>
        /// <returns>A virtual proxy to the given XYPlot.</returns>
        protected override object CreateVirtualProxy(string collectionName, int index)
        {
            // The proxy stands for the plot at this index of the named collection, so the
            // reference can be resolved by position.
            return XYPlot.CreateVirtualProxy(collectionName, index);
        }

        #endregion
    }
}
