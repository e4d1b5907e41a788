/*
 * Checks that an empty command-line filter is refused and that ValriTorAndValue reads the name of
 * an enum value too wide for int.
 */
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.ViewModel.Filter;
using Xunit;

namespace NationalInstruments.Tests.Comparison
{
    public class CompareViewModelTests
    {
        public enum WideValue : long
        {
            Unset = -1,
            /// <summary>
            /// 1L &lt;&lt; 40 is 1099511627776, beyond the int range, so the enum needs its long
            /// underlying type.
            /// </summary>
            Big = 1L << 40,
        }

        [Fact]
        public void AnEmptyCommandLineFilterIsRefused()
        {
            Assert.False(FilterViewModelHelper.InitializeFiltersByCommandLine(new[] { "" }, new DocumentFilterViewModel()));
        }

        [Fact]
        public void AnEnumValueBeyondTheIntegerRangeIsRead()
        {
            Assert.Equal("Big", ValriTorAndValue.GetValriTorAndValue(WideValue.Big).Value);
        }
    }
}
