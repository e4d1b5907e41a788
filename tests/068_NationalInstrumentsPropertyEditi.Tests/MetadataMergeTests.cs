/*
 * Two XML attribute table builders whose static Xml fields decide what their resource streams
 * return. Each test composes MetadataStore with one or both builders and reads a Gadget property's
 * category through a CLRPropertyEntry. One test shows which malformed elements are skipped and
 * what a missing resource falls back to. The other shows that two builders' tables for one owner
 * are combined rather than replaced.
 */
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
    public class FirstMergedMetadata : XmlAttributeTableBuilder
    {
        /// <summary>
        /// Static, so each test sets it before composing; null makes OpenResourceStream return no
        /// stream.
        /// </summary>
        public static string Xml;

        public override Stream OpenResourceStream()
        {
            return Xml == null ? null : new MemoryStream(Encoding.UTF8.GetBytes(Xml));
        }
    }

    [Export(typeof(IAttributeTableBuilder))]
    public class SecondMergedMetadata : XmlAttributeTableBuilder
    {
        public static string Xml;

        public override Stream OpenResourceStream()
        {
            // There is no null check here, so Xml must be set before this builder is composed and
            // read.
            return new MemoryStream(Encoding.UTF8.GetBytes(Xml));
        }
    }

    // Metadata that plug-ins hand in as XML (XmlAttributeTableBuilder), merged per type by MetadataStore.
    public class MetadataMergeTests
    {
        /// <summary>
        /// Owners are matched by full type name, so this must equal Gadget's namespace-qualified
        /// name.
        /// </summary>
        private const string Owner = "NationalInstruments.PropertyEditing.Design.Tests.Gadget";

        private static string Category(string property, params System.Type[] builders)
        {
            // The catalog holds only the store, the category reader and the given builders, so no
            // other attribute reader takes part.
            var catalog = new TypeCatalog(new[] { typeof(MetadataStore), typeof(CategoryAttributeReader) }.Concat(builders));
            var metadata = new CompositionContainer(catalog).GetExportedValue<IPropertyMetadataProvider>();
            // The entry asks the provider for the category; when the XML gives none, Gadget's
            // compiled [Category] answers.
            return new CLRPropertyEntry(typeof(Gadget).GetProperty(property), metadata).CategoryName;
        }

        [Fact]
        public void EmptyOrNamelessElementsAreSkippedAndTheRestOfTheMetadataIsRead()
        {
            // Passed over: the owner for another platform, the owner without a TypeName, the empty
            // Label member and the member without a Name. The last Width member still gives
            // Layout.
            FirstMergedMetadata.Xml =
                "<PropertyMetadata>" +
                "<MetadataOwner TypeName='" + Owner + "' Platform='Other' />" +
                "<MetadataOwner><Member Name='Width'><CategoryAttribute Category='NoOwner' /></Member></MetadataOwner>" +
                "<MetadataOwner TypeName='" + Owner + "'>" +
                "<Member Name='Label' />" +
                "<Member><CategoryAttribute Category='NoName' /></Member>" +
                "<Member Name='Width'><CategoryAttribute Category='Layout' /></Member>" +
                "</MetadataOwner>" +
                "</PropertyMetadata>";
            Assert.Equal("Layout", Category("Width", typeof(FirstMergedMetadata)));

            // With no stream the builder adds nothing, and Width keeps its compiled category.
            FirstMergedMetadata.Xml = null;
            Assert.Equal("Compiled", Category("Width", typeof(FirstMergedMetadata)));
        }

        [Fact]
        public void TablesOfTwoBuildersForOneTypeAreBothKept()
        {
            FirstMergedMetadata.Xml = "<PropertyMetadata><MetadataOwner TypeName='" + Owner + "'>" +
                "<Member Name='Width'><CategoryAttribute Category='Layout' /></Member></MetadataOwner></PropertyMetadata>";
            SecondMergedMetadata.Xml = "<PropertyMetadata><MetadataOwner TypeName='" + Owner + "'>" +
                "<Member Name='Height'><CategoryAttribute Category='Size' /></Member></MetadataOwner></PropertyMetadata>";

            // Width's category comes from the first table and Height's from the second, so neither
            // table displaced the other.
            Assert.Equal("Layout", Category("Width", typeof(FirstMergedMetadata), typeof(SecondMergedMetadata)));
            Assert.Equal("Size", Category("Height", typeof(FirstMergedMetadata), typeof(SecondMergedMetadata)));
        }
    }
}
