using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.ProjectExplorer.Modeling;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;
using Xunit;

namespace NationalInstruments.ProjectExplorer.Tests
{
    // The explorer's data (the tree layout of a project's items: folders, items and their order), read by the
    // explorer's parser into its tree of items and written back by its generator, as a source file holds it.
    // (Under Mono the items can't be tied to a live project: WindowsBase's weak event managers aren't there.)
    public sealed class ExplorerModelTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "explorer" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public ExplorerModelTests()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            // The source file's parts and the explorer data's (the assemblies can't be cataloged whole under Mono:
            // their views name WPF types the test's WPF stand-ins don't hold).
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser),
                typeof(ProjectDataManager), typeof(ProjectDataManagerParser), typeof(ProjectDataManagerGenerator)));
            // The explorer's data imports the shell's document manager, which only its window uses: an empty slot.
            var batch = new CompositionBatch();
            batch.AddExport(new Export(AttributedModelServices.GetContractName(typeof(IDocumentManager)),
                new Dictionary<string, object> { { "ExportTypeIdentity", AttributedModelServices.GetTypeIdentity(typeof(IDocumentManager)) } },
                () => null));
            _host.CompositionContainer.Compose(batch);
        }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        // The explorer's data as a source file holds it: a root sorted by name with a folder (holding an item) and an
        // item, the folder and the item under it keeping the folder's order.
        private static string ExplorerFile(string projectExplorer)
        {
            return "<SourceFile Version=\"" + SourceFile.CurrentVersion + "\"><Namespace Name=\"ProjectExplorer\">" + projectExplorer + "</Namespace></SourceFile>";
        }

        private const string Explorer =
            "<ProjectExplorer xmlns=\"http://www.ni.com/ProjectData.xsd\"><ProjectRootItem SortType=\"ByName\">" +
            "<ProjectItem QualifiedName=\"Docs\" ContainerType=\"True\"><ProjectItem QualifiedName=\"Main.x3\" /></ProjectItem>" +
            "<ProjectItem QualifiedName=\"Mine\" ContainerType=\"True\" SortType=\"Custom\"><ProjectItem QualifiedName=\"B.x3\" /><ProjectItem QualifiedName=\"A.x3\" /></ProjectItem>" +
            "<ProjectItem QualifiedName=\"Other.x3\" />" +
            "</ProjectRootItem></ProjectExplorer>";

        private SourceFile Load(string text)
        {
            SourceFile file = _host.CreateInstance<SourceFile>();
            file.Load(new MemoryStream(Encoding.UTF8.GetBytes(text)), new ModelParserOptions());
            return file;
        }

        private static string Describe(ProjectExplorerItem item)
        {
            string self = (item.DataItem is ProjectRootDataItem ? "root" : item.QualifiedName.ToString())
                + (item.DataItem is ProjectFolderDataItem ? "/" : string.Empty) + ":" + item.DataItem.SortType;
            return item.ProjectItemChildren.Count == 0 ? self : self + "(" + string.Join(",", item.ProjectItemChildren.Select(Describe)) + ")";
        }

        private static ProjectDataManager ExplorerData(SourceFile file)
        {
            return file.Namespaces.SelectMany(n => n.Definitions).OfType<ProjectDataManager>().Single();
        }

        [Fact]
        public void TheExplorerDataIsReadIntoItsTreeAndWrittenBackTheSame()
        {
            SourceFile file = Load(ExplorerFile(Explorer));
            string tree = Describe(ExplorerData(file).ProjectManager.Root);
            Assert.Equal("root:ByName(Docs/:SameAsParent(Main.x3:Custom),Mine/:Custom(B.x3:Custom,A.x3:Custom),Other.x3:Custom)", tree);

            // A folder's own order (Custom) is written and read back; an inherited one is left out and read back
            // as inherited.
            SourceFile reloaded = Load(Encoding.UTF8.GetString(file.Save()));
            Assert.Equal(tree, Describe(ExplorerData(reloaded).ProjectManager.Root));
        }

        [Fact]
        public void AFolderSortsAsItsParentUntilItHasItsOwnOrder()
        {
            ProjectManager manager = ExplorerData(Load(ExplorerFile(Explorer))).ProjectManager;
            ProjectExplorerItem docs = manager.FindProjectItem(new QualifiedName("Docs"));
            ProjectExplorerItem mine = manager.FindProjectItem(new QualifiedName("Mine"));

            Assert.Equal(ContainerSortType.ByName, docs.ActualSortType);
            Assert.Equal(ContainerSortType.Custom, mine.ActualSortType);
            Assert.Equal(ContainerSortType.Custom, manager.FindProjectItem(new QualifiedName("A.x3")).ActualSortType);
        }

        [Fact]
        public void ExplorerDataNamingAnItemTwiceIsRefused()
        {
            string twice = Explorer.Replace("QualifiedName=\"Other.x3\"", "QualifiedName=\"Main.x3\"");
            Assert.ThrowsAny<ArgumentException>(() => Load(ExplorerFile(twice)));
        }

        [Fact]
        public void AProjectRootWithoutItemsIsRead()
        {
            string empty = "<ProjectExplorer xmlns=\"http://www.ni.com/ProjectData.xsd\"><ProjectRootItem SortType=\"ByName\"></ProjectRootItem></ProjectExplorer>";
            // Reading used to spin for ever at the root's end tag.
            Task<SourceFile> load = Task.Run(() => Load(ExplorerFile(empty)));
            Assert.True(load.Wait(TimeSpan.FromSeconds(30)));
            Assert.Empty(ExplorerData(load.Result).ProjectManager.Root.ProjectItemChildren);
        }
    }
}
