namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// A factory class for instantiating the various implementations of units.
    /// </summary>
    public static class UnitsFactory
    {
        /// <summary>
        /// Creates <see cref="IntegerUnits"/> that contain <paramref name="units"/>.
        /// </summary>
        /// <param name="units">The <see cref="Unit"/> that the returned <see cref="IUnits"/> should contain.</param>
        /// <returns>A <see cref="IntegerUnits"/> that contain <paramref name="units"/>.</returns>
        public static IUnits CreateIntegerUnits(Unit units)
        {
            // Wraps the unit in IntegerUnits for whole-number display.
            return new IntegerUnits(units);
        }

        /// <summary>
        /// Creates <see cref="MetricUnits"/> that contain <paramref name="units"/>.
        /// </summary>
        /// <param name="units">The <see cref="Unit"/> that the returned <see cref="IUnits"/> should contain.</param>
        /// <returns>A <see cref="MetricUnits"/> that contain <paramref name="units"/>.</returns>
        /// <pre><paramref name="units"/> MUST be a valid units value, as specified by <see cref="UnitsIsValidExtension"/>.</pre>
        public static IUnits CreateMetricUnits(Unit units)
        {
            // No denominator, numerator not pinned and auto-scaling off, so values keep the given
            // prefix.
            return new MetricUnits(units);
        }

        /// <summary>
        /// Creates <see cref="MetricUnits"/> that contain <paramref name="units"/>.
        /// </summary>
        /// <param name="units">The <see cref="Unit"/> that the returned <see cref="IUnits"/> should contain.</param>
        /// <param name="autoScalePrefix"> True to allow <paramref name="units"/> to auto scale the prefix (kilo, mega, milli, giga, etc).
        /// For example, <paramref name="units"/> started as a value of kilohertz but the value to be formatted
        /// is 0.000000001 it will scale the hertz to nanohertz</param>
        /// <returns>A <see cref="MetricUnits"/> that contain <paramref name="units"/>.</returns>
        /// <pre><paramref name="units"/> MUST be a valid units value, as specified by <see cref="UnitsIsValidExtension"/>.</pre>
        public static IUnits CreateMetricUnits(Unit units, bool autoScalePrefix)
        {
            // With autoScalePrefix true, ScaleValueAndForceMetricPrefix may change the prefix to
            // suit each value.
            return new MetricUnits(units, autoScalePrefix);
        }

        /// <summary>
        /// Creates ratio <see cref="MetricUnits"/> that contain <paramref name="numerator"/> in the numerator,
        /// <paramref name="engineeringUnits"/> in the denominator, the <see cref="MetricUnits.PinNumerator"/>
        /// set to <see langword="false"/>, and automatic prefix scaling turned off.
        /// </summary>
        /// <param name="engineeringUnits">
        /// The <see cref="Unit"/> that the returned <see cref="IUnits"/> should contain in the denominator. 
        /// </param>
        /// <param name="numerator">
        /// An optional <see cref="Unit"/> that the returned <see cref="IUnits"/> should contain in the numerator. 
        /// </param>
        /// <pre><paramref name="engineeringUnits"/> must be a valid measurement unit defined by <see cref="Unit"/></pre>
        /// <returns>
        /// <see cref="MetricUnits"/> that contain <paramref name="numerator"/> in
        /// the numerator, <paramref name="engineeringUnits"/> in the denominator, the <see cref="MetricUnits.PinNumerator"/>
        /// set to <see langword="false"/>, and automatic prefix scaling turned off.
        /// </returns>
        public static IUnits CreateSensitivityUnits(Unit engineeringUnits, Unit numerator = Unit.Millivolts)
        {
            // PinNumerator false puts prefix changes on the numerator. With auto-scaling off,
            // ScaleValueAndForceMetricPrefix returns values unchanged. The numerator defaults to
            // millivolts.
            return new MetricUnits(numerator, engineeringUnits, false, false);
        }

        /// <summary>
        /// Creates ratio <see cref="MetricUnits"/> that contain <see cref="Unit.MillivoltsPerVolt"/> in
        /// the numerator, <paramref name="engineeringUnits"/> in the denominator, the <see cref="MetricUnits.PinNumerator"/>
        /// set to <see langword="false"/> and automatic prefix scaling turned off.
        /// </summary>
        /// <param name="engineeringUnits">
        /// The <see cref="Unit"/> that the returned <see cref="IUnits"/> should contain in the denominator. 
        /// </param>
        /// <pre><paramref name="engineeringUnits"/> must be a valid measurement unit defined by <see cref="Unit"/></pre>
        /// <returns>
        /// <see cref="MetricUnits"/> that contain <see cref="Unit.MillivoltsPerVolt"/> in
        /// the numerator, <paramref name="engineeringUnits"/> in the denominator, the <see cref="MetricUnits.PinNumerator"/>
        /// set to <see langword="false"/> and automatic prefix scaling turned off.
        /// </returns>
        public static IUnits CreateRatiometricSensitivityUnits(Unit engineeringUnits)
        {
            // The numerator is itself a ratio unit; if its abbreviation contains a division
            // character, it is shown in parentheses over the denominator.
            return new MetricUnits(Unit.MillivoltsPerVolt, engineeringUnits, false, false);
        }
    }
}
