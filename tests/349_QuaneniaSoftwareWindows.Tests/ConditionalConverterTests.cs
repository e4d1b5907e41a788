using System.Globalization;
using Xunit;

namespace QuaneniaSoftware.Windows.Data.Tests
{
    /// <summary>
    /// A two-way binding through the conditional converter sends the target's value back to the source.
    /// </summary>
    public class ConditionalConverterTests
    {
        [Fact]
        public void AValueEqualToTheTrueValueConvertsBackToTrue()
        {
            var converter = new ConditionalConverter { TrueValue = 1, FalseValue = 0 };

            Assert.Equal(true, converter.ConvertBack(1, typeof(bool), null, CultureInfo.InvariantCulture));
            Assert.Equal(false, converter.ConvertBack(0, typeof(bool), null, CultureInfo.InvariantCulture));
        }
    }
}
