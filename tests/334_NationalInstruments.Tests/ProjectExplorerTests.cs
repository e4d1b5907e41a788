/*
 * Checks that the project explorer marks a search index cache file hidden and leaves an ordinary
 * file visible. A minimal document type gives both files' envoys a model definition that the
 * composition can create. The catalog holds only the types the explorer needs, plus the exported
 * initialization under test. Two files are written to a fresh temporary folder and added to a
 * project as envoys of that same type. The explorer's root children are then read for their Hidden
 * flag.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.ProjectExplorer;
using NationalInstruments.Restricted.ProjectExplorer.SourceModel;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>A document type of the test project.</summary>
    public sealed class SearchTestDocument : Definition
    {
        /// <summary>
        /// One name serves as the binding keyword, the XML element name and the factory key, so the
        /// three stay in step.
        /// </summary>
        public const string TypeName = "SearchTestDocument";

        public override BindingKeyword ModelDefinitionType => (BindingKeyword)TypeName;

        public override XName XmlElementName => XName.Get(TypeName, "http://www.ni.com/Search/Tests");

        /// <summary>
        /// Registered as the factory for TypeName and bound to the default project item info
        /// service, which the test's catalog also supplies.
        /// </summary>
        [ExportDefinitionFactory(TypeName)]
        [StaticBindingKeywords("ProjectItemInfoDefaultService")]
        public static SearchTestDocument Create(IElementCreateInfo info)
        {
            var document = new SearchTestDocument();
            document.Init(info);
            return document;
        }
    }

    /// <summary>
    /// The search plug-ins keep their index cache files (".lvindexcache") out of sight in the project explorer, through
    /// the explorer initialization they export.
    /// </summary>
    public class ProjectExplorerTests
    {
        [Fact]
        public void TheSearchIndexCacheIsHiddenInTheProjectExplorer()
        {
            // The catalog lists each part the explorer needs; ProjectExplorerInitialization is the
            // export whose effect the test checks.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost),
                typeof(SearchTestDocument),
                typeof(ProjectDataManager),
                typeof(ProjectItemInfoDefaultServiceFactory),
                typeof(ProjectRootItemInfoServiceFactory),
                typeof(ProjectExplorerInitialization)));
            // A new folder for each run, named with a GUID, keeps runs apart; the finally block
            // removes it with its contents.
            var directory = Path.Combine(Path.GetTempPath(), "334explorer_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                var project = new Project(host, new FileStorageManager { Host = host }, Path.Combine(directory, "Demo.lvproject"));
                foreach (var name in new[] { "Demo.lvindexcache", "Demo.test" })
                {
                    File.WriteAllText(Path.Combine(directory, name), name);
                    // Both envoys share the test document type, so the file extension is the only
                    // difference between them.
                    var envoy = new SourceFileReference { StoragePath = name, ModelDefinitionType = (BindingKeyword)SearchTestDocument.TypeName };
                    project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () =>
                    {
                        envoy.Name = new QualifiedName(name);
                        project.AddEnvoy(envoy);
                    });
                }

                var explorer = new ProjectExplorerViewModel(project);

                // Single also checks that each file appears exactly once among the root's
                // children.
                Assert.True(explorer.RootItem.ProjectItemChildren.Single(item => item.DisplayName == "Demo.lvindexcache").Hidden);
                Assert.False(explorer.RootItem.ProjectItemChildren.Single(item => item.DisplayName == "Demo.test").Hidden);
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }
    }
}
