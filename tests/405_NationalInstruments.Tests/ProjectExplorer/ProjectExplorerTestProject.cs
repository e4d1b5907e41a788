/*
 * Provides a throwaway project for the explorer tests. It includes a host shared by all instances
 * with the explorer's services, a test document type, and a helper that puts files on disk and
 * envoys in the project. Each ProjectExplorerTestProject makes a unique temporary folder that
 * holds the project file. It can add an embedded project data manager envoy, and it deletes the
 * folder on Dispose. AddFile writes the file, whose content is its own relative path, and then
 * adds a SourceFileReference with that relative path inside a user transaction, so tests can undo
 * or move it.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model;
using NationalInstruments.Restricted.ProjectExplorer;
using NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport;
using NationalInstruments.Restricted.ProjectExplorer.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Tests.PlatformFramework.ProjectExplorer
{
    /// <summary>A document type whose factory asks for the default project item service, as the program's document
    /// types do.</summary>
    public sealed class TestDocument : Definition
    {
        public const string TypeName = "TestDocument";

        /// <summary>
        /// The model definition type is the bare type name. This is also AddFile's default type, so
        /// files added without a type are of this document type.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)TypeName;

        public override XName XmlElementName => XName.Get(TypeName, TestDefinition.Namespace);

        /// <summary>
        /// The factory is exported under the type name and asks for the default project item info
        /// service through its static keyword. The XML parser attribute registers the same method
        /// for the element in TestDefinition's namespace.
        /// </summary>
        [ExportDefinitionFactory(TypeName)]
        [StaticBindingKeywords("ProjectItemInfoDefaultService")]
        [XmlParserFactoryMethod(TypeName, TestDefinition.Namespace)]
        public static TestDocument Create(IElementCreateInfo info)
        {
            var document = new TestDocument();
            document.Init(info);
            return document;
        }
    }

    /// <summary>A project in a folder of its own, with the explorer's parts of the platform framework composed.</summary>
    public sealed class ProjectExplorerTestProject : IDisposable
    {
        /// <summary>
        /// A static field, so it is composed once for the class and shared by every instance and
        /// test. The guided help initialization service is looked up by its full name in the
        /// explorer's assembly; passing true makes GetType throw if the name is absent, rather than
        /// return null.
        /// </summary>
        public static readonly ICompositionHost Host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost),
            typeof(TestDocument),
            typeof(ProjectDataManager),
            typeof(ProjectItemInfoDefaultServiceFactory),
            typeof(ProjectRootItemInfoServiceFactory),
            typeof(ExternalFileType),
            typeof(ExternalFileProjectServiceFactory),
            typeof(ScreenshotImageItem),
            typeof(ScreenshotImageItemProjectServiceFactory),
            typeof(ScreenshotImageItemEnvoyServiceFactory),
            typeof(ProjectExplorerViewModel).Assembly.GetType("NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelpProjectExplorerInitializationService", true)));

        public ProjectExplorerTestProject(bool withExplorerEnvoy = false)
        {
            // Each instance gets a folder of its own, named with a new GUID.
            Directory = Path.Combine(Path.GetTempPath(), "405explorer_" + Guid.NewGuid().ToString("N"));
            // Directory here is the property, so the static System.IO.Directory class must be
            // named in full.
            System.IO.Directory.CreateDirectory(Directory);
            // The project file lies directly in the folder, so the relative paths given to AddFile
            // are relative to the project.
            Project = new Project(Host, new FileStorageManager { Host = Host }, Path.Combine(Directory, "Demo.lvproject"));
            // The ProjectExplorer envoy is added only when asked for. It embeds a new project data
            // manager, which the saving test relies on.
            if (withExplorerEnvoy)
            {
                ExplorerEnvoy = new EmbeddedDefinitionReference();
                Project.TransactionManager.TransactTopLevelAndDiscard("Add the explorer", () =>
                {
                    ExplorerEnvoy.Name = new QualifiedName("ProjectExplorer");
                    // The as cast yields null if the created manager is not a Definition.
                    ExplorerEnvoy.SetEmbeddedDefinition(ProjectDataManager.CreateProjectDataManager(new ElementCreateInfo(Host)) as Definition);
                    Project.AddEnvoy(ExplorerEnvoy);
                });
            }
        }

        public string Directory { get; }

        public Project Project { get; }

        /// <summary>
        /// Null unless the constructor was called with withExplorerEnvoy set.
        /// </summary>
        public EmbeddedDefinitionReference ExplorerEnvoy { get; }

        /// <summary>Adds (in a transaction) an envoy for a file of the project's folder, creating the file on disk.</summary>
        public SourceFileReference AddFile(string relativePath, string type = TestDocument.TypeName, bool createOnDisk = true)
        {
            // The relative path may contain folders, such as Sub/Deep/c.test. They are created
            // before the write.
            var fullPath = Path.Combine(Directory, relativePath);
            // With createOnDisk false, only the envoy is added and its file does not exist. The
            // missing-item and external-file tests rely on this.
            if (createOnDisk)
            {
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
                File.WriteAllText(fullPath, relativePath);
            }
            // StoragePath stays relative to the project folder, and the type string is cast to a
            // binding keyword.
            var envoy = new SourceFileReference { StoragePath = relativePath, ModelDefinitionType = (BindingKeyword)type };
            Project.TransactionManager.TransactTopLevel("Add " + relativePath, TransactionPurpose.User, () =>
            {
                // The name is only the file name, so Sub/Deep/c.test gives c.test. The explorer's
                // folders come from the storage path.
                envoy.Name = new QualifiedName(Path.GetFileName(relativePath));
                Project.AddEnvoy(envoy);
            });
            return envoy;
        }

        public void Dispose()
        {
            try
            {
                // The whole folder is deleted recursively. An IOException, such as one raised by a
                // file still open, is swallowed so that disposal does not fail the test.
                System.IO.Directory.Delete(Directory, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
