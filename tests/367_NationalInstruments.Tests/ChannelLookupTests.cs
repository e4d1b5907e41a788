/*
 * Checks the typed channel collections of a Task built by FakeDriverTask from a list of physical
 * channels and a channel type. Lookups go by index or by name, including range names. The tests
 * also cover enumeration, CopyTo, and how enumerators and Count behave once the task is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.DAQmx;
using Xunit;

namespace NationalInstruments.DAQmx.Tests
{
    /// <summary>The channel collections of a loaded task: counts, lookups by index and name, enumeration.</summary>
    public class ChannelLookupTests
    {
        [Fact]
        public void ALoadedAITask_ListsItsChannelsInTheAICollectionOnly()
        {
            // With type AI, only AIChannels holds the three channels, and the other collections
            // stay empty.
            using (Task task = FakeDriverTask.NewTask("Dev1/ai0, Dev1/ai1, Dev1/ai2", ChannelType.AI))
            {
                Assert.Equal(3, task.AIChannels.Count);
                Assert.Equal(0, task.DIChannels.Count);
                Assert.Equal(0, task.COChannels.Count);

                AIChannel second = task.AIChannels[1];
                Assert.Equal("Dev1/ai1", second.VirtualName);

                // A range names several channels at once, and the channel's name is given back in range form.
                AIChannel range = task.AIChannels["Dev1/ai0:2"];
                // The name comes back in combined range form, not as the three separate names.
                Assert.Equal("Dev1/ai0:2", range.VirtualName);

                var names = new List<string>();
                foreach (AIChannel channel in task.AIChannels)
                    names.Add(channel.VirtualName);
                Assert.Equal(new[] { "Dev1/ai0", "Dev1/ai1", "Dev1/ai2" }, names);
            }
        }

        [Fact]
        public void AnEmptyName_GivesAllChannels_AndCopyToFillsAnArray()
        {
            using (Task task = FakeDriverTask.NewTask("Dev1/port0/line0, Dev1/port0/line1", ChannelType.DI))
            {
                // An empty name selects every channel, and consecutive lines merge into a single
                // range name.
                Assert.Equal("Dev1/port0/line0:1", task.DIChannels[""].VirtualName);

                var copy = new DIChannel[3];
                // Copying starts at index 1, so copy[1] and copy[2] get the two channels and
                // copy[0] stays null.
                task.DIChannels.CopyTo(copy, 1);
                Assert.Null(copy[0]);
                Assert.Equal("Dev1/port0/line1", copy[2].VirtualName);
            }
        }

        [Fact]
        public void AnEnumerator_IsInvalidatedWhenTheTaskIsDisposed()
        {
            Task task = FakeDriverTask.NewTask("Dev1/ai0, Dev1/ai1", ChannelType.AI);
            IEnumerator enumerator = task.AIChannels.GetEnumerator();
            Assert.True(enumerator.MoveNext());

            // After Dispose, MoveNext throws an InvalidOperationException naming the channel type,
            // and Count throws ObjectDisposedException.
            task.Dispose();

            var error = Assert.Throws<InvalidOperationException>(() => enumerator.MoveNext());
            Assert.Contains("AIChannel", error.Message);
            // ToString turns the property read into a call, which Assert.Throws needs as a
            // statement.
            Assert.Throws<ObjectDisposedException>(() => task.AIChannels.Count.ToString());
        }

        [Fact]
        public void AnEnumerator_BeforeItsFirstMove_HasNoCurrentChannel()
        {
            using (Task task = FakeDriverTask.NewTask("Dev1/ctr0", ChannelType.CI))
            {
                IEnumerator enumerator = task.CIChannels.GetEnumerator();
                // Reading Current before the first MoveNext throws instead of returning null.
                var error = Assert.Throws<InvalidOperationException>(() => enumerator.Current);
                Assert.Contains("Channels", error.Message);
            }
        }

        [Fact]
        public void ANameTheTaskDoesNotHold_IsAnErrorTheDriverDescribes()
        {
            using (Task task = FakeDriverTask.NewTask("Dev1/ai0", ChannelType.AI))
            {
                // The error's text comes from the driver, which is not installed here.
                Assert.Throws<DllNotFoundException>(() => task.AIChannels["Dev1/ai7"]);
            }
        }
    }
}
