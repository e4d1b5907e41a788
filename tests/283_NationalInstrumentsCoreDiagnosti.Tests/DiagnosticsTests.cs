using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Tracing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.SemanticLogging.EventListeners;
using Xunit;

namespace NationalInstruments.Core.Diagnostics.Tests
{
    /// <summary>
    /// The diagnostics helpers: the full garbage collection of the diagnostics command and the event trace files.
    /// </summary>
    public class DiagnosticsTests
    {
        private sealed class Finalizable
        {
            public static int Finalized;

            ~Finalizable()
            {
                Interlocked.Increment(ref Finalized);
            }
        }

        [Fact]
        public void AFullCollectionRunsTheFinalizersAndFreesWhatTheyHeld()
        {
            // Made on a thread of its own, so that no stack slot of this one keeps it.
            WeakReference tracked = null;
            var thread = new Thread(() => tracked = new WeakReference(new Finalizable(), true));
            thread.Start();
            thread.Join();

            MemoryUtilities.PerformGarbageCollection();

            Assert.Equal(1, Finalizable.Finalized);
            Assert.False(tracked.IsAlive);
        }

        private sealed class TraceSource : EventSource
        {
            public TraceSource()
                : base("Diagnostics-Tests")
            {
            }
        }

        private static readonly TraceSource Source = new TraceSource();

        /// <summary>
        /// An event as an event source hands it to its listeners (Mono's event sources hand none on, so the
        /// arguments are made as the source makes them).
        /// </summary>
        private static EventWrittenEventArgs Event(int id, string name, string message, string[] payloadNames, object[] payload)
        {
            var args = (EventWrittenEventArgs)Activator.CreateInstance(
                typeof(EventWrittenEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { Source }, null);
            void Set(string property, object value) =>
                typeof(EventWrittenEventArgs).GetProperty(property).GetSetMethod(true).Invoke(args, new[] { value });
            Set(nameof(EventWrittenEventArgs.EventId), id);
            Set(nameof(EventWrittenEventArgs.EventName), name);
            Set(nameof(EventWrittenEventArgs.Message), message);
            Set(nameof(EventWrittenEventArgs.PayloadNames), new ReadOnlyCollection<string>(payloadNames));
            Set(nameof(EventWrittenEventArgs.Payload), new ReadOnlyCollection<object>(payload));
            return args;
        }

        [Fact]
        public void EventsAreWrittenAsOneXmlEntryOfATraceArchiveWithTheirMessagesFormatted()
        {
            var events = new[]
            {
                Event(1, "Step", "{0} of {1}", new[] { "Count", "Name" }, new object[] { 3, "x" }),
                Event(2, "Done", null, new[] { "Count", "Name" }, new object[] { 4, "y" }),
            };
            Assert.Equal("3 of x", events[0].FormatEventMessage());
            Assert.Equal("Count=4, Name=y", events[1].FormatEventMessage());

            var directory = Path.Combine(Path.GetTempPath(), "283-" + Guid.NewGuid().ToString("N"));
            try
            {
                // The target directory is made, and the extension is matched without regard to case.
                var path = Path.Combine(directory, "trace", "session.NIETW");
                events.WriteToFile(path);

                List<EventEntry> entries;
                using (var archive = ZipFile.OpenRead(path))
                {
                    var entry = Assert.Single(archive.Entries);
                    Assert.Equal("EventData.xml", entry.FullName);
                    using (var stream = entry.Open())
                    {
                        entries = (List<EventEntry>)new XmlSerializer(typeof(List<EventEntry>)).Deserialize(stream);
                    }
                }
                Assert.Equal(new[] { "3 of x", "Count=4, Name=y" }, entries.Select(entry => entry.FormattedMessage));
                Assert.Equal(new object[] { 3, "x" }, entries[0].Payload);
                Assert.Equal("Diagnostics-Tests", entries[0].Schema.ProviderName);
                Assert.Equal(new[] { "Count", "Name" }, entries[1].Schema.Payload);
                Assert.Equal(2, entries[1].EventId);

                // A path of another kind is refused before anything is written.
                var refused = Path.Combine(directory, "other", "session.etl");
                Assert.Throws<ArgumentException>(() => events.WriteToFile(refused));
                Assert.Throws<ArgumentException>(() => ((IReadOnlyCollection<EventEntry>)entries).WriteToFile(refused));
                Assert.False(Directory.Exists(Path.GetDirectoryName(refused)));

                // Entries held in an array are written as the list the serializer is made for.
                var copy = Path.Combine(directory, "copy.nietw");
                entries.ToArray().WriteToFile(copy);
                using (var archive = ZipFile.OpenRead(copy))
                using (var stream = archive.Entries.Single().Open())
                {
                    Assert.Equal(2, ((List<EventEntry>)new XmlSerializer(typeof(List<EventEntry>)).Deserialize(stream)).Count);
                }
            }
            finally
            {
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, true);
                }
            }
        }
    }
}
