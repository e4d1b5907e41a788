/*
 * Checks XML persistence end to end: a model built in a transaction is written by
 * UniversalGenerator, then read by SourceFileParser into an empty source file through a shared
 * host. Save rewinds the stream it wrote and Load parses with recording disabled, so most tests
 * round trip in one expression. Other tests cover which properties get written, unknown content
 * and malformed files, loading and saving through a project envoy on disk, a type serializer, and
 * what a factory sees of its owner during a parse. Both envoy tests work in a fresh temporary
 * folder that is deleted afterward, even when an assert fails.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// Saving models as XML and reading them back: the generator writes elements, their set properties and their
    /// components; the source file parser reads them through the factories the host exports.
    /// </summary>
    public class PersistenceTests
    {
        // The host of the tests: itself, and the factories of the tests' elements.
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(
            new TypeCatalog(typeof(CompositionHost), typeof(TestDefinition), typeof(TestContent), typeof(OwnerFileProbe)));

        /// <summary>
        /// The label holds &amp; and &lt; so the round trip shows XML escaping; the first content
        /// keeps Value 0 and the second is set to 42 after being added, giving one default and one
        /// non-default value.
        /// </summary>
        private static SourceFile CreateModel()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(Host, definition);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.Label = "a & <b>";
                definition.AddComponent(new TestContent { Value = 0 });
                var second = new TestContent();
                definition.AddComponent(second);
                second.Value = 42;
            });
            return file;
        }

        private static MemoryStream Save(SourceFileBase file)
        {
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // Rewound so the returned stream can be parsed straight away.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// throwForUnknown goes to the parser: false skips unknown content with a warning, true
        /// throws ModelParserException.
        /// </summary>
        private static SourceFile Load(Stream stream, bool throwForUnknown = false)
        {
            var file = new SourceFile(Host, null);
            using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(Host, stream, "Model.test", throwForUnknown).ParseSourceFile(file, out _);
            }
            return file;
        }

        [Fact]
        public void AModelSavedAndReadBackHasTheSameElementsAndValues()
        {
            var loaded = Load(Save(CreateModel()));

            var definition = Assert.IsType<TestDefinition>(loaded.MainDefinition);
            Assert.Equal("a & <b>", definition.Label);
            Assert.Equal(new[] { 0, 42 }, definition.Components.Cast<TestContent>().Select(c => c.Value).ToArray());
            // Each component read back is rooted under the loaded definition.
            Assert.All(definition.Components, c => Assert.True(c.Rooted));
        }

        [Fact]
        public void OnlyPropertiesThatDifferFromTheirDefaultsAreWritten()
        {
            var xml = new UniversalGenerator().GenerateSourceFile(CreateModel());

            var contents = xml.Descendants(XName.Get(TestContent.ElementName, TestDefinition.Namespace)).ToList();
            // Value 0 is the default, so the first content has no Value attribute at all, while 42
            // is written as text.
            Assert.Null(contents[0].Attribute("Value"));
            Assert.Equal("42", (string)contents[1].Attribute("Value"));
            // The root element is SourceFile in the platform namespace, with the definition below
            // it.
            Assert.Equal(XName.Get("SourceFile", Constants.Namespace), xml.Name);
        }

        [Fact]
        public void UnknownContentIsSkippedWithAWarningOrRefusedWhenAsked()
        {
            var xml = new UniversalGenerator().GenerateSourceFile(CreateModel());
            // An element no factory is registered for, added under the root.
            xml.Add(new XElement(XName.Get("Unknown", TestDefinition.Namespace)));
            var text = xml.ToString();

            var file = new SourceFile(Host, null);
            ModelParserResult result;
            using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                result = new SourceFileParser(Host, new MemoryStream(Encoding.UTF8.GetBytes(text)), "Model.test", false).ParseSourceFile(file, out _);
            }
            Assert.IsType<TestDefinition>(file.MainDefinition);
            // The parse still succeeds, with exactly one skipped-content message, and the unknown
            // manager now holds content that is not just ignored.
            Assert.Single(result.Messages);
            Assert.Same(FileFormatMessageDescriptors.SkippedContent, result.Messages[0].Descriptor);
            Assert.False(file.UnknownManager.OnlyContainsIgnoredContent());

            // A fresh stream over the same text, read with throwForUnknown true, is refused
            // outright.
            Assert.Throws<ModelParserException>(() => Load(new MemoryStream(Encoding.UTF8.GetBytes(text)), true));
        }

        [Fact]
        public void AFileWhoseRootIsNotASourceFileOrThatHoldsNoDefinitionIsRefused()
        {
            var notASourceFile = new XElement(XName.Get("Other", Constants.Namespace)).ToString();
            // A root other than SourceFile is refused with InvalidSourceFileException.
            Assert.Throws<SourceFileParser.InvalidSourceFileException>(() => Load(new MemoryStream(Encoding.UTF8.GetBytes(notASourceFile))));

            // A SourceFile root that holds only a content element and no definition fails with
            // ModelParserException instead.
            var empty = new XElement(XName.Get("SourceFile", Constants.Namespace),
                new XElement(XName.Get(TestContent.ElementName, TestDefinition.Namespace))).ToString();
            Assert.Throws<ModelParserException>(() => Load(new MemoryStream(Encoding.UTF8.GetBytes(empty))));
        }

        [Fact]
        public void AnEnvoyLoadsItsFileFromTheProjectStorage()
        {
            // A unique folder name keeps runs from sharing files.
            var directory = Path.Combine(Path.GetTempPath(), "405tests_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                var path = Path.Combine(directory, "Model.test");
                // Disposing the stream closes the file before the project reads it.
                using (var stream = File.Create(path))
                {
                    new UniversalGenerator().WriteSourceFile(CreateModel(), stream);
                }
                var project = new Project(Host, new FileStorageManager { Host = Host }, Path.Combine(directory, "Project.lvproject"));
                var envoy = new SourceFileReference { StoragePath = path };
                project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
                {
                    envoy.Name = new QualifiedName("Model.test");
                    project.AddEnvoy(envoy);
                });
                // Adding the envoy does not load its file.
                Assert.False(envoy.ReferencedFileLoaded);

                // LoadAsync is waited on through Result; the returned lock is disposed at the end
                // of the using, and the envoy keeps the loaded definition afterward.
                using (var locked = envoy.ReferencedFileStorageHelper.LoadAsync(new EnvoyLoadOptions()).Result)
                {
                    Assert.Same(envoy, locked.Envoy);
                }

                var definition = Assert.IsType<TestDefinition>(envoy.ReferenceDefinition);
                Assert.Equal("a & <b>", definition.Label);
                // The loaded definition refers back to the envoy that loaded it.
                Assert.Same(envoy, definition.ReferencingEnvoy);
            }
            finally
            {
                // Deleted recursively in finally so the temporary folder goes even when an assert
                // throws.
                Directory.Delete(directory, true);
            }
        }

        /// <summary>Keeps what the file on disk held when the service was told its envoy's file is about to be saved.</summary>
        public sealed class SavingProbeService : EnvoyService
        {
            public string DiskTextWhenTold { get; private set; }

            /// <summary>
            /// Reads the file as it is on disk at the moment the service is told of the save; the
            /// test then shows this text lacks the new label, so the notice comes before the write.
            /// </summary>
            protected override System.Threading.Tasks.Task OnModelSavingAsync(Envoy associatedEnvoy)
            {
                DiskTextWhenTold = File.ReadAllText(((SourceFileReference)associatedEnvoy).StoragePath);
                return AsyncHelpers.CompletedTask;
            }
        }

        /// <summary>
        /// Exported so a host listing this factory creates the probe service for envoys.
        /// </summary>
        [ExportEnvoyServiceFactory(typeof(SavingProbeService))]
        public sealed class SavingProbeServiceFactory : EnvoyServiceFactory
        {
            protected override EnvoyService CreateService() => new SavingProbeService();
        }

        [Fact]
        public void AnEnvoysServicesAreToldBeforeItsFileIsWrittenToTheProjectStorage()
        {
            // A separate host is built because the shared one does not list the probe's factory.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(TestDefinition), typeof(TestContent), typeof(SavingProbeServiceFactory)));
            var directory = Path.Combine(Path.GetTempPath(), "405tests_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                var path = Path.Combine(directory, "Model.test");
                using (var stream = File.Create(path))
                {
                    new UniversalGenerator().WriteSourceFile(CreateModel(), stream);
                }
                var project = new Project(host, new FileStorageManager { Host = host }, Path.Combine(directory, "Project.lvproject"));
                var envoy = new SourceFileReference { StoragePath = path };
                project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => project.AddEnvoy(envoy));
                // The lock is disposed at once; only the loaded definition is needed.
                envoy.ReferencedFileStorageHelper.LoadAsync(new EnvoyLoadOptions()).Result.Dispose();
                var definition = (TestDefinition)envoy.ReferenceDefinition;
                // The label is changed in the definition's own transaction manager so the save has
                // something new to write.
                definition.TransactionManager.TransactTopLevel("Rename", TransactionPurpose.User, () => definition.Label = "saved label");

                envoy.SaveAsync().Wait();

                // Exactly one probe service is attached to the envoy.
                var probe = envoy.QueryService<SavingProbeService>().Single();
                Assert.DoesNotContain("saved label", probe.DiskTextWhenTold);
                Assert.Contains("saved label", File.ReadAllText(path));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void TheClassEditorsTypeSerializerReadsBackTheValueItWroteForItsType()
        {
            var serializer = new XmlTypeSerializerWrapper(null);
            var type = NationalInstruments.DataTypes.SolvaNia.Int32;

            // Round trip: a type string made from the type under the name x and a value string
            // made from -42 unflatten back to the int -42.
            var value = serializer.UnflattenToManagedData(serializer.CreateRuntimeTypeString(type, "x"), serializer.CreateRuntimeValueString(type, -42));

            Assert.Equal(-42, value);
            // A value string that cannot be read as the type gives null rather than an exception.
            Assert.Null(serializer.UnflattenToManagedData(serializer.CreateRuntimeTypeString(type, "x"), "not a number"));
        }

        [Fact]
        public void AFactoryReachesTheFileBeingParsedThroughTheOwnerItIsParsedInto()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(Host, definition);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => definition.AddComponent(new OwnerFileProbe()));

            var loaded = Load(Save(file));

            // The factory saw the very file being loaded through its new owner, so the file is
            // reachable during the parse and not only after it.
            Assert.Same(loaded, loaded.MainDefinition.Components.OfType<OwnerFileProbe>().Single().OwnersFileAtParse);
        }

        /// <summary>Content whose factory records the file its new owner reaches while the parse runs.</summary>
        public sealed class OwnerFileProbe : Content
        {
            public SourceFileBase OwnersFileAtParse { get; private set; }

            public override XName XmlElementName => XName.Get(nameof(OwnerFileProbe), TestDefinition.Namespace);

            /// <summary>
            /// When the create info has no new owner the recorded file is null.
            /// </summary>
            [XmlParserFactoryMethod(nameof(OwnerFileProbe), TestDefinition.Namespace)]
            public static OwnerFileProbe Create(IElementCreateInfo info) => new OwnerFileProbe
            {
                OwnersFileAtParse = info.NewOwner?.File,
            };
        }
    }
}
