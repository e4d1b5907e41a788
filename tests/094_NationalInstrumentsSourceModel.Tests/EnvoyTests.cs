/*
 * Each test gets its own temporary directory and a composition host over it. Dispose releases the
 * host and removes the directory. The host's parts come from a type catalog of the project,
 * target, file-reference and storage types the tests create. Projects are made with
 * CreateNewProject, and items are added and changed in committed user transactions on the project
 * file. The checks cover unique item names, undo of binding keywords, relative storage paths and
 * deletion, and loading an assembly by location.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Aggregation;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Storage;
using Xunit;

namespace NationalInstruments.SourceModel.Tests
{
    // A project's items (envoys): a new project with its default target, and source files added to it
    // under names unique in the project.
    public sealed class EnvoyTests : IDisposable
    {
        /// <summary>
        /// The GUID in N form (32 hex digits, no dashes) gives each test instance a directory of
        /// its own.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "envoys" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public EnvoyTests()
        {
            Directory.CreateDirectory(_directory);
            // The empty directory is the host's only component location; the needed parts are
            // supplied by the type catalog instead.
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(Project), typeof(TargetEnvoy),
                typeof(SourceFileReference), typeof(RootScope), typeof(DefaultTarget), typeof(DefaultTargetParser), typeof(AsyncTransactionAvoider)));
        }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                // A failed delete is ignored so cleanup never fails a test; this includes a
                // directory that is already gone, since DirectoryNotFoundException is an
                // IOException.
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void ANewProjectHasADefaultTargetAndItsNewItemsGetUniqueNames()
        {
            SourceFile projectFile = Project.CreateNewProject(_host, null);
            // The project is the new file's main definition, and its default target refers back to
            // it.
            var project = (Project)projectFile.MainDefinition;
            Assert.NotNull(project.DefaultTarget);
            Assert.Same(project, project.DefaultTarget.Project);

            SourceFileReference first;
            SourceFileReference second;
            using (var transaction = projectFile.TransactionManager.BeginTransaction("add", TransactionPurpose.User))
            {
                first = project.AddNewSourceFileReference("DefaultTarget", new QualifiedName("Main.x3"));
                // The same requested name is used twice. The second item becomes "Main 2.x3", with
                // the number placed before the extension.
                second = project.AddNewSourceFileReference("DefaultTarget", new QualifiedName("Main.x3"));
                transaction.Commit();
            }
            Assert.Equal(new QualifiedName("Main.x3"), first.Name);
            Assert.Equal(new QualifiedName("Main 2.x3"), second.Name);
            Assert.IsType<DefaultTarget>(first.Definition);
            // The new reference's definition is a default target, and its referenced file points
            // back to it as its envoy.
            Assert.Same(first, first.ReferencedFile.Envoy);
            Assert.Equal(2, project.AllFiles.Count());
        }

        [Fact]
        public void UndoingAKeywordChangeRestoresThePreviousKeywords()
        {
            SourceFile projectFile = Project.CreateNewProject(_host, null);
            var project = (Project)projectFile.MainDefinition;
            SourceFileReference item;
            using (var transaction = projectFile.TransactionManager.BeginTransaction("add", TransactionPurpose.User))
            {
                item = project.AddNewSourceFileReference("DefaultTarget", new QualifiedName("Main.x3"));
                transaction.Commit();
            }
            using (var transaction = projectFile.TransactionManager.BeginTransaction("keywords", TransactionPurpose.User))
            {
                // This replaces the item's binding keywords with a set that includes Extra.
                item.ChangeBindingKeywords(new[] { "Extra" }, null);
                transaction.Commit();
            }
            Assert.Contains("Extra", item.BindingKeywords);

            // Undoing the keyword transaction removes Extra again.
            projectFile.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.DoesNotContain("Extra", item.BindingKeywords);
        }

        [Fact]
        public void AFileAboveTheProjectIsStoredGoingUpAndItsDeletionIsReported()
        {
            SourceFile projectFile = Project.CreateNewProject(_host, null);
            var project = (Project)projectFile.MainDefinition;
            // The project is stored in a Project subfolder, so the item file written in the test
            // directory lies one level above the project.
            project.StoragePath = Path.Combine(_directory, "Project", "Project.x3p");
            string file = Path.Combine(_directory, "Main.x3");
            File.WriteAllText(file, "main");
            SourceFileReference item;
            using (var transaction = projectFile.TransactionManager.BeginTransaction("add", TransactionPurpose.User))
            {
                item = project.AddNewSourceFileReference("DefaultTarget", new QualifiedName("Main.x3"));
                item.FullStoragePath = file;
                transaction.Commit();
            }
            var storage = new FileStorageManager();
            // The storage manager is initialized from the project, which gives it the project's
            // storage path to measure from.
            storage.Initialize(project);
            // From the project's folder the file is reached by going up one level: ..\Main.x3 on
            // Windows and ../Main.x3 elsewhere.
            Assert.Equal(Path.Combine("..", "Main.x3"), storage.CreateRelativeStoragePath(file));

            bool? deleted = null;
            // The callback receives the outcome. Success is expected to be reported before the
            // call returns, with the file gone from disk.
            storage.DeleteProjectItem(item, null, (success, error) => deleted = success);
            Assert.True(deleted);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void AnAssemblyIsLoadedFromTheDefinitionsLocation()
        {
            var definition = new AssemblyLoaderDefinition { Location = typeof(EnvoyTests).Assembly.Location };
            // Loading by the test assembly's own location yields the assembly instance that is
            // already loaded.
            Assert.Same(typeof(EnvoyTests).Assembly, definition.Assembly);
        }
    }
}
