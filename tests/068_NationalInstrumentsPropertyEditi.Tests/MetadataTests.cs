/*
 * Composes MetadataStore with TestMetadata, whose static Xml becomes the resource stream, and
 * three attribute readers. Category, browsability and editor are then read through
 * CLRPropertyEntry over Gadget, SpecialGadget and Widget. Gadget's compiled [Category("Compiled")]
 * on Width and Height shows where XML overrides it and where lookup falls back. Label has no
 * compiled category, so it shows the default. The tests cover platform filtering, base-type
 * lookup, loading stopping at an unknown attribute element, and an editor named by
 * assembly-qualified type name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Text;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.PropertyEditing.Design.Tests
{
    // The design metadata of a type, read from an XML resource that a plug-in hands in, as MetadataStore serves it to
    // the property entries (ReflectionPropertyEntryBase asks the IPropertyMetadataProvider for each attribute).
    [Export(typeof(IAttributeTableBuilder))]
    public class TestMetadata : XmlAttributeTableBuilder
    {
        /// <summary>
        /// Compose sets this before building the container.
        /// </summary>
        public static string Xml;

        public override Stream OpenResourceStream()
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(Xml));
        }
    }

    /// <summary>
    /// Width and Height carry a compiled category so the tests can see whether XML overrides it;
    /// Label carries none.
    /// </summary>
    public class Gadget
    {
        [Category("Compiled")]
        public double Width { get; set; }

        [Category("Compiled")]
        public double Height { get; set; }

        public string Label { get; set; }
    }

    /// <summary>
    /// Declares nothing of its own, so any metadata it shows comes from Gadget's entry.
    /// </summary>
    public class SpecialGadget : Gadget
    {
    }

    /// <summary>
    /// Has a Width like Gadget but a different full name.
    /// </summary>
    public class Widget
    {
        public double Width { get; set; }

        public double Depth { get; set; }
    }

    public class MetadataTests
    {
        /// <summary>
        /// Must equal Gadget's full name, because owners are matched by it.
        /// </summary>
        private const string Owner = "NationalInstruments.PropertyEditing.Design.Tests.Gadget";

        /// <summary>
        /// Each call overwrites the static Xml and builds a new container, so every test reads from
        /// its own store.
        /// </summary>
        private static IPropertyMetadataProvider Compose(string xml)
        {
            TestMetadata.Xml = xml;
            // One reader for each attribute kind these tests read: category, editor browsability
            // and property editor.
            var container = new CompositionContainer(new TypeCatalog(typeof(MetadataStore), typeof(TestMetadata),
                typeof(CategoryAttributeReader), typeof(EditorBrowsableAttributeReader), typeof(PropertyEditorAttributeReader)));
            return container.GetExportedValue<IPropertyMetadataProvider>();
        }

        private static PropertyEntry Entry<T>(string property, IPropertyMetadataProvider metadata)
        {
            return new CLRPropertyEntry(typeof(T).GetProperty(property), metadata);
        }

        [Fact]
        public void XmlMetadataGivesCategoryAndBrowsabilityAndTheCompiledAttributesServeTheRest()
        {
            // The lower-case state 'never' is read as EditorBrowsableState.Never.
            var metadata = Compose(
                "<PropertyMetadata>" +
                "<MetadataOwner TypeName='" + Owner + "'>" +
                "<Member Name='Width'><CategoryAttribute Category='Layout' /></Member>" +
                "<Member Name='Label'><EditorBrowsableAttribute State='never' /></Member>" +
                "</MetadataOwner>" +
                "</PropertyMetadata>");

            Assert.Equal("Layout", Entry<Gadget>("Width", metadata).CategoryName);
            // Height has no XML, so its compiled "Compiled" category stands.
            Assert.Equal("Compiled", Entry<Gadget>("Height", metadata).CategoryName);
            Assert.Equal(EditorBrowsableState.Never, Entry<Gadget>("Label", metadata).Browsable);
            // Width's XML sets only its category, so its browsability stays Always.
            Assert.Equal(EditorBrowsableState.Always, Entry<Gadget>("Width", metadata).Browsable);
            // Label's XML sets only browsability and Label has no compiled category, so it gets
            // CategoryAttribute.Default's name.
            Assert.Equal(CategoryAttribute.Default.Category, Entry<Gadget>("Label", metadata).CategoryName);
        }

        [Fact]
        public void ADerivedTypeFindsTheMetadataOfItsBaseType()
        {
            var metadata = Compose(
                "<PropertyMetadata><MetadataOwner TypeName='" + Owner + "'>" +
                "<Member Name='Width'><CategoryAttribute Category='Layout' /></Member>" +
                "</MetadataOwner></PropertyMetadata>");

            // No XML names SpecialGadget; its lookup reaches Gadget's entry.
            Assert.Equal("Layout", Entry<SpecialGadget>("Width", metadata).CategoryName);
            // The table is keyed by the owner's full name: another type with the same member is not touched.
            Assert.Equal(CategoryAttribute.Default.Category, Entry<Widget>("Width", metadata).CategoryName);
        }

        [Fact]
        public void OwnersForAnotherPlatformAreSkipped()
        {
            var metadata = Compose(
                "<PropertyMetadata>" +
                "<MetadataOwner TypeName='" + Owner + "' Platform='Other'>" +
                "<Member Name='Width'><CategoryAttribute Category='Elsewhere' /></Member>" +
                "</MetadataOwner>" +
                "<MetadataOwner TypeName='" + Owner + "' Platform='Silverlight'>" +
                "<Member Name='Height'><CategoryAttribute Category='Here' /></Member>" +
                "</MetadataOwner>" +
                "</PropertyMetadata>");

            // The 'Other' owner is skipped, so Width keeps its compiled category.
            Assert.Equal("Compiled", Entry<Gadget>("Width", metadata).CategoryName);
            // The 'Silverlight' owner is read, so Height gets "Here".
            Assert.Equal("Here", Entry<Gadget>("Height", metadata).CategoryName);
        }

        [Fact]
        public void AnUnknownAttributeStopsTheLoadAndKeepsWhatWasReadBefore()
        {
            var metadata = Compose(
                "<PropertyMetadata><MetadataOwner TypeName='" + Owner + "'>" +
                "<Member Name='Width'><CategoryAttribute Category='Layout' /></Member>" +
                "<Member Name='Height'><ColorAttribute Color='Red' /></Member>" +
                "<Member Name='Label'><CategoryAttribute Category='Text' /></Member>" +
                "</MetadataOwner></PropertyMetadata>");

            // The unknown ColorAttribute element on Height ends loading. Width, read before it,
            // keeps Layout.
            Assert.Equal("Layout", Entry<Gadget>("Width", metadata).CategoryName);
            // Height falls back to its compiled category.
            Assert.Equal("Compiled", Entry<Gadget>("Height", metadata).CategoryName);
            // Label's member comes after the stop, so its Text category is never read.
            Assert.Equal(CategoryAttribute.Default.Category, Entry<Gadget>("Label", metadata).CategoryName);
        }

        [Fact]
        public void AnEditorNamedInTheMetadataEditsTheProperty()
        {
            // The editor's type is given by assembly-qualified name in the
            // EditorAssemblyQualifedName attribute.
            var metadata = Compose(
                "<PropertyMetadata><MetadataOwner TypeName='" + Owner + "'>" +
                "<Member Name='Label'><PropertyEditorAttribute EditorAssemblyQualifedName='" +
                typeof(RealNumberEditor).AssemblyQualifiedName + "' /></Member>" +
                "</MetadataOwner></PropertyMetadata>");

            // An instance of the named type edits Label.
            Assert.IsType<RealNumberEditor>(Entry<Gadget>("Label", metadata).PropertyValueEditor);
            // Width names no editor in the XML and carries no compiled one, so it gets none.
            Assert.Null(Entry<Gadget>("Width", metadata).PropertyValueEditor);
        }
    }
}
