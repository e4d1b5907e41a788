using System.Reflection;
using NationalInstruments.Conversion.Classic.Reporting;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    public class ReportingTests
    {
        // A usage pair whose value holds a colon (a folder path): the pair still splits back into its name and value,
        // because only the separators are ':' and ';'.
        [Fact]
        public void AUsagePairWithAColonInItsValueSplitsIntoNameAndValue()
        {
            var concatenate = typeof(ConversionUsageMessage).GetMethod("ConcatenateNameValuePair", BindingFlags.NonPublic | BindingFlags.Static,
                null, new[] { typeof(string), typeof(object) }, null);
            var pair = (string)concatenate.Invoke(null, new object[] { "OutputDirectory", @"C:\Converted" });

            Assert.EndsWith(";", pair);
            Assert.Equal(new[] { "OutputDirectory", @"C|\Converted" }, pair.TrimEnd(';').Split(':'));
        }
    }
}
