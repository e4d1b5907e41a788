/*
 * Exported through MEF as the IPhysicalMeasurementProvider for temperature. It supplies degrees
 * Celsius as the default unit and the shared temperature unit converter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using Annotation = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class TemperatureMeasurementProvider : IPhysicalMeasurementProvider
    {
        #region Instance Fields
        #region Public And Internal Instance Properties
        public PhysicalMeasurement PhysicalMeasurement => Model.PhysicalMeasurement.Temperature;
        public Unit DefaultUnits => Unit.DegreesCelsius;
        public IUnitConverter UnitConverter => TemperatureUnitConverter.Instance;
        /// <summary>
        /// Each access builds a new three-entry list (Celsius, Fahrenheit, Rankine), and it
        /// includes the default unit.
        /// </summary>
        public IEnumerable<Unit> SupportedPhysicalUnits =>
            new List<Unit>
            {
                Unit.DegreesCelsius,
                Unit.DegreesFahrenheit,
                Unit.DegreesRankine
            };
        #endregion
        #endregion
    }
}
