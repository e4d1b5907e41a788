using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converter for component-level handling of ComplexAxis.
    /// Will generally contribute to the choices for ComplexPlot.
    /// </summary>
    abstract class ComplexAxisConverter : ControlEntityConverter
    {
        private static readonly Type ComponentType = typeof(ComplexAxis);

        protected ComplexAxisConverter() : base(ComplexAxisConverter.ComponentType) { }

        /// <summary>
        /// Derived converters pass their concrete axis type here. Type below still reports
        /// ComplexAxis unless overridden, which the X and Y converters do.
        /// </summary>
        protected ComplexAxisConverter(Type type) : base(type) { }

        #region Type Property

        protected override Type Type
        {
            get
            {
                return ComplexAxisConverter.ComponentType;
            }
        }
        #endregion
    }
}
