/*
 * Tests the string control and list box models and the property expression serializers on a
 * composition host limited to a few types. Each model test wraps a ControlsTestDefinition in a
 * SourceFile and makes its edits inside top-level transactions, so the file's transaction manager
 * can undo and redo them. SaveAndReadBack writes the whole file to memory and parses it into a new
 * source file, so a property passes only if it both saves and parses. The serializer tests call
 * Generate and TryParse through the Writer and Reader classes, whose other members return null or
 * constants.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.RuntimeSerialization;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    /// <summary>The file root of the tests: a definition that holds panel controls.</summary>
    public sealed class ControlsTestDefinition : Definition
    {
        /// <summary>
        /// The same name keys the XML element, the binding keyword and both factory attributes on
        /// Create, so a saved root element of this name is rebuilt as this type.
        /// </summary>
        public const string ElementName = "ControlsTestDefinition";
        /// <summary>
        /// The parser factory matches on this namespace together with ElementName.
        /// </summary>
        public const string Namespace = "http://tests.example/Controls";

        /// <summary>
        /// Created with this definition as owner; it backs Components.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public ControlsTestDefinition()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ElementName;

        public override XName XmlElementName => XName.Get(ElementName, Namespace);

        /// <summary>
        /// Registered for XML parsing and as the definition factory under one element name, so
        /// loading a saved file recreates the root through this method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Namespace)]
        [ExportDefinitionFactory(ElementName)]
        public static ControlsTestDefinition Create(IElementCreateInfo info)
        {
            return new ControlsTestDefinition();
        }
    }

    // The string control's model: its properties set in a transaction, saved under its XML name and read back through
    // its own serializers (a brush through the brush expression serializer); its direction rule; the tagged forms of
    // the property expression serializers.
    public sealed class StringControlModelTests : System.IDisposable
    {
        /// <summary>
        /// The catalog holds the definition, the string control model, the tag value converters and
        /// the converters for single and for gradient brushes that the serializer tests write
        /// through. Each test gets its own host, which Dispose releases.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(ControlsTestDefinition), typeof(StringControlModel),
            typeof(TagValueConverterImports), typeof(SingleConverter), typeof(SMLinearGradientBrushConverter)));

        public void Dispose()
        {
            _host.Dispose();
        }

        private SourceFile SaveAndReadBack(SourceFile file)
        {
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // Rewinds so the parser reads from the start of what was just written.
            stream.Position = 0;
            // Starts with no definition; the parser supplies the main definition from the stream.
            var loaded = new SourceFile(_host, null);
            // Parsing sets properties on the new elements; with recording disabled, the load
            // leaves no transactions in the loaded file's history.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(_host, stream, "Panel.test", true).ParseSourceFile(loaded, out _);
            }
            return loaded;
        }

        [Fact]
        public void AStringControlsPropertiesAreSavedAndReadBack()
        {
            var definition = new ControlsTestDefinition();
            var file = SourceFile.Create(_host, definition);
            var control = StringControlModel.Create(ElementCreateInfo.ForNew);
            // The control is added to the definition before its properties are set, all in one
            // top-level transaction.
            file.TransactionManager.TransactTopLevel("String", TransactionPurpose.User, () =>
            {
                definition.AddComponent(control);
                control.Text = "Hello";
                control.WordWrap = true;
                control.TextDisplayMode = SMTextDisplayMode.Escaped;
                control.VerticalScrollBarVisibility = SMScrollBarVisibility.Hidden;
                control.SelectionBrush = new SMSolidColorBrush(new SMColor(255, 255, 0, 0));
            });

            // Single both finds the control and checks that the read-back file holds exactly one
            // string control.
            var read = SaveAndReadBack(file).MainDefinition.Components.OfType<StringControlModel>().Single();

            Assert.Equal("Hello", read.Text);
            Assert.True(read.WordWrap);
            // IsReadOnly and HorizontalScrollBarVisibility were never set, so these checks confirm
            // the defaults, not read-only and Auto, survive the round trip.
            Assert.False(read.IsReadOnly);
            Assert.Equal(SMTextDisplayMode.Escaped, read.TextDisplayMode);
            Assert.Equal(SMScrollBarVisibility.Hidden, read.VerticalScrollBarVisibility);
            Assert.Equal(SMScrollBarVisibility.Auto, read.HorizontalScrollBarVisibility);
            // The read brush is a new object, so it is compared by DeepEquals rather than by
            // reference.
            Assert.True(new SMSolidColorBrush(new SMColor(255, 255, 0, 0)).DeepEquals(read.SelectionBrush));
        }

        [Fact]
        public void ReadOnlyMakesTheControlAnIndicatorAndUndoMakesItAControlAgain()
        {
            var definition = new ControlsTestDefinition();
            var file = SourceFile.Create(_host, definition);
            var control = StringControlModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(control));
            // A newly added control is a control, and its SpecificKind ends in the StringControl
            // name.
            Assert.Equal(Directionality.Control, control.Directionality);
            Assert.EndsWith(":StringControl", control.SpecificKind);

            // Turning the control into an indicator also makes it read-only and changes its kind,
            // all within the one transaction.
            file.TransactionManager.TransactTopLevel("Indicator", TransactionPurpose.User, () => control.Directionality = Directionality.Indicator);
            Assert.True(control.IsReadOnly);
            Assert.EndsWith(":StringIndicator", control.SpecificKind);
            // A value outside the enumeration is refused with NotSupportedException.
            Assert.Throws<System.NotSupportedException>(() => control.Directionality = (Directionality)99);

            // One undo restores both IsReadOnly and Directionality, so the two changes were
            // recorded together.
            file.TransactionManager.Undo();
            Assert.False(control.IsReadOnly);
            Assert.Equal(Directionality.Control, control.Directionality);
        }

        [Fact]
        public void AListBoxsItemEditsAreUndoneAndRedone()
        {
            var definition = new ControlsTestDefinition();
            var file = SourceFile.Create(_host, definition);
            var listBox = NIListBoxModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(listBox));
            file.TransactionManager.TransactTopLevel("Items", TransactionPurpose.User, () =>
            {
                listBox.AddItem("a");
                listBox.AddItem("b");
            });

            // ReplaceItem takes a zero-based index: index 1 turns a, b into a, c.
            file.TransactionManager.TransactTopLevel("Replace", TransactionPurpose.User, () => listBox.ReplaceItem(1, "c"));
            Assert.Equal(new[] { "a", "c" }, listBox.ItemsSource);
            file.TransactionManager.Undo();
            Assert.Equal(new[] { "a", "b" }, listBox.ItemsSource);
            file.TransactionManager.Redo();
            Assert.Equal(new[] { "a", "c" }, listBox.ItemsSource);

            // DeleteItem(0) removes the first item, and undo puts it back at the front.
            file.TransactionManager.TransactTopLevel("Delete", TransactionPurpose.User, () => listBox.DeleteItem(0));
            Assert.Equal(new[] { "c" }, listBox.ItemsSource);
            file.TransactionManager.Undo();
            Assert.Equal(new[] { "a", "c" }, listBox.ItemsSource);
        }

        /// <summary>
        /// Captures the string a serializer writes so Write can return it; only Owner and
        /// WriteValue carry data.
        /// </summary>
        private sealed class Writer : IElementPropertyGenerator
        {
            public Writer(Element owner) => Owner = owner;

            public string Value { get; private set; }

            public Element Owner { get; }

            NationalInstruments.DynamicProperties.IParsable NationalInstruments.DynamicProperties.IPropertyGenerator.Owner => Owner;

            public XmlModelGenerator Generator => null;

            public GenerationReason GenerationReason => GenerationReason.Save;

            public void WriteValue(string value) => Value = value;
        }

        /// <summary>
        /// Hands a serializer a fixed property value and the host; the fixup registrations do
        /// nothing, so no post-parse step runs.
        /// </summary>
        private sealed class Reader : IElementPropertyParser
        {
            public Reader(ICompositionHost host, string value)
            {
                Host = host;
                PropertyValue = value;
            }

            public ICompositionHost Host { get; }

            public string PropertyValue { get; }

            public XName PropertyName => XName.Get("P");

            public Element Owner => null;

            NationalInstruments.DynamicProperties.IParsable NationalInstruments.DynamicProperties.IPropertyParser.Owner => null;

            public NationalInstruments.DynamicProperties.IParsableCreateInfo CreateInfo => null;

            public XmlModelParser Parser => null;

            public ParseReason ParseReason => ParseReason.Load;

            public IFixupRegistrar FixupRegistrar => null;

            public void RegisterPostParseFixup(System.Action<Element, IElementServices> fixup, string name = null)
            {
            }

            public void RegisterIdentifierFixup(IdContainer container)
            {
            }
        }

        /// <summary>
        /// The definition is put in a source file before it becomes the writer's owner; the result
        /// is the last string written, or null if nothing was written.
        /// </summary>
        private string Write(PropertyExpressionSerializer serializer, object value)
        {
            var definition = new ControlsTestDefinition();
            SourceFile.Create(_host, definition);
            var writer = new Writer(definition);
            serializer.Generate(null, writer, value);
            return writer.Value;
        }

        private object Read(PropertyExpressionSerializer serializer, string text, bool parsed = true)
        {
            // Checks TryParse's result against parsed, then unwraps the PropertyExpression; a
            // failed parse or any other value yields null.
            Assert.Equal(parsed, serializer.TryParse(null, new Reader(_host, text), out var value));
            return (value as PropertyExpression)?.CurrentValue;
        }

        [Fact]
        public void ExpressionsAreWrittenUnderTheirConvertersTagsAndReadBack()
        {
            var serializer = PropertyExpressionSerializer.StaticInstance;
            // The value goes in as a float, is written after the float tag, and reads back as a
            // float, not a double.
            Assert.Equal("[float]12.5", Write(serializer, new ValueExpression(12.5f)));
            Assert.Equal(12.5f, Read(serializer, "[float]12.5"));
            // A null value has its own tag, which reads back as null.
            Assert.Equal("[null]", Write(serializer, null));
            Assert.Null(Read(serializer, "[null]"));
            // A tag no converter holds, or an untagged text, is not read.
            Assert.Null(Read(serializer, "[NoSuchTag]1", false));
            Assert.Null(Read(serializer, "12.5", false));

            // Brushes: a solid brush as its color (the form the panel's upgrades write), a gradient through its converter.
            var brushes = SMBrushPropertyExpressionSerializer.StaticInstance;
            // The solid brush is written as its color, so reading SMColor text rebuilds a solid
            // brush.
            Assert.Equal("[SMColor]#ff00ff00", Write(brushes, new SMSolidColorBrush(new SMColor(255, 0, 255, 0))));
            Assert.True(new SMSolidColorBrush(new SMColor(255, 255, 0, 0)).DeepEquals(Read(brushes, "[SMColor]#ffff0000")));
            var gradient = new SMLinearGradientBrush(new[] { new SMGradientStop(new SMColor(255, 0, 0, 0), 0), new SMGradientStop(new SMColor(255, 255, 255, 255), 1) });
            var text = Write(brushes, gradient);
            // Only the tag prefix of the gradient's text is checked, then that it reads back to an
            // equal brush.
            Assert.StartsWith("[SMLinearGradientBrush]", text);
            Assert.True(gradient.DeepEquals(Read(brushes, text)));
        }
    }
}
