/*
 * Narrows the ComplexPlot converter to ComplexCursor contexts. CollectionName "Plots" comes from
 * PlotConverter and Type ComplexPlot from ComplexPlotConverter, while null exclusion and virtual
 * proxy support both return true.
 */
using System;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Convert class for ComplexPlot
    /// </summary>
    class ComplexCursorComplexPlotConverter : ComplexPlotConverter
    {
        #region ContextFilterType Property
        protected override Type ContextFilterType
        {
            get { return typeof(ComplexCursor); }
        }
        #endregion

        #region ExcludeNullFromStandardValues Property
        protected override bool ExcludeNullFromStandardValues
        {
            get { return true; }
        }
        #endregion

        #region SupportsVirtualProxy Property
        protected override bool SupportsVirtualProxy
        {
            get { return true; }
        }
        #endregion

        #region CreateVirtualProxy Method
        /// <summary>
        /// Gets the proxy from ComplexPlot.CreateVirtualProxy with the same collection name and
        /// index, as ComplexPlotBasePlotConverter does.
        /// </summary>
        protected override object CreateVirtualProxy(string collectionName, int index)
        {
            return ComplexPlot.CreateVirtualProxy(collectionName, index);
        }
        #endregion
    }
}
