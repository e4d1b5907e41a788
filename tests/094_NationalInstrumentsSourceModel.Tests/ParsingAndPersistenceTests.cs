/*
 * The composition host is made only when Host is first read. Tests that use only inline parsers,
 * writers and converters therefore create no directory or host. Dispose releases the host if it
 * was made and removes the directory. The inline checks cover array round trips, cluster and
 * enumeration literals with a malformed cluster, element nesting in indented XML, star grid
 * lengths, Unicode escapes, typed decimals and doubles. The file checks save and reload a source
 * file, and read past unknown elements. They also refuse files of a later version or with no
 * content.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Aggregation;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;
using Xunit;

namespace NationalInstruments.SourceModel.Tests
{
    // The inline notation of data (lists, clusters, enumeration values) and the source file's XML,
    // read and written through the tree's own parsers and writers.
    public sealed class ParsingAndPersistenceTests : IDisposable
    {
        /// <summary>
        /// A per-instance directory name from a GUID; it is created only if Host is read.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "sourcemodel" + Guid.NewGuid().ToString("N"));
        private ICompositionHost _host;

        public void Dispose()
        {
            // The host exists only if a test read Host.
            if (_host != null)
            {
                _host.Dispose();
            }
            try
            {
                // A failed delete, including a directory never created, is ignored so cleanup
                // never fails a test.
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        // A host over an empty component location with the source model's parts that reading and
        // writing a file takes (the whole assembly can't be cataloged under Mono: its XAML type
        // converters name WPF types the test's WPF stand-ins don't hold).
        private ICompositionHost Host
        {
            get
            {
                // Created on first read and reused for the rest of the test.
                if (_host == null)
                {
                    Directory.CreateDirectory(_directory);
                    _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
                    _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(DefaultTarget), typeof(DefaultTargetParser)));
                }
                return _host;
            }
        }

        [Fact]
        public void AnArrayWrittenInTheInlineNotationIsReadBack()
        {
            var data = new[] { 3, -1, 42 };
            string text = InlineWriter.ToEncodedText(data);
            // The values 3, -1 and 42 are written as text and read back as an int array equal to
            // the original, negative value included.
            Assert.Equal(data, (int[])ConverterUtilities.ToData(text));
        }

        [Fact]
        public void AClusterLiteralReadsItsElementsAndAnEnumerationLiteralItsValueName()
        {
            // A brace literal with comma-separated items of mixed kinds parses as a list literal
            // of three nodes.
            using (var parser = new MixedInlineParser("{1, \"a\", true}"))
            {
                var cluster = Assert.IsType<InlineListLiteral>(parser.Parse());
                Assert.Equal(3, cluster.Nodes.Count);
            }
            using (var parser = new MixedInlineParser("<Red>"))
            {
                // An enumeration value in angle brackets gives a scalar literal whose text is the
                // bare name, without the brackets.
                Assert.Equal("Red", Assert.IsType<InlineScalarLiteral>(parser.Parse()).Text);
            }
            using (var parser = new MixedInlineParser("{1 2}"))
            {
                // Items separated only by a space are refused with InvalidParseException.
                Assert.Throws<InvalidParseException>(() => parser.Parse());
            }
        }

        [Fact]
        public void IndentedMarkupKeepsEachElementsChildrenUnderIt()
        {
            var parser = new TypelessXamlModelParser();
            using (var reader = XmlReader.Create(new StringReader("<A>\n  <B>\n    <C/>\n  </B>\n  <D/>\n</A>")))
            {
                // The reader is placed on the root element before the parser is initialized with
                // it.
                reader.MoveToContent();
                parser.Initialize(reader);
                var root = parser.Parse();
                // B and D are children of A, and C is a child of B only. The newlines and
                // indentation between elements don't alter the nesting.
                Assert.Equal(new[] { "B", "D" }, root.ContentObjects.Cast<TypelessXamlElement>().Select(e => e.ParsedType.Name));
                Assert.Equal("C", ((TypelessXamlElement)Assert.Single(((TypelessXamlElement)root.ContentObjects[0]).ContentObjects)).ParsedType.Name);
            }
        }

        [Fact]
        public void AStarGridLengthWrittenAsABareAsteriskReadsAsOneStar()
        {
            Assert.Equal(new System.Windows.GridLength(1, System.Windows.GridUnitType.Star),
                new Modeling.Proxy.TypeConverters.GridLengthConverter().ConvertFrom(null, CultureInfo.InvariantCulture, "*"));
        }

        [Fact]
        public void AUnicodeEscapeWithHexLettersAndATypedDecimalAreReadBack()
        {
            // The string holds the escape as text (quote, backslash, u00e9, quote), and it reads
            // back as the single character é.
            Assert.Equal("\u00e9", ConverterUtilities.ToData("\"\\u00e9\""));
            // Passing true writes the value together with its type. It must read back as the
            // decimal 2.5, since a double would not equal the decimal.
            Assert.Equal(2.5m, ConverterUtilities.ToData(InlineWriter.ToEncodedText(2.5m, true)));
        }

        [Fact]
        public void AStoredDoubleIsReadBackWithAllItsDigits()
        {
            // As a double, 0.1 + 0.2 is 0.30000000000000004. Writing fewer digits would read back
            // as 0.3 and fail the equality.
            double sum = 0.1 + 0.2;
            Assert.Equal(sum, X3Serialization.Parse(X3Serialization.Serialize(sum), DataTypes.BuiltinDataType.Double));
        }

        [Fact]
        public void ASourceFileSavedIsLoadedWithItsNamespacesAndDefinitionsAndIsClean()
        {
            // The file is built in one committed transaction, saved to bytes, and loaded into a
            // second instance from the same host.
            SourceFile file = Host.CreateInstance<SourceFile>();
            using (var transaction = file.TransactionManager.BeginTransaction("build", TransactionPurpose.User))
            {
                var ns = new Namespace { Name = new QualifiedName("MyProject") };
                ns.Definitions.Add(Host.CreateInstance<DefaultTarget>());
                file.Namespaces.Add(ns);
                transaction.Commit();
            }
            byte[] saved = file.Save();
            // The saved UTF-8 text carries the current format version as an attribute.
            Assert.Contains("Version=\"" + SourceFile.CurrentVersion + "\"", Encoding.UTF8.GetString(saved));

            SourceFile loaded = Host.CreateInstance<SourceFile>();
            // After loading, the definition is attached, and the load leaves nothing to save and
            // nothing to undo.
            loaded.Load(new MemoryStream(saved), new ModelParserOptions());
            Assert.Equal(new QualifiedName("MyProject"), loaded.Namespaces.Single().Name);
            Assert.IsType<DefaultTarget>(loaded.MainDefinition);
            Assert.Equal(ContentState.Attached, loaded.MainDefinition.State);
            Assert.False(loaded.TransactionManager.IsDirty);
            Assert.False(loaded.TransactionManager.HasUndoableTransactions);
        }

        [Fact]
        public void ContentRightAfterAnUnknownOrLegacyElementIsNotLost()
        {
            // An unrecognized element comes right before the namespace. It must be skipped without
            // also swallowing the namespace that follows it.
            string text = "<SourceFile Version=\"1.0\"><Unknown/><Namespace Name=\"A\"><DefaultTarget xmlns=\"http://schemas.example/DefaultTarget.xsd\"/></Namespace></SourceFile>";
            SourceFile loaded = Host.CreateInstance<SourceFile>();
            loaded.Load(new MemoryStream(Encoding.UTF8.GetBytes(text)), new ModelParserOptions());
            Assert.Equal(new QualifiedName("A"), loaded.Namespaces.Single().Name);
            // In a merge script with two sibling elements, the second must not be skipped after
            // the first; both end up in the one merge group.
            Assert.Equal(2, MergeScript.FromString("<MergeScript><A/><B/></MergeScript>", Host).MergeGroups.Single().ItemsToAdd.Count);
        }

        [Fact]
        public void AFileOfALaterVersionOrWithoutContentIsRefused()
        {
            string future = "<SourceFile Version=\"99.0\"><Namespace Name=\"A\"><DefaultTarget xmlns=\"http://schemas.example/DefaultTarget.xsd\"/></Namespace></SourceFile>";
            // A version above the current one is refused with ModelFromFutureException.
            Assert.Throws<ModelFromFutureException>(() =>
                Host.CreateInstance<SourceFile>().Load(new MemoryStream(Encoding.UTF8.GetBytes(future)), new ModelParserOptions()));
            // A file with a version but no content is refused with ModelParserException.
            Assert.Throws<ModelParserException>(() =>
                Host.CreateInstance<SourceFile>().Load(new MemoryStream(Encoding.UTF8.GetBytes("<SourceFile Version=\"1.0\"/>")), new ModelParserOptions()));
        }
    }
}
