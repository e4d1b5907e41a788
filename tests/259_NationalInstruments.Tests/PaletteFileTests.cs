using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.ComponentEditor
{
    /// <summary>
    /// The component editor's "create source model palette file" command: the ".gpal" file type is found through
    /// composition, the new file's definition is a palette definition with the palette identifier and keywords handed
    /// over, and the file opens in a palette document.
    /// </summary>
    public class PaletteFileTests
    {
        [Fact]
        public void CreatingAPaletteFileMakesAPaletteDocumentWithThePaletteDefinitionAskedFor()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(FileTypeManager), typeof(DocumentManager), typeof(PaletteDocumentType)));
            var project = new Project(host, null, null);

            // As ComponentCommands.DoCreateSourceModelPaletteFileAsync does.
            var fileTypeAndInfo = host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfoForExtension(".gpal");
            var createInfo = EnvoyCreateInfo.CreateForNew(fileTypeAndInfo.Metadata.ModelDefinitionType, new QualifiedName("Foo.gpal"), NameUniqueness.Envoy);
            createInfo.AttachService(new PaletteCreateInfo("Diagram", new[] { (BindingKeyword)"Vi" }));
            PaletteDocument document = null;
            project.TransactionManager.TransactTopLevel("Create source model palette file", TransactionPurpose.User, () =>
            {
                var file = fileTypeAndInfo.Value.AddNewEnvoy(project, createInfo);
                document = (PaletteDocument)host.GetSharedExportedValue<IDocumentManager>().BindDocument(file.Envoy);
            });

            Assert.Equal("Diagram", document.Definition.PaletteBaseName);
            Assert.Equal(new[] { "Vi" }, document.Definition.BindingKeywords.Select(k => k.ToString()));
            Assert.Same(document.Envoy, document.Definition.ReferencingEnvoy);
            Assert.Same(document.Definition, document.EditControlInfos.Single().DataContext);
        }
    }
}
