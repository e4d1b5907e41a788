using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Visa.Conversion;
using Xunit;

namespace NationalInstruments.Visa.Conversion.Tests
{
    public class VisaNameControlFilterTests
    {
        // The name control's older options: the lookup mode (353's key) loses the URL format bit and narrows all classes'
        // aliases to this class; the deprecated keys are dropped; the interface limits and unknown keys stay.
        [Fact]
        public void OlderNameControlOptionsAreConverted()
        {
            var data = new[]
            {
                new KeyValuePair<string, object>("visaRsrcMode", 37u),
                new KeyValuePair<string, object>("visaRsrcFmt", 1u),
                new KeyValuePair<string, object>("visaShowAlias", true),
                new KeyValuePair<string, object>("visaGpibAlriren", true),
                new KeyValuePair<string, object>("other", 2),
            };

            var result = new VisaNameControlVariantDataFilter().FilterVariantData(null, data).ToList();

            Assert.Equal(new[] { "visaRsrcMode", "visaGpibAlriren", "other" }, result.Select(p => p.Key));
            Assert.Equal(1u, result[0].Value);
        }
    }
}
