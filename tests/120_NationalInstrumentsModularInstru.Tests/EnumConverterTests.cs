/*
 * Checks DmmEnumConverter, which maps between the SelbeDor driver's Dmm enums and the IVI Dmm
 * class enums by member name, and which turns auto settings and booleans into the driver's
 * negative special values. Convert<T> is tested both ways for several enum pairs, for values that
 * only one side has, for a pair with no converter, and for a value already of the target type.
 * ConvertToDriverValue is tested with DmmAuto, with Ivi.Dmm.Auto, with bool, and with a type it
 * rejects.
 */
using System;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using Xunit;

namespace NationalInstruments.ModularInstruments.SelbeDor.Tests
{
    /// <summary>The driver's enums and the IVI Dmm class enums are mapped by name, and only the members both have.</summary>
    public class EnumConverterTests
    {
        /// <summary>
        /// Each row is a member that both enums have under the same name, and the test converts it
        /// there and back.
        /// </summary>
        [Theory]
        [InlineData(DmmMeasurementFunction.DCVolts, Ivi.Dmm.MeasurementFunction.DCVolts)]
        [InlineData(DmmMeasurementFunction.ACCurrent, Ivi.Dmm.MeasurementFunction.ACCurrent)]
        [InlineData(DmmMeasurementFunction.FourWireResistance, Ivi.Dmm.MeasurementFunction.FourWireResistance)]
        [InlineData(DmmMeasurementFunction.Period, Ivi.Dmm.MeasurementFunction.Period)]
        public void MeasurementFunctionsMapByNameBothWays(DmmMeasurementFunction driverValue, Ivi.Dmm.MeasurementFunction iviValue)
        {
            Assert.Equal(iviValue, DmmEnumConverter.Convert<Ivi.Dmm.MeasurementFunction>(driverValue));
            Assert.Equal(driverValue, DmmEnumConverter.Convert<DmmMeasurementFunction>(iviValue));
        }

        [Fact]
        public void TheOtherEnumPairsMapByNameBothWays()
        {
            Assert.Equal(Ivi.Dmm.Auto.Once, DmmEnumConverter.Convert<Ivi.Dmm.Auto>(DmmAuto.Once));
            Assert.Equal(DmmSlope.Negative, DmmEnumConverter.Convert<DmmSlope>(Ivi.Dmm.Slope.Negative));
            Assert.Equal(Ivi.Dmm.ThermocoupleType.K, DmmEnumConverter.Convert<Ivi.Dmm.ThermocoupleType>(DmmThermocoupleType.K));
            Assert.Equal(DmmTransducerType.FourWireRtd, DmmEnumConverter.Convert<DmmTransducerType>(Ivi.Dmm.TransducerType.FourWireRtd));
            Assert.Equal(Ivi.Dmm.ApertureTimeUnits.PowerLineCycles, DmmEnumConverter.Convert<Ivi.Dmm.ApertureTimeUnits>(DmmApertureTimeUnits.PowerLineCycles));
        }

        [Fact]
        public void ADriverValueTheIviClassLacksIsNotSupported()
        {
            // Capacitance is in the driver's enum but not in the IVI one, so the result is
            // ValueNotSupportedException, not a cast error. A ReferenceJunctionType value cast
            // from an integer is refused in the same way.
            Assert.Throws<Ivi.Driver.ValueNotSupportedException>(() => DmmEnumConverter.Convert<Ivi.Dmm.MeasurementFunction>(DmmMeasurementFunction.Capacitance));
            Assert.Throws<Ivi.Driver.ValueNotSupportedException>(() => DmmEnumConverter.Convert<DmmReferenceJunctionType>((Ivi.Dmm.ReferenceJunctionType)5));
        }

        [Fact]
        public void APairWithNoConverterIsAnInvalidCastAndAValueOfTheTargetTypePassesUnchanged()
        {
            // DmmAuto and Ivi.Dmm.Slope are not a mapped pair, so the conversion is an
            // InvalidCastException. Converting DmmAuto to DmmAuto returns the value as it is.
            Assert.Throws<InvalidCastException>(() => DmmEnumConverter.Convert<Ivi.Dmm.Slope>(DmmAuto.On));
            Assert.Equal(DmmAuto.On, DmmEnumConverter.Convert<DmmAuto>(DmmAuto.On));
        }

        [Theory]
        [InlineData(DmmAuto.On, -1)]
        [InlineData(DmmAuto.Off, -2)]
        [InlineData(DmmAuto.Once, -3)]
        public void AutoSettingsBecomeTheDriversSpecialValues(DmmAuto value, int driverValue)
        {
            // On, Off and Once become -1, -2 and -3. The second assert shows that the IVI Auto
            // member with the same name gives the same number.
            Assert.Equal(driverValue, DmmEnumConverter.ConvertToDriverValue(value));
            Assert.Equal(driverValue, DmmEnumConverter.ConvertToDriverValue(DmmEnumConverter.Convert<Ivi.Dmm.Auto>(value)));
        }

        [Fact]
        public void ABooleanIsOnOrOffAndOtherTypesAreRejected()
        {
            // True and false map like DmmAuto.On and Off, to -1 and -2. An int is an
            // ArgumentException, and a DmmAuto cast from an integer is ValueNotSupportedException.
            Assert.Equal(-1, DmmEnumConverter.ConvertToDriverValue(true));
            Assert.Equal(-2, DmmEnumConverter.ConvertToDriverValue(false));
            Assert.Throws<ArgumentException>(() => DmmEnumConverter.ConvertToDriverValue(1));
            Assert.Throws<Ivi.Driver.ValueNotSupportedException>(() => DmmEnumConverter.ConvertToDriverValue((DmmAuto)7));
        }
    }
}
