/*
 * Narrows the ComplexXAxis converter to ComplexPlot contexts. It matches the ComplexAnnotation
 * variant except for ContextFilterType, so it also returns true for null exclusion and virtual
 * proxy support and inherits CollectionName "XAxes".
 */
using System;

namespace NationalInstruments.UI.Converters
{
    class ComplexPlotComplexXAxisConverter : ComplexXAxisConverter
    {
        #region ContextFilterType Property

        protected override Type ContextFilterType
        {
            get { return typeof(ComplexPlot); }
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
        /// Passes the collection name and index unchanged to ComplexXAxis.CreateVirtualProxy.
        /// </summary>
        protected override object CreateVirtualProxy(string collectionName, int index)
        {
            return ComplexXAxis.CreateVirtualProxy(collectionName, index);
        }

        #endregion
    }
}
