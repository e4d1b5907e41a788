/*
 * Writes the runtime front panel XML, reads it back into a RuntimePanel, and checks what comes
 * out. WritePanelXml builds a root that holds the VI name, the XAML, a map of data item names to
 * indexes, and, optionally, the data item storages. Each storage is binary-serialized and
 * Base64-encoded, with its IsBuffered flag as an attribute. Malformed input gives one generic
 * parse error, while a missing element is named in the error. Each new panel takes the next
 * handle, and VIRuntimeInfo compares field by field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using NationalInstruments.NativeTarget.Runtime;
using Xunit;

namespace NationalInstruments.PanelRuntime.Native.Tests
{
    /// <summary>
    /// The runtime front panel XML as the native target's compiler writes it, read back into a runtime panel.
    /// </summary>
    public class RuntimePanelTests
    {
        /// <summary>
        /// This one info is shared by every panel the tests build and is the reference value for
        /// the equality test.
        /// </summary>
        private static readonly VIRuntimeInfo Info = new VIRuntimeInfo(42, "Main.gvi", IntPtr.Zero, 0, true);

        /// <summary>
        /// Writes the XML the way the compiler's runtime panel info does.
        /// </summary>
        private static string WritePanelXml(string xaml, Dictionary<string, int> map, INativeDataItemStorage[] storages, bool withStorage = true)
        {
            // The writer uses the invariant culture so numbers and booleans are written the same
            // on every machine.
            var text = new StringWriter(CultureInfo.InvariantCulture);
            var writer = new XmlTextWriter(text);
            writer.WriteStartElement(RuntimePanelCommon.FrontPanelXmlTag);
            writer.WriteElementString(RuntimePanelCommon.VIXmlTag, "Main.gvi");
            writer.WriteElementString(RuntimePanelCommon.XamlXmlTag, xaml);
            writer.WriteStartElement(RuntimePanelCommon.DataItemMapXmlTag);
            foreach (var entry in map)
            {
                writer.WriteStartElement(RuntimePanelCommon.ItemXmlTag);
                writer.WriteAttributeString(RuntimePanelCommon.NameXmlTag, entry.Key);
                // Each map entry is an Item whose Name and Index attributes are written as
                // invariant text, so 0 is written as "0".
                writer.WriteAttributeString(RuntimePanelCommon.IndexXmlTag, entry.Value.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            // Turning withStorage off leaves out the whole storage element. AMissingElementIsNamed
            // uses this.
            if (withStorage)
            {
                writer.WriteStartElement(RuntimePanelCommon.DataItemsStorageXmlTag);
                foreach (var storage in storages)
                {
                    writer.WriteStartElement(RuntimePanelCommon.ItemXmlTag);
                    writer.WriteAttributeString(RuntimePanelCommon.IsBufferedXmlTag, storage.IsBuffered.ToString(CultureInfo.InvariantCulture));
                    using (var stream = new MemoryStream())
                    {
                        new BinaryFormatter().Serialize(stream, storage);
                        // GetBuffer can return more bytes than were written, so the Base64 text is
                        // cut to stream.Length.
                        writer.WriteString(Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length));
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            return text.ToString();
        }

        [Fact]
        public void APanelReadsItsXamlDataItemsAndStoragesAndGetsTheNextHandle()
        {
            const string xaml = "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" />";
            var map = new Dictionary<string, int> { { "Numeric", 0 }, { "Graph", 1 } };
            var storages = new INativeDataItemStorage[] { new BasicNativeDataItemStorage(typeof(double)), new BufferedNativeDataItemStorage(typeof(double[]), 100) };
            var xml = WritePanelXml(xaml, map, storages);

            // Both panels read the same XML; only their handles differ.
            var first = new RuntimePanel(xml, Info);
            var second = new RuntimePanel(xml, Info);

            Assert.Equal(xaml, first.FrontPanel);
            Assert.Equal(map, first.DataItemMap);
            // The storages read back compare equal to the ones serialized, and the second keeps
            // its buffered flag.
            Assert.Equal(storages, first.DataItemStorageArray);
            Assert.True(first.DataItemStorageArray[1].IsBuffered);
            Assert.Equal(Info, first.VIRuntimeInfo);
            // Each new RuntimePanel takes the next handle, so the second is one more than the
            // first.
            Assert.Equal(first.Handle + 1, second.Handle);
        }

        [Fact]
        public void UnreadablePanelXmlIsRefused()
        {
            var map = new Dictionary<string, int> { { "Numeric", 0 } };
            var storages = new INativeDataItemStorage[] { new BasicNativeDataItemStorage(typeof(int)) };
            var goodXml = WritePanelXml("<Canvas />", map, storages);

            // Each input is broken differently: not XML at all, a renamed root, an Index that
            // isn't a number, or "!!" put into the written text.
            foreach (var xml in new[]
            {
                "not xml at all",
                goodXml.Replace("<" + RuntimePanelCommon.FrontPanelXmlTag + ">", "<Panel>").Replace("</" + RuntimePanelCommon.FrontPanelXmlTag + ">", "</Panel>"),
                goodXml.Replace("Index=\"0\"", "Index=\"zero\""),
                goodXml.Replace(">AAEAAAD", ">!!"),
            })
            {
                // Every one of these cases gives the same generic message, whatever the cause.
                var error = Assert.Throws<RuntimePanelException>(() => new RuntimePanel(xml, Info));
                Assert.Equal("Failed to parse runtime front panel XML", error.Message);
            }
        }

        [Fact]
        public void AMissingElementIsNamed()
        {
            // With no storage element written, the error names that element's tag instead of
            // giving the generic message.
            var xml = WritePanelXml("<Canvas />", new Dictionary<string, int>(), new INativeDataItemStorage[0], withStorage: false);

            var error = Assert.Throws<RuntimePanelException>(() => new RuntimePanel(xml, Info));
            Assert.Contains(RuntimePanelCommon.DataItemsStorageXmlTag, error.Message);
        }

        [Fact]
        public void RuntimeInfosAreEqualOnlyWhenEveryFieldIs()
        {
            var same = new VIRuntimeInfo(42, "Main.gvi", IntPtr.Zero, 0, true);

            Assert.True(Info == same);
            Assert.Equal(Info.GetHashCode(), same.GetHashCode());
            // Changing only the fourth argument, only the fifth, or only the name each makes the
            // infos unequal.
            Assert.True(Info != new VIRuntimeInfo(42, "Main.gvi", IntPtr.Zero, 1, true));
            Assert.True(Info != new VIRuntimeInfo(42, "Main.gvi", IntPtr.Zero, 0, false));
            Assert.True(Info != new VIRuntimeInfo(42, "Other.gvi", IntPtr.Zero, 0, true));
            // A boxed uint with the same value as the first field still doesn't equal an info.
            Assert.False(Info.Equals((object)42u));
            // Infos with a null name still compare equal.
            Assert.Equal(new VIRuntimeInfo(1, null, IntPtr.Zero, 0, false), new VIRuntimeInfo(1, null, IntPtr.Zero, 0, false));
        }
    }
}
