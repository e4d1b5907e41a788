/*
 * Checks, through reflection on the internal Options.ConfigEntry, how an Int entry handles values
 * from LogosXT.ini. The entry is built for Receiver_PrimaryBufferSize with default "8192".
 * SetValue("4096") is stored as given, and a value too large for an int leaves IntValue at its
 * default.
 */
using System;
using System.Reflection;
using NationalInstruments.NetworkCommunication.LogosXT;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void AnIntegerOptionWithAnOutOfRangeIniValueTakesItsDefault()
        {
            // The options' entry as the static constructor makes and fills it from LogosXT.ini.
            Type options = typeof(Factory).Assembly.GetType("NationalInstruments.NetworkCommunication.LogosXT.Internal.Options", true);
            Type entryType = options.GetNestedType("ConfigEntry", BindingFlags.NonPublic);
            object integer = Enum.Parse(options.GetNestedType("ValueType", BindingFlags.NonPublic), "Int");
            // Takes the first non-public instance constructor and passes it the value type, the
            // key name and the default text.
            object entry = entryType.GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)[0]
                .Invoke(new object[] { integer, "Receiver_PrimaryBufferSize", "8192" });
            MethodInfo setValue = entryType.GetMethod("SetValue", BindingFlags.Instance | BindingFlags.NonPublic);

            setValue.Invoke(entry, new object[] { "4096" });
            Assert.Equal(4096, entryType.GetProperty("IntValue").GetValue(entry));

            // 99999999999 is larger than Int32.MaxValue (2147483647), so it cannot be stored and
            // the default 8192 is used instead.
            setValue.Invoke(entry, new object[] { "99999999999" });
            Assert.Equal(8192, entryType.GetProperty("IntValue").GetValue(entry));
        }
    }
}
