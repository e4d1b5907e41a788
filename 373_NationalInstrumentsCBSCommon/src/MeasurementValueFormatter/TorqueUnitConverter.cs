/*
 * Converts torque among ounce-inch, pound-inch, pound-foot and newton-meter through one lazily
 * created shared instance. Its table holds all twelve ordered pairs as single multiplications or
 * divisions, so no conversion chains through an intermediate unit.
 */
using System;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    public sealed class TorqueUnitConverter : UnitConverter
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, even when first accessed
        /// from several threads.
        /// </summary>
        private static readonly Lazy<TorqueUnitConverter> _instance = new Lazy<TorqueUnitConverter>(()
            => new TorqueUnitConverter());

        private TorqueUnitConverter() : base() { }

        public static UnitConverter Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// The factors are consistent with each other. OunceInchPerPoundFoot is 16 × 12 = 192,
        /// OunceInchPerNewtonMeter equals PoundsInchPerNewtonMeter × 16, and
        /// PoundFeetPerNewtonMeter equals PoundsInchPerNewtonMeter / 12, so any route between two
        /// units gives the same result.
        /// </summary>
        private const double InchesPerFoot = 12.0;
        private const double OuncePerPound = 16.0;
        private const double OunceInchPerNewtonMeter = 141.6119326613136;
        private const double PoundsInchPerNewtonMeter = 8.8507457913321;
        private const double PoundFeetPerNewtonMeter = 0.7375621492776749;
        private const double OunceInchPerPoundFoot = 192.0;

        /// <summary>
        /// Rows divide when moving to a larger unit and multiply when moving to a smaller one. For
        /// example, 24 pound-inch to pound-foot is 24 / 12 = 2, and 2 pound-foot to newton-meters
        /// is 2 / 0.73756 ≈ 2.71. Every pair must stay unique, or the base class's Single lookup
        /// throws.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<UnitConverterDefinition> ConverterTable { get; } =
            new[] {
                new UnitConverterDefinition(Unit.OunceInch, Unit.NewtonMeter, ozinch => (ozinch / OunceInchPerNewtonMeter)),
                new UnitConverterDefinition(Unit.OunceInch, Unit.PoundInch, ozinch => (ozinch / OuncePerPound)),
                new UnitConverterDefinition(Unit.OunceInch, Unit.PoundFoot, ozinch => (ozinch / OunceInchPerPoundFoot)),

                new UnitConverterDefinition(Unit.PoundInch,Unit.NewtonMeter, lbin => (lbin / PoundsInchPerNewtonMeter)),
                new UnitConverterDefinition(Unit.PoundInch, Unit.OunceInch, lbin => (lbin * OuncePerPound)),
                new UnitConverterDefinition(Unit.PoundInch, Unit.PoundFoot, lbin => (lbin / InchesPerFoot)),

                new UnitConverterDefinition(Unit.PoundFoot,Unit.NewtonMeter, lbft => (lbft / PoundFeetPerNewtonMeter)),
                new UnitConverterDefinition(Unit.PoundFoot, Unit.OunceInch, lbft => (lbft * OunceInchPerPoundFoot)),
                new UnitConverterDefinition(Unit.PoundFoot, Unit.PoundInch, lbft => (lbft * InchesPerFoot)),

                new UnitConverterDefinition(Unit.NewtonMeter, Unit.OunceInch, nm => (nm * OunceInchPerNewtonMeter)),
                new UnitConverterDefinition(Unit.NewtonMeter, Unit.PoundInch, nm => (nm * PoundsInchPerNewtonMeter)),
                new UnitConverterDefinition(Unit.NewtonMeter, Unit.PoundFoot, nm => (nm * PoundFeetPerNewtonMeter)),
            };
    }
}
