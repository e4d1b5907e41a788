/*
 * Tests the external file type and its documents. The first test adds one file from disk and one
 * from a memory stream into a folder envoy inside a single transaction, then binds a document for
 * the disk file's envoy. The second drives the export command's CanExecute through a selection
 * parameter attached to an explorer's edit site. The third edits an envoy whose file was never
 * written. The first test makes and deletes its own temporary folder, while the other two use
 * ProjectExplorerTestProject for that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport;
using NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport.Design;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Tests.PlatformFramework.Shell;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.ProjectExplorer
{
    /// <summary>
    /// Files outside the project: the external file type adds them from a path or a stream and opens them as external
    /// file documents; their export command is offered for exactly one selected item, and its dialog lists the document
    /// types' files; editing one whose file never loaded does nothing. (The export dialog itself is a window: its copy
    /// of the file is followed through the code.)
    /// </summary>
    public class ExternalFileDocumentTypeTests
    {
        /// <summary>
        /// The external file type's binding id as a keyword. It is used both to look up the file
        /// type from the file type manager and to tag each create info these tests build.
        /// </summary>
        private static readonly BindingKeyword ExternalFile = (BindingKeyword)ExternalFileType.BindingId;

        private static ICompositionHost CreateHost()
        {
            // Composes only what the first two tests need: the document and file type managers,
            // the external file type and document type, and the command feature set. Each test
            // calls this for a host of its own.
            return CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(DocumentManager), typeof(FileTypeManager), typeof(ExternalFileType),
                typeof(ExternalFileDocumentType), typeof(CommandTestFeatureSet)));
        }

        [Fact]
        public void AFileOutsideTheProjectIsAddedThroughItsFileTypeAndOpensAsAnExternalFileDocument()
        {
            var host = CreateHost();
            // A fresh GUID in the name (format N: 32 hex digits, no dashes) keeps repeated runs
            // apart. The finally block below removes the folder.
            var directory = Path.Combine(Path.GetTempPath(), "405external_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                var path = Path.Combine(directory, "notes.txt");
                File.WriteAllText(path, "outside");
                // The project file sits in a Project subfolder, while notes.txt sits one level up,
                // so the added file lies outside the project's own folder.
                var project = new Project(host, new FileStorageManager { Host = host }, Path.Combine(directory, "Project", "Demo.lvproject"));
                var folder = new EmbeddedDefinitionReference { Name = new QualifiedName("Files") };
                var fileType = host.GetSharedExportedValue<IFileTypeManager>().GetFileType(ExternalFile);
                Envoy envoy = null;
                EnvoyAndLoadResult pasted = null;
                // All three additions run in one top-level user transaction. The envoy and the
                // load result are captured in locals because the lambda returns nothing.
                project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
                {
                    // The folder envoy joins the project first, so it is already in place when the
                    // file envoys are added under it.
                    project.AddEnvoy(folder);
                    envoy = fileType.AddEnvoyForFile(folder, EnvoyCreateInfo.CreateForFile(ExternalFile, path));
                    pasted = fileType.AddEnvoyForStream(folder, EnvoyCreateInfo.CreateForStream(ExternalFile, new MemoryStream(Encoding.UTF8.GetBytes("pasted"))));
                });

                Assert.IsType<ExternalFileDocumentType>(fileType);
                // A file envoy takes the file's name as the last part of its qualified name.
                Assert.Equal("notes.txt", envoy.Name.Last);
                Assert.Contains(envoy, folder.Envoys);
                // Both sides go through GetFullPath, so a stored path that is relative or written
                // differently still compares equal to the one on disk.
                Assert.Equal(Path.GetFullPath(path), Path.GetFullPath(((ExternalFileType)envoy.ReferenceDefinition).StoragePath));
                // Binding through the shared document manager must give an external file document
                // that carries this very host and envoy.
                var document = host.GetSharedExportedValue<IDocumentManager>().BindDocument(envoy);
                Assert.IsType<ExternalFileDocument>(document);
                Assert.Same(host, document.Host);
                Assert.Same(envoy, document.Envoy);

                // A file added from a stream keeps its content in memory; it has nothing to load.
                var stream = ((ExternalFileType)pasted.Envoy.ReferenceDefinition).TemporaryStorageStream;
                Assert.Equal("pasted", new StreamReader(stream).ReadToEnd());
                // Result blocks until the load task ends. The task's envoy is the same one the add
                // returned.
                Assert.Same(pasted.Envoy, pasted.LoadTask.Result.Envoy);

                // Each way of adding takes only its own kind of create info.
                Assert.Throws<ArgumentException>(() => fileType.AddEnvoyForFile(folder, EnvoyCreateInfo.CreateForStream(ExternalFile, new MemoryStream())));
                Assert.Throws<ArgumentException>(() => fileType.AddEnvoyForStream(folder, EnvoyCreateInfo.CreateForFile(ExternalFile, path)));
            }
            finally
            {
                // The recursive delete runs even when an assertion above fails, and it takes
                // notes.txt with the folder.
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void TheExportCommandIsOfferedForOneSelectedItemAndNamesIt()
        {
            var host = CreateHost();
            var site = new DocumentEditSite(host);
            using (var test = new ProjectExplorerTestProject())
            {
                test.AddFile("a.test");
                test.AddFile("b.test");
                var explorer = new ProjectExplorerViewModel(test.Project) { EditSite = site };
                // The selection parameter is attached with no view models, along with the host and
                // the same edit site the explorer uses. It is then added as a service of the
                // command parameter, which CanExecute fills with Visible and LabelTitle.
                var parameter = new BaseCommandParameter();
                var scoped = new SelectionCommandParameter();
                scoped.Attach(Enumerable.Empty<IViewModel>(), host, site);
                parameter.AttachService(scoped);

                // With a.test as the only selected item, the command can run, is shown, and puts
                // the item's name in its label.
                explorer.RootItem.ProjectItemChildren.Single(item => item.DisplayName == "a.test").SetIsSelected(true, false);
                Assert.True(ExternalFileDocument.ExportExternalFileCommand.CanExecute(parameter, null));
                Assert.True(parameter.Visible);
                Assert.Equal("Export a.test", parameter.LabelTitle);

                // Selecting b.test keeps a.test selected as well. With two items selected, the
                // command neither runs nor shows.
                explorer.RootItem.ProjectItemChildren.Single(item => item.DisplayName == "b.test").SetIsSelected(true, false);
                Assert.False(ExternalFileDocument.ExportExternalFileCommand.CanExecute(parameter, null));
                Assert.False(parameter.Visible);
            }
        }

        [Fact]
        public void EditingAnExternalFileThatHasNotLoadedDoesNothing()
        {
            using (var test = new ProjectExplorerTestProject())
            {
                // The file is missing, so its definition never loads.
                var envoy = test.AddFile("gone.txt", ExternalFileType.BindingId, createOnDisk: false);
                // The external file project service is bound to the envoy even though its
                // definition is absent.
                var service = envoy.QueryService<ExternalFileProjectService>().Single();

                Assert.Null(envoy.ReferenceDefinition);
                // The test checks only that this call returns without throwing.
                service.EditDocument(EditInfo.UserRequested);
            }
        }
    }
}
