/*
 * Runs one drag of the new-document palette item against a minimal composition host and a project
 * holding one document, Main.tlif, which an edit site makes the active document. Starting the drag
 * is expected to add a second envoy to the project and write its name into the item's merge text
 * in place of the placeholder. Completing the drag with no drop effect is expected to leave the
 * project with Main.tlif alone.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Design;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Tests.PlatformFramework.Shell;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// The palette item that calls a new document: a drag of it creates the document in the active document's project
    /// and aims the dropped call at it; a drag that drops nothing takes the new document back.
    /// </summary>
    public class NewDocumentPaletteItemTests
    {
        [Fact]
        public void DraggingTheItemCreatesTheDocumentItCallsAndACancelledDropRemovesIt()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(DocumentManager), typeof(FileTypeManager), typeof(TestFileType), typeof(LifecycleDocumentType)));
            var project = new Project(host, null, null);
            var main = new EmbeddedDefinitionReference { ModelDefinitionType = DocumentLifecycleTests.FileType, Name = new QualifiedName("Main.tlif") };
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => project.AddEnvoy(main));
            // The edit site's editor is bound to Main.tlif through the document manager; that is
            // the document in whose project the item creates the new one.
            var site = new DocumentEditSite(host) { DocumentEditor = new DocumentEditor(host.GetSharedExportedValue<IDocumentManager>().BindDocument(main)) };
            // The merge text holds the placeholder target, which the drag replaces with the
            // created document's name.
            var mergeText = "<Call Target=\"" + NewDocumentMethodCallPaletteItem.NewDocumentItemTargetPlaceholder + "\" />";
            var leaf = new CreateNewDocumentAndMethodCallPaletteElementLeaf(
                "New document", null, mergeText, "NI.Tests:NewDocument", "{http://www.ni.com/Tests}TestDocument", default(BindingKeyword));
            var item = new CreateNewDocumentAndMethodCallDockedPaletteItemViewModel();
            item.Initialize(leaf, null, (DockedPaletteViewModel)null);

            item.OnDragStarting(site);

            // Single throws unless the drag added exactly one envoy besides main.
            var created = project.Envoys.Single(envoy => envoy != main);
            Assert.Equal("Untitled.tdoc", created.Name.ToString());
            Assert.Equal("<Call Target=\"Untitled.tdoc\" />", item.Target);

            // DragDropEffects.None stands for a drag that dropped nothing.
            item.OnDragCompleted(DragDropEffects.None);

            Assert.Equal(new[] { main }, project.Envoys);
        }
    }
}
