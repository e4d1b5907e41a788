/*
 * This test reaches the internal Options.ConfigEntry type by reflection and checks how an integer
 * entry parses values from traceengine.ini. A numeric value replaces the entry's value. A
 * non-numeric one makes it fall back to the default given at construction, and ToString reports
 * the entry as key=value.
 */
using System;
using System.Reflection;
using NationalInstruments.NetworkCommunication.LogosXT.Tracing;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void AnIntegerOptionWithANonNumericIniValueTakesItsDefault()
        {
            // The options' entry as the static constructor makes and fills it from traceengine.ini.
            Type options = typeof(TraceLogger).Assembly.GetType("NationalInstruments.NetworkCommunication.LogosXT.Tracing.Internal.Options", true);
            Type entryType = options.GetNestedType("ConfigEntry", BindingFlags.NonPublic);
            object integer = Enum.Parse(options.GetNestedType("ValueType", BindingFlags.NonPublic), "Integer");
            // The test takes the first non-public instance constructor and calls it with the value
            // type, the key and the default "5".
            object entry = entryType.GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0]
                .Invoke(new object[] { integer, "TraceLogBufferFactory_BuffersToCache", "5" });
            MethodInfo setValue = entryType.GetMethod("SetValue", BindingFlags.Instance | BindingFlags.NonPublic);

            setValue.Invoke(entry, new object[] { "12" });
            // A numeric string sets IntValue to that number.
            Assert.Equal(12, entryType.GetProperty("IntValue").GetValue(entry));

            setValue.Invoke(entry, new object[] { "five" });
            // "five" doesn't parse, so IntValue goes back to the default of 5 rather than keeping
            // 12.
            Assert.Equal(5, entryType.GetProperty("IntValue").GetValue(entry));
            Assert.Equal("TraceLogBufferFactory_BuffersToCache=5", entry.ToString());
        }
    }
}
