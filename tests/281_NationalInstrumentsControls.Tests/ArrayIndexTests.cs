using NationalInstruments.Controls.Internal;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// Element indices of an array control: which positions lie in the array, and the value shown for one that doesn't.
    /// </summary>
    public class ArrayIndexTests
    {
        [Fact]
        public void ThePositionPastAnEmptyArrayShowsTheDefaultValue()
        {
            // The last index of an array with no elements is [-1].
            var empty = new int[0];
            var last = ArrayElementIndex.GetLastIndex(empty);
            Assert.False(last.IsIndexInArrayInternal(empty));
            Assert.Equal(0, last.GetDataForIndexInternal(empty, new DefaultValueProvider(typeof(int))));
        }
    }
}
