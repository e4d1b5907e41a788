namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Creates objects that implement <see cref="IUnits"/>.
    /// </summary>
    public static class UnitsFactory
    {
        #region Public Static Methods

        /// <summary>
        /// Creates an object of <see cref="IntegerUnits"/> type.
        /// </summary>
        /// <param name="units">The units of the integer.</param>        
        /// <returns>The object that implements <see cref="IUnits"/>.</returns>
        public static IUnits CreateIntegerUnits(Unit units)
        {
            return new IntegerUnits(units);
        }

        /// <summary>
        /// Create an object of <see cref="IUnits"/> based on the unit. If the unit is supported by IntegerUnits, then it returns that; otherwise, it returns a MetricUnit.
        /// </summary>
        /// <param name="units">The units of the value.</param>        
        /// <returns>The units for the value.</returns>
        public static IUnits CreateMetricOrIntegerUnits(Unit units)
        {
            // Only exact matches in IntegerUnits.SupportedUnits get IntegerUnits; every other unit
            // gets MetricUnits.
            if (!IntegerUnits.SupportedUnits.Contains(units))
            {
                return CreateMetricUnits(units);
            }

            return CreateIntegerUnits(units);
        }

        /// <summary>
        /// Create an object of <see cref="IUnits"/> based on the unit; this object is responsible for metric prefix scaling of values.
        /// </summary>
        /// <param name="units">The units of the value.</param>        
        /// <returns>The units for the value.</returns>
        public static IUnits CreateMetricUnits(Unit units)
        {
            // Auto scaling is off, so the unit keeps its constructed prefix.
            return new MetricUnits(units);
        }

        /// <summary>
        /// Create an object of <see cref="IUnits"/> based on the unit; this object is responsible for metric prefix scaling of values.
        /// </summary>
        /// <param name="units">The units of the value.</param>
        /// <param name="autoScalePrefix">Determines whether or not the prefix is scaled automatically.</param>
        /// <returns>The units for the value.</returns>
        public static IUnits CreateMetricUnits(Unit units, bool autoScalePrefix)
        {
            // With autoScalePrefix true, SignificantDigits formatting picks the prefix per value.
            return new MetricUnits(units, autoScalePrefix);
        }

        /// <summary>
        /// Creates an object of <see cref="IUnits"/>. It represents a sensitivity unit: a division between millivolts and an engineering unit (e.g. volts).
        /// </summary>
        /// <param name="engineeringUnits">The units of the value</param>
        /// <param name="numerator">Sensitivity Numerator Unit</param>        
        /// <returns>the units for the value.</returns>
        public static IUnits CreateSensitivityUnits(Unit engineeringUnits, Unit numerator = Unit.Millivolts)
        {
            // The engineering unit becomes the denominator. Auto scaling is off, so the
            // numerator's prefix never changes.
            return new MetricUnits(numerator, engineeringUnits, false, false);
        }

        /// <summary>
        /// Creates an object of <see cref="IUnits"/>. It represents a ratiometric sensitivity unit: a division between millivolts and an engineering unit (e.g. volts).
        /// </summary>
        /// <param name="engineeringUnits">The units of the value</param>        
        /// <returns>The units for the value.</returns>
        public static IUnits CreateRatiometricSensitivityUnits(Unit engineeringUnits)
        {
            // Same layout as sensitivity units, with a fixed MillivoltsPerVolt numerator.
            return new MetricUnits(Unit.MillivoltsPerVolt, engineeringUnits, false, false);
        }

        #endregion
    }
}
