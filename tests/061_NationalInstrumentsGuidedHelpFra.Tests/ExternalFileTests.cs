/*
 * Builds a host from an explicit type catalog and creates a new project on a thread of its own. On
 * that thread, inside a committed user transaction, it adds a three-byte .laz stream to the
 * project through the single document type that reports dynamic file type support. The test then
 * wraps the project in the test document manager and checks that the file helper finds the file by
 * name and reads back the same bytes.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using NationalInstruments.Composition;
using NationalInstruments.ExternalFileSupport.Modeling;
using NationalInstruments.ExternalFileSupport.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Aggregation;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using Xunit;

namespace NationalInstruments.GuidedHelpFramework.Model.Tests
{
    /// <summary>A file added to a project as a copy (the media archive) is an external file item the file helper reads back.</summary>
    public class ExternalFileTests
    {
        [Fact]
        public void AFileAddedAsACopyIsReadBackByTheFileHelper()
        {
            using (ICompositionHost host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(SourceFile), typeof(SourceFileParser),
                typeof(Project), typeof(TargetEnvoy), typeof(RootScope), typeof(DefaultTarget), typeof(DefaultTargetParser), typeof(AsyncTransactionAvoider),
                typeof(EmbeddedProjectReference), typeof(ExternalFileType), typeof(ExternalFileDocumentType))))
            {
                Project project = null;
                // The project is created and edited on a separate thread. The test reads project
                // only after Join, so the assignment made on that thread is complete.
                var thread = new Thread(() =>
                {
                    SourceFile file = Project.CreateNewProject(host, null);
                    project = (Project)file.MainDefinition;
                    using (var transaction = file.TransactionManager.BeginTransaction("add", TransactionPurpose.User))
                    {
                        // The shell adds a file through the document type that supports dynamic file types.
                        var documentType = host.GetExports<IDocumentType, IDocumentTypeInfo>().Single(export => export.Metadata.DynamicFileTypeSupport).Value;
                        // The item name and the file name are given separately, followed by the
                        // extension. The helper later looks the item up by the name
                        // GuidedHelpAssets.laz.
                        documentType.CreateProjectItemForStream(project, "GuidedHelpAssets.laz", "GuidedHelpAssets.laz", ".laz", new MemoryStream(new byte[] { 1, 2, 3 }));
                        transaction.Commit();
                    }
                });
                thread.Start();
                thread.Join();
                // The helper reaches the project only through DocumentManagerOf, whose proxy
                // answers ActiveProject and nothing else.
                var files = new ArbitraryFileHelper { DocumentManager = TheProduct.DocumentManagerOf(project) };

                Assert.True(files.DoesFileExistInProject("GuidedHelpAssets.laz"));
                // The bytes read back must match, byte for byte, the stream that was added on the
                // other thread.
                Assert.Equal(new byte[] { 1, 2, 3 }, files.ReadFileFromProject("GuidedHelpAssets.laz").ToArray());
            }
        }
    }
}
