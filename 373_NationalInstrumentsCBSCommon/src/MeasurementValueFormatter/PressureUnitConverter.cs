/*
 * Gives one shared, lazily created converter between bar, pascals and pounds per square inch. The
 * base class Convert scales any metric prefix first, then picks one of the six direct formulas
 * below by base units.
 */
using System;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Unit converter for known pressure units bar, Pscal, and PSI.
    /// </summary>
    public sealed class PressureUnitConverter : UnitConverter
    {
        private const double PascalPerPsi = 6894.757293168;
        private const double PascalPerBar = 100000.0;

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, even on concurrent first
        /// access, and the private constructor makes Instance the only entry point.
        /// </summary>
        private static readonly Lazy<PressureUnitConverter> _instance = new Lazy<PressureUnitConverter>(()
            => new PressureUnitConverter());

        private PressureUnitConverter() : base() { }

        public static UnitConverter Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// Each ordered pair appears once, as the base class's Single lookup requires; 2 bar to psi
        /// gives 2 × 14.5038 ≈ 29.0, where 14.5038 = 100000 / 6894.757293168.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<UnitConverterDefinition> ConverterTable { get; } =
            new[] {
                new UnitConverterDefinition(Unit.Bar, Unit.Pascals, bar => (bar * 100_000.0)),
                new UnitConverterDefinition(Unit.Bar, Unit.PoundsPerSquareInch, bar => 14.503773773021683*bar),
                new UnitConverterDefinition(Unit.PoundsPerSquareInch, Unit.Pascals, psi =>  (psi * 6894.757293168)),
                new UnitConverterDefinition(Unit.PoundsPerSquareInch, Unit.Bar, psi =>  0.06894757293168*psi),
                new UnitConverterDefinition(Unit.Pascals, Unit.PoundsPerSquareInch, pa =>  (pa / 6894.757293168)),
                new UnitConverterDefinition(Unit.Pascals, Unit.Bar, pa =>  (pa / (100000.0))),
            };
    }
}
