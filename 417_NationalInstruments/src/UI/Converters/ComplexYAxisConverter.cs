/*
 * Specializes ComplexAxisConverter for ComplexYAxis: the constructor hands ComplexYAxis up to
 * ComplexAxisConverter(Type), CollectionName answers "YAxes", and Type reports ComplexYAxis in
 * place of ComplexAxis.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converter for <see cref="ComplexYAxis"/>.
    /// </summary>
    class ComplexYAxisConverter : ComplexAxisConverter
    {
        private static readonly Type ComponentType = typeof(ComplexYAxis);

        public ComplexYAxisConverter() : base(ComponentType) { }

        #region CollectionName Property
        /// <summary>
        /// The ComplexPlot and ComplexAnnotation Y-axis converters inherit this name unchanged.
        /// </summary>
        protected override string CollectionName
        {
            get
            {
                return "YAxes";
            }
        }
        #endregion

        #region Type Property
        protected override Type Type
        {
            get
            {
                return ComplexYAxisConverter.ComponentType;
            }
        }
        #endregion
    }
}
