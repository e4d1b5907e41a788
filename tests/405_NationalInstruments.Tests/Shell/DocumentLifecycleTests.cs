using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>The document of the tests' files: one editor over its definition.</summary>
    public sealed class LifecycleDocument : SourceFileDocument
    {
        public TestDefinition Definition { get; } = (TestDefinition)TestDefinition.Create(ElementCreateInfo.ForNew);

        public bool OffersEditors { get; set; } = true;

        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            if (OffersEditors)
            {
                yield return new DocumentEditControlInfo<DocumentEditControl>("NI.Tests.LifecycleEditor", this, Definition, "Diagram", null, null, null);
            }
        }
    }

    /// <summary>The document type of the tests' files, exported as the document types are.</summary>
    [ExportDocumentAndFileType(typeof(LifecycleDocument), DocumentLifecycleTests.FileType, typeof(LifecycleDocumentType), "{1}", ".tlif", UserAddableState.DefaultToUserCreatable)]
    public sealed class LifecycleDocumentType : SourceFileDocumentType
    {
        public override Document CreateDocument(Envoy envoy) => new LifecycleDocument();
    }

    /// <summary>
    /// A source file's document is opened through the document type exported for its kind (an item of no exported
    /// type gets a plain document), once per item, and opens its edit controls from the editors it offers. (The edit
    /// control itself is a WPF control, which the WPF stand-ins of these tests can't make: its initialization with
    /// its edit site and its clean-up are followed through the code.)
    /// </summary>
    public class DocumentLifecycleTests
    {
        public const string FileType = "{http://www.ni.com/Tests}LifecycleDocument";

        private static ICompositionHost CreateHost()
        {
            return CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(DocumentManager), typeof(FileTypeManager), typeof(LifecycleDocumentType)));
        }

        private static Envoy AddEnvoy(Project project, string name, string modelDefinitionType)
        {
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = modelDefinitionType, Name = new QualifiedName(name) };
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => project.AddEnvoy(envoy));
            return envoy;
        }

        [Fact]
        public void ASourceFilesDocumentIsOpenedThroughItsDocumentType()
        {
            var host = CreateHost();
            var project = new Project(host, null, null);
            var file = AddEnvoy(project, "Main.tlif", FileType);
            var other = AddEnvoy(project, "Notes.txt", "{http://www.ni.com/Tests}Unknown");
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();

            var document = documentManager.BindDocument(file);

            var lifecycleDocument = Assert.IsType<LifecycleDocument>(document);
            Assert.Same(file, document.Envoy);
            Assert.Same(documentManager, document.DocumentManager);
            Assert.Same(host, document.Host);
            Assert.Equal("Main.tlif", lifecycleDocument.DocumentName);
            Assert.Same(document, documentManager.BindDocument(file));
            Assert.Equal(".tlif", host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(file).FileExtension);

            var plain = documentManager.BindDocument(other);
            Assert.Equal(typeof(Document), plain.GetType());
            Assert.Same(other, plain.Envoy);
        }

        [Fact]
        public void ADocumentWithNoEditorOpensNoEditControl()
        {
            var document = new LifecycleDocument { OffersEditors = false };

            Assert.Throws<InvalidOperationException>(() => document.OpenEditControl(null));
            Assert.Empty(document.EditControls);
        }
    }
}
