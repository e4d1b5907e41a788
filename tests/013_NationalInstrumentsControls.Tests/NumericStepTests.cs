using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Primitives;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// The numeric operations that the controls step their values with (arrow keys, scroll wheel, spin buttons), and the
    /// one-step offset the text box rounds typed fractions with: steps never wrap past the limits of the type.
    /// </summary>
    public class NumericStepTests
    {
        [Fact]
        public void AStepOfSeveralIntervalsMovesByTheirSum()
        {
            var ops = NumericControlInteractor.GetNumericControlOperations<double, double>();
            Assert.Equal(3.5, ops.MultipleIncrement(2.0, 0.5, 3));
            Assert.Equal(0.5, ops.MultipleIncrement(2.0, 0.5, -3));
            Assert.Equal(2.0, ops.MultipleIncrement(2.0, 0.5, 0));
        }

        [Fact]
        public void StepsPastTheLimitsOfTheTypeStopAtTheLimit()
        {
            var ints = NumericControlInteractor.GetNumericControlOperations<int, int>();
            Assert.Equal(int.MaxValue, ints.MultipleIncrement(int.MaxValue - 2, 1, 5));
            Assert.Equal(int.MinValue, ints.MultipleIncrement(int.MinValue + 1, 1, -4));

            var bytes = NumericControlInteractor.GetNumericControlOperations<byte, byte>();
            Assert.Equal((byte)0, bytes.MultipleIncrement(2, 1, -3));
            // A single step that would overflow leaves the value where it is rather than wrapping it.
            Assert.Equal((byte)250, bytes.Increment(250, 10));
        }

        [Fact]
        public void TheOneStepOffsetOfTypedInputDoesNotWrap()
        {
            var ops = new NumericTextBaseOperations<uint, uint, UInt32Descriptor>();
            Assert.Equal(8u, ops.TryOffsetByOne(7u, true));
            Assert.Equal(uint.MaxValue, ops.TryOffsetByOne(uint.MaxValue, true));
            Assert.Equal(0u, ops.TryOffsetByOne(0u, false));
            Assert.False(ops.IsSignedDataType);
            Assert.False(ops.IsContinuousDataType);
            Assert.True(new NumericTextBaseOperations<double, double, DoubleDescriptor>().IsContinuousDataType);
        }
    }
}
