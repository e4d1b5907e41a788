/*
 * Checks two kinds of data the runtime keeps about executables. A default
 * NativeExecutableRuntimeId must compare with a real id without throwing.
 * RuntimeEventDataCollection wraps an event object and exposes its fields by index.
 */
using System.Linq;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using Xunit;

namespace NationalInstruments.NativeTarget.Runtime.Tests
{
    /// <summary>
    /// What the execution target keeps of its executables: their ids, and the data of the events they raise.
    /// </summary>
    public class ExecutableDataTests
    {
        /// <summary>
        /// The field order, NewValue then Source, is the order the collection enumerates, so index
        /// 0 is NewValue.
        /// </summary>
        private class ValueChangedEventData
        {
            public int NewValue;
            public string Source;
        }

        [Fact]
        public void AnUnsetExecutableIdComparesWithoutThrowing()
        {
            // A default struct has its fields unset, so equality and IsCloneOf must cope with them
            // and return false against a real id.
            var unset = default(NativeExecutableRuntimeId);
            var id = new NativeExecutableRuntimeId("Main.gvi", default(NativeLVContext), "Application");

            Assert.False(unset == id);
            Assert.True(unset != id);
            Assert.False(unset.Equals((object)id));
            Assert.False(unset.IsCloneOf(id));
            Assert.True(unset == default(NativeExecutableRuntimeId));
        }

        [Fact]
        public void EventDataEnumeratesTheValuesTheIndexerWrote()
        {
            var eventData = new RuntimeEventDataCollection(new ValueChangedEventData { NewValue = 1, Source = "Knob" });
            Assert.Equal(new object[] { 1, "Knob" }, eventData.ToArray());

            // Writing through the indexer must change what enumeration returns too, not only what
            // the indexer reads back.
            eventData[0] = 5;

            Assert.Equal(5, eventData[0]);
            Assert.Equal(new object[] { 5, "Knob" }, eventData.ToArray());
        }
    }
}
