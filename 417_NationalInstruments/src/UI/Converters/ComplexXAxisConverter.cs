/*
 * Specializes ComplexAxisConverter for ComplexXAxis: the constructor hands ComplexXAxis up to
 * ComplexAxisConverter(Type), CollectionName answers "XAxes", and Type reports ComplexXAxis in
 * place of ComplexAxis.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converter for <see cref="ComplexXAxis"/>.
    /// </summary>
    class ComplexXAxisConverter : ComplexAxisConverter
    {
        private static readonly Type ComponentType = typeof(ComplexXAxis);

        public ComplexXAxisConverter() : base(ComponentType) { }

        #region CollectionName Property
        /// <summary>
        /// The ComplexPlot and ComplexAnnotation X-axis converters inherit this name unchanged.
        /// </summary>
        protected override string CollectionName
        {
            get
            {
                return "XAxes";
            }
        }
        #endregion

        #region Type Property
        protected override Type Type
        {
            get
            {
                return ComplexXAxisConverter.ComponentType;
            }
        }
        #endregion
    }
}
