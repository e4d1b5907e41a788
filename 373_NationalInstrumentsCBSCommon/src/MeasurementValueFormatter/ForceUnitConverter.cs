using System;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Perform unit conversion on force <see cref="Unit"/>. if <see cref="Unit"/> is not force unit type, an exception will be thrown if user query the conversion.
    /// </summary>
    public sealed class ForceUnitConverter : UnitConverter
    {
        #region static fields
        /// <summary>
        /// Newtons in one pound-force. The kgf entries use standard gravity 9.80665 N and
        /// 2.20462262185 lb per kgf, so 1 kgf = 9.80665 N ≈ 2.2046 lb.
        /// </summary>
        private const double NewtonPerPound = 4.44822161525803;
        #endregion

        /// <summary>
        /// Lazily created single shared instance, built on first use of Instance.
        /// </summary>
        private static readonly Lazy<ForceUnitConverter> _instance = new Lazy<ForceUnitConverter>(() => new ForceUnitConverter());

        /// <summary>
        /// Get <see cref="ForceUnitConverter"/> instance.
        /// </summary>
        /// <returns><see cref="ForceUnitConverter"/> instance.</returns>
        public static UnitConverter Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// Return converter table.
        /// </summary>
        protected override IEnumerable<UnitConverterDefinition> ConverterTable { get; } = 
            new UnitConverterDefinition[]
            {
                new UnitConverterDefinition(Unit.Newtons, Unit.Pounds, newtons => newtons / NewtonPerPound),
                new UnitConverterDefinition(Unit.Newtons, Unit.KilogramForce, newtons => newtons / 9.80665),
                new UnitConverterDefinition(Unit.KilogramForce, Unit.Newtons, kgf => kgf * 9.80665),
                new UnitConverterDefinition(Unit.KilogramForce, Unit.Pounds, kgf => kgf * 2.20462262185),
                new UnitConverterDefinition(Unit.Pounds, Unit.Newtons, lbs => lbs * NewtonPerPound),
                new UnitConverterDefinition(Unit.Pounds, Unit.KilogramForce, lbs => lbs / 2.20462262185)
            };

        private ForceUnitConverter()
        {
        }
    }
}
