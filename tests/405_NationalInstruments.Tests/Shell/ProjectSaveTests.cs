using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// A new project saved (<see cref="ProjectSaveExtensions.SaveAsync"/>): its new item's file and the project file are
    /// written to its storage, and the document manager opens the project again with the item in it.
    /// </summary>
    public class ProjectSaveTests
    {
        [Fact]
        public void ASavedNewProjectOpensAgainWithItsItem()
        {
            var directory = Path.Combine(Path.GetTempPath(), "405save_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                using (var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DocumentManager), typeof(FileStorageType),
                    typeof(ProjectSourceFile), typeof(SourceFileReference), typeof(TestDefinition), typeof(TestContent))))
                {
                    var documents = host.GetSharedExportedValue<IDocumentManager>();
                    documents.NewProjectAsync(new ProjectCreateInfo(false, "Saved", new FileStorageType { Host = host })).Wait();
                    var project = documents.ActiveProject;
                    var path = Path.Combine(directory, "Saved.lvproject");
                    var item = new SourceFileReference { ModelDefinitionType = TestDefinition.ElementName, StoragePath = Path.Combine(directory, "Item.gvi") };
                    project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
                    {
                        project.StoragePath = path;
                        item.Name = new QualifiedName("Item.gvi");
                        project.AddEnvoy(item);
                    });
                    item.SetReferencedFile(SourceFile.Create(host, new TestDefinition { Label = "kept" }, item));

                    project.SaveAsync().Wait();

                    var opened = documents.OpenProjectAsync(filePath: path).Result;
                    Assert.NotSame(project, opened);
                    var reopened = Assert.IsType<SourceFileReference>(opened.Envoys.Single());
                    Assert.Equal("Item.gvi", reopened.Name.ToString());
                    Assert.Equal(item.StoragePath, reopened.StoragePath);
                    Assert.Equal(item.ModelDefinitionType, reopened.ModelDefinitionType);
                    reopened.ReferencedFileStorageHelper.LoadAsync(new EnvoyLoadOptions()).Result.Dispose();
                    Assert.Equal("kept", Assert.IsType<TestDefinition>(reopened.ReferenceDefinition).Label);
                }
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }
    }
}
