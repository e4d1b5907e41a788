/*
 * Checks that JsonParser treats an array index past the end of the array as a missing key rather
 * than an error.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.DrateMex.Tests
{
    /// <summary>Key paths into the capabilities provider's JSON.</summary>
    public class JsonKeyPathTests
    {
        [Fact]
        public void AnIndexPastTheEndOfAnArrayIsAnAbsentKey()
        {
            var parser = new JsonParser("{ \"Channels\": [ { \"Name\": \"0\" } ] }");

            Assert.True(parser.IsKeyPathValid("Channels[0].Name"));
            Assert.False(parser.IsKeyPathValid("Channels[1].Name"));
            // Index 1 on a one-element array falls back to the supplied default, "none".
            Assert.Equal("none", parser.TryGetValueForKeyOrDefault("Channels[1].Name", "none"));
        }
    }
}
