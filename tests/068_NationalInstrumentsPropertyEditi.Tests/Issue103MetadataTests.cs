using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.PropertyEditing.Design.Tests
{
    [Export(typeof(IAttributeTableBuilder))]
    public class FirstIssue103Metadata : XmlAttributeTableBuilder
    {
        public static string Xml;

        public override Stream OpenResourceStream()
        {
            return Xml == null ? null : new MemoryStream(Encoding.UTF8.GetBytes(Xml));
        }
    }

    [Export(typeof(IAttributeTableBuilder))]
    public class SecondIssue103Metadata : XmlAttributeTableBuilder
    {
        public static string Xml;

        public override Stream OpenResourceStream()
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(Xml));
        }
    }

    // Metadata that plug-ins hand in as XML (XmlAttributeTableBuilder), merged per type by MetadataStore.
    public class Issue103MetadataTests
    {
        private const string Owner = "NationalInstruments.PropertyEditing.Design.Tests.Gadget";

        private static string Category(string property, params System.Type[] builders)
        {
            var catalog = new TypeCatalog(new[] { typeof(MetadataStore), typeof(CategoryAttributeReader) }.Concat(builders));
            var metadata = new CompositionContainer(catalog).GetExportedValue<IPropertyMetadataProvider>();
            return new CLRPropertyEntry(typeof(Gadget).GetProperty(property), metadata).CategoryName;
        }

        [Fact]
        public void EmptyOrNamelessElementsAreSkippedAndTheRestOfTheMetadataIsRead()
        {
            FirstIssue103Metadata.Xml =
                "<PropertyMetadata>" +
                "<MetadataOwner TypeName='" + Owner + "' Platform='Other' />" +
                "<MetadataOwner><Member Name='Width'><CategoryAttribute Category='NoOwner' /></Member></MetadataOwner>" +
                "<MetadataOwner TypeName='" + Owner + "'>" +
                "<Member Name='Label' />" +
                "<Member><CategoryAttribute Category='NoName' /></Member>" +
                "<Member Name='Width'><CategoryAttribute Category='Layout' /></Member>" +
                "</MetadataOwner>" +
                "</PropertyMetadata>";
            Assert.Equal("Layout", Category("Width", typeof(FirstIssue103Metadata)));

            FirstIssue103Metadata.Xml = null;
            Assert.Equal("Compiled", Category("Width", typeof(FirstIssue103Metadata)));
        }

        [Fact]
        public void TablesOfTwoBuildersForOneTypeAreBothKept()
        {
            FirstIssue103Metadata.Xml = "<PropertyMetadata><MetadataOwner TypeName='" + Owner + "'>" +
                "<Member Name='Width'><CategoryAttribute Category='Layout' /></Member></MetadataOwner></PropertyMetadata>";
            SecondIssue103Metadata.Xml = "<PropertyMetadata><MetadataOwner TypeName='" + Owner + "'>" +
                "<Member Name='Height'><CategoryAttribute Category='Size' /></Member></MetadataOwner></PropertyMetadata>";

            Assert.Equal("Layout", Category("Width", typeof(FirstIssue103Metadata), typeof(SecondIssue103Metadata)));
            Assert.Equal("Size", Category("Height", typeof(FirstIssue103Metadata), typeof(SecondIssue103Metadata)));
        }
    }
}
