/*
 * Checks unit conversion between a unit and its prefixed form, and digital waveform states. The
 * states must survive decomposing and composing through the descriptor, map to and from
 * characters, and be compared by the drive-against-compare test.
 */
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using Xunit;

namespace NationalInstruments.Common.Tests
{
    public class UnitConversionTests
    {
        [Fact]
        public void PrefixedUnitsConvertByTheirPowerOfTen()
        {
            // Converter from meters to the unit parsed from "km"; the kilo prefix gives a factor
            // of 1000.
            IUnitConverter<double> converter = ScientificUnit.Meter.GetConverter<double>(ScientificUnit.Parse("km"));
            double result;
            Assert.True(converter.TryConvert(1500, out result));
            // 1500 m / 1000 = 1.5 km; TryConvertBack then turns 2 km into 2000 m.
            Assert.Equal(1.5, result, 12);
            Assert.True(converter.TryConvertBack(2, out result));
            Assert.Equal(2000, result, 9);

            // The same unit on both ends converts with factor 1, so 7 stays exactly 7.
            IUnitConverter<double> same = ScientificUnit.Meter.GetConverter<double>(ScientificUnit.Meter);
            Assert.True(same.TryConvert(7, out result));
            Assert.Equal(7, result);
        }
    }

    public class DigitalWaveformTests
    {
        [Fact]
        public void StatesSurviveDecomposingAndComposingThroughTheDescriptor()
        {
            var waveform = new DigitalWaveform(2, 3);
            waveform.Samples[0].States[1] = DigitalState.ForceUp;
            waveform.Samples[1].States[2] = DigitalState.CompareHigh;
            var descriptor = new DigitalWaveformDescriptor();

            // Decomposes into buffers and composes back with no context argument; the result must
            // keep every state.
            DigitalWaveform composed = descriptor.Compose(descriptor.Decompose(waveform, null), null);

            Assert.Equal(2, composed.Samples.Count);
            Assert.Equal(DigitalState.ForceUp, composed.Samples[0].States[1]);
            Assert.Equal(DigitalState.CompareHigh, composed.Samples[1].States[2]);
            // A state that was never set keeps ForceDown through the round trip.
            Assert.Equal(DigitalState.ForceDown, composed.Samples[1].States[0]);
        }

        [Fact]
        public void StatesMapToTheirCharactersAndTestReportsIncompatibleStates()
        {
            DigitalState state;
            // A lowercase 'h' is accepted, and its state maps back to an uppercase 'H'.
            Assert.True(DigitalStateUtility.TryGetState('h', out state));
            Assert.Equal('H', DigitalStateUtility.ToChar(state));
            Assert.False(DigitalStateUtility.TryGetState('q', out state));

            // Test returns false for ForceDown against CompareLow and true against CompareHigh.
            Assert.False(DigitalStateUtility.Test(DigitalState.ForceDown, DigitalState.CompareLow));
            Assert.True(DigitalStateUtility.Test(DigitalState.ForceDown, DigitalState.CompareHigh));
            // 9 lies outside the enum, so an invalid enum argument exception is thrown.
            Assert.Throws<System.ComponentModel.InvalidEnumArgumentException>(() => DigitalStateUtility.Test((DigitalState)9, DigitalState.ForceUp));
        }
    }
}
