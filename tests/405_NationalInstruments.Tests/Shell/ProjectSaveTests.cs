using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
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
    /// written to its storage, and the document manager opens the project again with the item in it. Its embedded
    /// definition was given its identifier in the space of its thread's elements outside a model; no two contents of the
    /// project file have one identifier.
    /// </summary>
    public class ProjectSaveTests
    {
        [Fact]
        public void ASavedNewProjectOpensAgainWithItsItem()
        {
            // On a thread of its own, as the conversion makes its new project: that thread's elements outside a model
            // count their identifiers from the start, as the project does.
            Task.Factory.StartNew(SaveAndOpen, TaskCreationOptions.LongRunning).Wait();
        }

        private static void SaveAndOpen()
        {
            var directory = Path.Combine(Path.GetTempPath(), "405save_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                using (var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DocumentManager), typeof(FileStorageType),
                    typeof(ProjectSourceFile), typeof(SourceFileReference), typeof(NationalInstruments.Restricted.SourceModel.Envoys.EmbeddedDefinitionReference), typeof(TestDefinition), typeof(TestContent))))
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
                        project.AddNewEmbeddedDefinitionReference(EnvoyCreateInfo.CreateForNew((BindingKeyword)TestDefinition.ElementName, "Embedded"));
                    });
                    item.SetReferencedFile(SourceFile.Create(host, new TestDefinition { Label = "kept" }, item));

                    project.SaveAsync().Wait();
                    var ids = XDocument.Load(path).Descendants().Select(element => (string)element.Attribute("Id")).Where(id => id != null).ToList();
                    Assert.Equal(ids.Count, ids.Distinct().Count());

                    var opened = documents.OpenProjectAsync(filePath: path).Result;
                    Assert.NotSame(project, opened);
                    Assert.IsType<TestDefinition>(opened.Envoys.Single(envoy => envoy.Name.ToString() == "Embedded").ReferenceDefinition);
                    var reopened = Assert.IsType<SourceFileReference>(opened.Envoys.Single(envoy => envoy.Name.ToString() == "Item.gvi"));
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
