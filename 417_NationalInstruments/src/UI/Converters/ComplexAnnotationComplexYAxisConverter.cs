/*
 * Narrows the ComplexYAxis converter to ComplexAnnotation contexts. It matches the ComplexPlot
 * variant except for ContextFilterType, inherits CollectionName "YAxes" and Type ComplexYAxis from
 * its base, and returns true for null exclusion and virtual proxy support.
 */
using System;

namespace NationalInstruments.UI.Converters
{
    class ComplexAnnotationComplexYAxisConverter : ComplexYAxisConverter
    {
        #region ContextFilterType Property

        protected override Type ContextFilterType
        {
            get { return typeof(ComplexAnnotation); }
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
        /// Passes the collection name and index unchanged to ComplexYAxis.CreateVirtualProxy.
        /// </summary>
        protected override object CreateVirtualProxy(string collectionName, int index)
        {
            return ComplexYAxis.CreateVirtualProxy(collectionName, index);
        }

        #endregion
    }
}
