/*
 * Writes a drag information with no elements, a designer identifier and the placement action to a
 * string through the XML serializer, reads it back, and checks that all three values survive.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NationalInstruments.SourceModel.Designer;
using Xunit;

namespace NationalInstruments.SourceModel.Tests
{
    // Drag information as a drop carries it in text: written by the XML serializer and read back.
    public class DragInformationTests
    {
        [Fact]
        public void DragInformationWithoutElementsIsReadBack()
        {
            var serializer = new XmlSerializer(typeof(DragInformation));
            var writer = new StringWriter();
            serializer.Serialize(writer, new DragInformation(Enumerable.Empty<string>(), "designer", DragAction.Placement));

            var read = (DragInformation)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(DragAction.Placement, read.DragAction);
            Assert.Equal("designer", read.OriginatingDesignerIdentifier);
            // Assert.Empty fails on null as well, so the elements read back must be an empty
            // collection, not a missing one.
            Assert.Empty(read.XmlElements);
        }
    }
}
