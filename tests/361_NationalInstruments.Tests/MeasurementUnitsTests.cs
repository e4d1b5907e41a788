using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using Xunit;

namespace NationalInstruments.CBSCommon.Tests
{
    /// <summary>
    /// The measurement units the data-logging providers give their channels: the units a range or value is in, the
    /// formatter they make to show and read values, and the converters between units of one quantity.
    /// </summary>
    public class MeasurementUnitsTests
    {
        private static readonly ValuePresenterArgs _args = new ValuePresenterArgs(CultureInfo.InvariantCulture);

        [Fact]
        public void ChannelValuesAreShownWithAScaledPrefixAndReadBackInTheirUnits()
        {
            var volts = DoubleValueFormatter.CreateDefault(UnitsFactory.CreateMetricUnits(Unit.Volts, true), true);
            Assert.Equal("1.20000 mV", volts.FormatValueWithUnit(0.0012, _args));
            Assert.Equal("1.50000 kV", volts.FormatValueWithUnit(1500.0, _args));
            Assert.Equal("NaN", volts.FormatValueWithUnit(double.NaN, _args));

            Assert.Equal(5.0, volts.Parse<double>("5 V", _args));
            Assert.Equal(5.0, volts.Parse<double>("5 Volts", _args));
            Assert.Throws<FormatException>(() => volts.Parse<double>("5 V x", _args));

            // Samples are counted, so their units make an integer formatter.
            var samples = UnitsFactory.CreateMetricOrIntegerUnits(Unit.Samples);
            Assert.IsType<IntegerUnits>(samples);
            Assert.Equal("1500 S", ((ValueFormatter)samples.CreateValueFormatter()).Format(1500, _args));
        }

        [Fact]
        public void AUnitsNameJoinsItsPrefixToItsBaseUnit()
        {
            Assert.Equal("kPa", Unit.KiloPascals.ToAbbreviation());
            Assert.Equal("Milliamps", Unit.MilliAmps.ToLocalizedString());
            // An imperial unit is named as a whole, not as a prefixed inch.
            Assert.Equal("mil", Unit.Mils.ToAbbreviation());

            Assert.False(Unit.None.IsValid());
            Assert.True(Unit.KiloVolts.IsValid());
            Assert.Equal(Unit.Volts, Unit.KiloVolts.GetBaseUnits());
            Assert.Equal(
                new[] { Unit.NanoVolts, Unit.MicroVolts, Unit.Millivolts, Unit.Volts, Unit.KiloVolts, Unit.MegaVolts, Unit.GigaVolts },
                Unit.Volts.GetSupportedPrefixes().ToArray());
        }

        [Fact]
        public void ConvertersScaleThePrefixesAndConvertBetweenBaseUnitsOfOneQuantity()
        {
            Assert.Equal(1.5, PrefixUnitConverter.Instance.Convert(Unit.Millivolts, Unit.Volts, 1500), 9);
            Assert.Equal(2000, TimeUnitConverter.Instance.Convert(Unit.Seconds, Unit.MilliSeconds, 2), 9);
            Assert.Equal(273.15, TemperatureUnitConverter.Instance.Convert(Unit.DegreesCelsius, Unit.Kelvin, 0), 9);
            Assert.Equal(212, TemperatureUnitConverter.Instance.Convert(Unit.DegreesCelsius, Unit.DegreesFahrenheit, 100), 9);
            Assert.Equal(14.5037737730217, PressureUnitConverter.Instance.Convert(Unit.KiloPascals, Unit.PoundsPerSquareInch, 100), 9);
            Assert.Equal(2 * Math.PI, AngularVelocityUnitConverter.Instance.Convert(Unit.RevolutionsPerMinute, Unit.RadiansPerSecond, 60), 9);

            // A converter knows only its own quantity.
            Assert.Throws<InvalidOperationException>(() => PressureUnitConverter.Instance.Convert(Unit.Volts, Unit.Pascals, 1));
        }
    }
}
