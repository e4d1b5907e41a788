using System.Linq;
using System.Reflection;
using NationalInstruments.Controls.LabVIEW.Resources;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Tests
{
    /// <summary>
    /// The controls' texts come from the string table under the name their Designer class reads.
    /// </summary>
    public class StringTableTests
    {
        [Fact]
        public void EveryTextTheControlsReadIsInTheTable()
        {
            var missing = typeof(LocalizedStrings)
                .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string))
                .Where(p => string.IsNullOrEmpty((string)p.GetValue(null)))
                .Select(p => p.Name);

            Assert.Empty(missing);
            Assert.Equal("The image could not be saved: x", string.Format(LocalizedStrings.CaptureImage_SaveErrorMessageFormat, "x"));
        }
    }
}
