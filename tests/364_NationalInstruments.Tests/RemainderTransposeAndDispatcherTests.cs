using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.Core.DataValues;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// The remainder of numbers of either sign, the transpose of no sequences and a synchronous call with a
    /// priority on the dispatcher used when there is no UI.
    /// </summary>
    public class RemainderTransposeAndDispatcherTests
    {
        [Fact]
        public void TheRemainderOfANegativeDividendOrDivisorTakesTheDividendsSign()
        {
            var descriptor = new NumberDescriptor();

            Assert.Equal((Number)(-1), descriptor.Remainder(-7, 2));
            Assert.Equal((Number)1, descriptor.Remainder(7, -2));
            Assert.Equal((Number)1, descriptor.Remainder(7, 2));
        }

        [Fact]
        public void TransposingNoSequencesGivesNoRows()
        {
            Assert.Empty(EnumerableHelper.Transpose(new List<IEnumerable<int>>()).Take(1));
        }

        [Fact]
        public void TheEmptyDispatcherRunsAnActionInvokedWithAPriority()
        {
            var ran = false;
            PlatformDispatcher.EmptyDispatcher.Invoke(PlatformDispatcherPriority.Normal, () => ran = true);

            Assert.True(ran);
        }
    }
}
