/*
 * Checks that importing a file from a folder outside the project copies it into the project folder
 * within the importing transaction, deletes the copy when that transaction is disposed without
 * committing, and keeps it when the transaction commits. The test works in a fresh temporary
 * directory holding a Project and an Outside subfolder, with a composition host whose catalog
 * lists only the file type manager and a test file type, and it removes the whole directory in
 * finally even when an assertion fails.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// A file added to a project from outside its folder is copied in within the add's transaction: the copy stays when the
    /// transaction commits and is deleted again when it is rolled back.
    /// </summary>
    public class FileImportTests
    {
        [Fact]
        public void AFileCopiedInByAnImportIsDeletedWhenTheImportIsRolledBackAndKeptWhenItCommits()
        {
            // A new GUID in the folder name keeps this run's files apart from any other run's.
            var root = Path.Combine(Path.GetTempPath(), "405import_" + System.Guid.NewGuid().ToString("N"));
            var projectDirectory = Path.Combine(root, "Project");
            var outside = Path.Combine(root, "Outside");
            Directory.CreateDirectory(projectDirectory);
            Directory.CreateDirectory(outside);
            try
            {
                var source = Path.Combine(outside, "Added.tdoc");
                File.WriteAllText(source, "content");
                var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(FileTypeManager), typeof(TestFileType)));
                var project = new Project(host, new FileStorageManager { Host = host }, Path.Combine(projectDirectory, "Project.lvproject"));
                var copy = Path.Combine(projectDirectory, "Added.tdoc");
                var parent = new EmbeddedDefinitionReference { Name = new QualifiedName("Items") };
                project.TransactionManager.TransactTopLevel("Items", TransactionPurpose.User, () => project.AddEnvoy(parent));

                // The using block disposes the transaction without a commit, which rolls the
                // import back: the copy exists inside the block and is gone after it, while the
                // source file is untouched.
                using (project.TransactionManager.BeginTransaction("Add", TransactionPurpose.User))
                {
                    new FileImporter(parent, new[] { new FileStreamInfo(source, null, null) }).Import();
                    Assert.True(File.Exists(copy));
                }

                Assert.False(File.Exists(copy));
                Assert.True(File.Exists(source));

                // Transact runs the same import and commits it, so this time the copy remains.
                project.TransactionManager.Transact("Add", TransactionPurpose.User, () => new FileImporter(parent, new[] { new FileStreamInfo(source, null, null) }).Import());

                Assert.True(File.Exists(copy));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
