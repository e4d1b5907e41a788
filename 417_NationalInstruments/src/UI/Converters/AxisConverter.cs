/*
 * Binds a ControlEntityConverter to Axis: the parameterless constructor passes Axis to the base,
 * and Type reports Axis.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
    abstract internal class AxisConverter : ControlEntityConverter
    {
        private static readonly Type ComponentType = typeof(Axis);

        protected AxisConverter() : base(AxisConverter.ComponentType) { }

        /// <summary>
        /// Type still reports Axis even when a subclass passes another type here.
        /// </summary>
        protected AxisConverter(Type type) : base(type) { }

        #region Type Property
        protected override Type Type
        {
            get
            {
                return AxisConverter.ComponentType;
            }
        }
        #endregion
    }
}
