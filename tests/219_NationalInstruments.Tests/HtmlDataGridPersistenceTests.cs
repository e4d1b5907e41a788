/*
 * Writes a source file holding one HTML data grid to a memory stream, then parses it into a fresh
 * source file to check which grid settings survive the round trip. HtmlTestDefinition is the root
 * definition that every test in this namespace puts controls on. It is registered under one
 * element name both as an XML parser factory and as a definition factory, which lets the parser
 * recreate it when reading. The test class owns one composition host and disposes it when xUnit
 * disposes the instance after the test.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    /// <summary>The file root of the tests: a definition that holds panel controls.</summary>
    public sealed class HtmlTestDefinition : Definition
    {
        public const string ElementName = "HtmlTestDefinition";
        public const string Namespace = "http://tests.example/Html";

        /// <summary>
        /// Created with this definition as owner and exposed through Components.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public HtmlTestDefinition()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// The element name doubles as the definition's binding keyword.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ElementName;

        public override XName XmlElementName => XName.Get(ElementName, Namespace);

        [XmlParserFactoryMethod(ElementName, Namespace)]
        [ExportDefinitionFactory(ElementName)]
        public static HtmlTestDefinition Create(IElementCreateInfo info)
        {
            return new HtmlTestDefinition();
        }
    }

    // A saved HTML grid read back: its row height kept (a double), its column size mode set by its parse fixup.
    public sealed class HtmlDataGridPersistenceTests : System.IDisposable
    {
        /// <summary>
        /// The catalog includes the grid model so the parser can recreate the grid element when
        /// reading.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(HtmlTestDefinition), typeof(HtmlDataGridModel)));

        public void Dispose()
        {
            _host.Dispose();
        }

        [Fact]
        public void AGridSavedAndReadBack_KeepsItsRowHeight_AndTakesTheAutomaticColumnSizeMode()
        {
            var definition = new HtmlTestDefinition();
            var file = SourceFile.Create(_host, definition);
            var grid = HtmlDataGridModel.Create(ElementCreateInfo.ForNew);
            // Adding the grid and setting both values happen in one top-level transaction on the
            // file.
            file.TransactionManager.TransactTopLevel("Grid", TransactionPurpose.User, () =>
            {
                definition.AddComponent(grid);
                // All is written out, but the read-back grid reports Automatic, so the column size
                // mode does not survive as saved.
                grid.ColumnSizeMode = DataGridColumnSizeMode.All;
                grid.RowHeight = 30.0;
            });

            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // Rewinds the stream so the parser starts reading at the beginning of what was
            // written.
            stream.Position = 0;
            var loaded = new SourceFile(_host, null);
            // Recording is turned off while parsing, so the load itself does not leave undo steps
            // on the new file.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(_host, stream, "Panel.test", true).ParseSourceFile(loaded, out _);
            }

            // Single throws unless the parsed definition holds exactly one grid.
            var read = loaded.MainDefinition.Components.OfType<HtmlDataGridModel>().Single();
            Assert.Equal(DataGridColumnSizeMode.Automatic, read.ColumnSizeMode);
            Assert.Equal(30.0, read.RowHeight);
        }
    }
}
