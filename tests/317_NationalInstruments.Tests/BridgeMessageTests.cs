using System;
using System.Linq;
using Chromium;
using NationalInstruments.Restricted.Controls;
using Xunit;

namespace NationalInstruments.NorteTix.Tests
{
    /// <summary>
    /// The values the bridge sends to the page (event arguments, call results) and reads back from it: 317's
    /// conversions between .NET values and the engine's process-message lists.
    /// </summary>
    public class BridgeMessageTests
    {
        [Fact]
        public void EventArgumentsGoToThePageAsAListAndComeBackAsTheSameValues()
        {
            var args = new object[] { "name", 3, 2.5, 1.5f, true, null, new[] { 1, 2 }, new object[] { "a", new[] { "b" } } };

            using (var list = args.ToCfxListValue())
            {
                var back = list.ToObjectArray();

                Assert.Equal(new object[] { "name", 3, 2.5, 1.5d, true, null }, back.Take(6));
                Assert.Equal(new object[] { 1, 2 }, (object[])back[6]);
                var nested = (object[])back[7];
                Assert.Equal("a", nested[0]);
                Assert.Equal(new object[] { "b" }, (object[])nested[1]);
            }
        }

        [Fact]
        public void AMessageFromThePageIsReadPastItsLeadingRoutingArguments()
        {
            // As the page sends a call: its id and method name first, then the method's arguments.
            using (var message = CfxProcessMessage.Create("browserMessage"))
            {
                message.ArgumentList.SetString(0, "callHandler");
                message.ArgumentList.SetString(1, "call-7");
                message.ArgumentList.SetInt(2, 42);
                message.ArgumentList.SetListValueAtIndex(3, new[] { "x", "y" });

                Assert.Equal(new object[] { "call-7", 42, new object[] { "x", "y" } }, message.ArgumentList.ToObjectArray(1));
            }
        }

        [Fact]
        public void AValueTheBridgeCannotCarryIsRefused()
        {
            Assert.Throws<ArgumentException>(() => new object[] { 5L }.ToCfxListValue());
            Assert.Throws<ArgumentException>(() => new DateTime(2024, 1, 1).ToCfxValue());
        }
    }
}
