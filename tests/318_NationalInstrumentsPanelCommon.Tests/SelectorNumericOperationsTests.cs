/*
 * Checks SelectorNumericOperations for a few integer value types. It covers the span each type
 * reports and how values are converted, compared and stepped in the value type.
 */
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.PanelCommon.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The numeric side of selector (ring/enum) controls: their item values in the control's value type.
    public class SelectorNumericOperationsTests
    {
        [Fact]
        public void RangeIsTheSpanOfTheValueTypeWithinInt()
        {
            // A byte runs from 0 to 255, so its span is 255.
            Assert.Equal(255L, new SelectorNumericOperations<byte, ByteDescriptor>().Range);
            // For Int32 the span is int.MaxValue minus int.MinValue, 4294967295, which is
            // uint.MaxValue once cast.
            Assert.Equal(uint.MaxValue, (uint)new SelectorNumericOperations<int, Int32Descriptor>().Range);
        }

        [Fact]
        public void ValuesAreConvertedComparedAndIncrementedInTheValueType()
        {
            ISelectorNumericOperations ops = new SelectorNumericOperations<short, Int16Descriptor>();

            // An int 12 converts to a boxed short, and Increment gives 13 of the same type.
            ops.TryConvert(12, out object parsed);
            Assert.IsType<short>(parsed);
            Assert.Equal((short)13, ops.Increment(parsed));
            Assert.True(ops.Compare(parsed, 40) < 0);
            // Compare takes an int and a short together, so 12 and (short)12 compare as equal.
            Assert.Equal(0, ops.Compare(12, (short)12));
            Assert.Equal((short)0, ops.Zero);
        }
    }
}
