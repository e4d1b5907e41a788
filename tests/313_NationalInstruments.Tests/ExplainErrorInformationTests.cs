using System.Reflection;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using Xunit;

namespace NationalInstruments.NativeTarget.Tests
{
    /// <summary>
    /// Explain Error's reading of an error cluster before the runtime formats it: a source that lists several errors (the
    /// "&lt;4&gt;" JSON form) becomes one description with a line per error, each with its own code.
    /// </summary>
    public class ExplainErrorInformationTests
    {
        [Fact]
        public void EachErrorOfAMultipleErrorSourceIsListedWithItsOwnCode()
        {
            var cluster = (ICluster)SolvaNia.Error.CreateDefaultValue();
            cluster[0] = true;
            cluster[1] = 1;
            // Each source carries its own text after "<err>", so no error database is needed for it.
            cluster[2] = "<4>[{\"status\":true,\"code\":7,\"source\":\"Open<err>not found\"},{\"status\":false,\"code\":1073,\"source\":\"Close<err>late\"}]";

            // The translation is the provider's own first step; the runtime's formatter that follows is absent here.
            var translate = typeof(ExplainErrorInformation).GetMethod("TranslateNGErrorToCGError", BindingFlags.Instance | BindingFlags.NonPublic);
            var translated = (ICluster)translate.Invoke(new ExplainErrorInformation(), new object[] { cluster });

            var description = (string)translated[2];
            Assert.Contains("in 7.", description);
            Assert.Contains("in 1073.", description);
            Assert.DoesNotContain("in 0.", description);
        }
    }
}
