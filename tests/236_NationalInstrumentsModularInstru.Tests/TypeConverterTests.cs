/*
 * Checks the extension methods that convert the DrateMex driver's StandardWaveform and
 * TerminalConfiguration enums to the IVI Fgen ones and back, with one theory row for each pair of
 * members.
 */
using NationalInstruments.ModularInstruments.DrateMex.Internal;
using Xunit;

namespace NationalInstruments.ModularInstruments.DrateMex.Tests
{
    /// <summary>The driver's enums and the IVI Fgen class enums are mapped by name, not by number.</summary>
    public class TypeConverterTests
    {
        /// <summary>
        /// Each row pairs members of the same name, and both directions are asserted, so a mapping
        /// that holds only one way fails.
        /// </summary>
        [Theory]
        [InlineData(StandardWaveform.Sine, Ivi.Fgen.StandardWaveform.Sine)]
        [InlineData(StandardWaveform.Square, Ivi.Fgen.StandardWaveform.Square)]
        [InlineData(StandardWaveform.Triangle, Ivi.Fgen.StandardWaveform.Triangle)]
        [InlineData(StandardWaveform.RampUp, Ivi.Fgen.StandardWaveform.RampUp)]
        [InlineData(StandardWaveform.RampDown, Ivi.Fgen.StandardWaveform.RampDown)]
        [InlineData(StandardWaveform.DC, Ivi.Fgen.StandardWaveform.DC)]
        public void StandardWaveformsMapByNameBothWays(StandardWaveform driverValue, Ivi.Fgen.StandardWaveform iviValue)
        {
            Assert.Equal(iviValue, driverValue.ToIviFgenStandardWaveform());
            Assert.Equal(driverValue, iviValue.ToDrateMexStandardWaveform());
        }

        /// <summary>
        /// Only the two listed terminal configurations are checked; any other member of either enum
        /// is not covered here.
        /// </summary>
        [Theory]
        [InlineData(TerminalConfiguration.SingleEnded, Ivi.Fgen.TerminalConfiguration.SingleEnded)]
        [InlineData(TerminalConfiguration.Differential, Ivi.Fgen.TerminalConfiguration.Differential)]
        public void TerminalConfigurationsMapByNameBothWays(TerminalConfiguration driverValue, Ivi.Fgen.TerminalConfiguration iviValue)
        {
            Assert.Equal(iviValue, driverValue.ToIviFgenTerminalConfiguration());
            Assert.Equal(driverValue, iviValue.ToDrateMexTerminalConfiguration());
        }
    }
}
