/*
 * Exercises the project explorer view model over a ProjectExplorerTestProject. Each test adds
 * files with AddFile and builds a ProjectExplorerViewModel over the project afterwards. It then
 * checks the item tree, a search, a filter, or a command. Items are found by display name through
 * Child or by envoy through FindProjectItemViewModel. Results are checked on the envoys, on the
 * transaction manager's undo, and on the files in the test folder. Commands that report through
 * callbacks are checked through flags, which are read right after the call and so show that the
 * callback had already run.
 */
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.ProjectExplorer
{
    /// <summary>
    /// The project explorer over a project: the tree follows the project's envoys and their folders, and the item
    /// commands (rename, move, delete, filter, save) reach the envoys and the files on disk.
    /// </summary>
    public class ProjectExplorerTests
    {
        private static ProjectItemViewModel Child(ProjectItemViewModel parent, string name)
        {
            // Single throws when no child, or more than one child, has the name. A lookup
            // therefore also asserts that the item appears exactly once under that parent.
            return parent.ProjectItemChildren.Single(item => item.DisplayName == name);
        }

        [Fact]
        public void EnvoysStandUnderTheFoldersOfTheirFilesAndFollowTheProjectsTransactions()
        {
            using (var test = new ProjectExplorerTestProject())
            {
                test.AddFile("a.test");
                // A nested path yields two folder items, Sub and Deep, built from the storage path
                // alone.
                test.AddFile(Path.Combine("Sub", "Deep", "c.test"));
                var b = test.AddFile(Path.Combine("Sub", "b.test"));
                // The explorer is built after the files are added, so its tree holds them from the
                // start.
                var explorer = new ProjectExplorerViewModel(test.Project);

                var sub = Assert.IsType<ProjectFolderItemViewModel>(Child(explorer.RootItem, "Sub"));
                Assert.IsType<ProjectFolderItemViewModel>(Child(sub, "Deep"));
                Assert.Same(b, Child(sub, "b.test").Envoy);
                Assert.Single(Child(sub, "Deep").ProjectItemChildren, item => item.DisplayName == "c.test");

                // The removal is its own top-level transaction, so the Undo below reverses just
                // that removal and the item for b returns under Sub.
                test.Project.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => b.RemoveFromProject());
                Assert.DoesNotContain(sub.ProjectItemChildren, item => item.Envoy == b);

                Assert.True(test.Project.TransactionManager.Undo());
                Assert.Same(b, Child(sub, "b.test").Envoy);
            }
        }

        [Fact]
        public void ASearchOfNamesSelectsTheMatchingFilesAndAFoundFilesItemIsHighlightedAlone()
        {
            using (var test = new ProjectExplorerTestProject())
            {
                test.AddFile("a.test");
                var deep = test.AddFile(Path.Combine("Sub", "Deep", "Cable.test"));
                test.AddFile(Path.Combine("Sub", "cables.test"));
                var explorer = new ProjectExplorerViewModel(test.Project);
                var sub = Child(explorer.RootItem, "Sub");

                // The search ignores case: CABLE selects both Cable.test and cables.test, in the
                // order asserted, with cables.test in Sub before Cable.test in Deep. The folders
                // on the way are expanded, and the first match is the one brought into view.
                explorer.SearchNamesAsync("CABLE", false).Wait();
                Assert.Equal(new[] { "cables.test", "Cable.test" }, explorer.SelectedProjectItems.Select(item => item.DisplayName).ToArray());
                Assert.True(sub.Expanded);
                Assert.True(Child(sub, "Deep").Expanded);
                Assert.Same(Child(sub, "cables.test"), explorer.ProjectItemViewModelToBringIntoView);

                // The second search replaces the selection rather than adding to it, leaving only
                // Cable.test.
                explorer.SearchNamesAsync("cable.test", true).Wait();
                Assert.Equal(new[] { "Cable.test" }, explorer.SelectedProjectItems.Select(item => item.DisplayName).ToArray());

                // The files pane's hit action finds the item of a file in the explorer and highlights it alone.
                var item = deep.GetProjectItemViewModel(null);
                Assert.Same(Child(Child(sub, "Deep"), "Cable.test"), item);
                // Another item is selected first, so the check shows that the highlight leaves the
                // found item as the only selection.
                Child(explorer.RootItem, "a.test").SetIsSelected(true, false);
                item.FlashHighlight();
                Assert.Equal(new[] { item }, explorer.SelectedProjectItems);
            }
        }

        [Fact]
        public void FilesTheGuidedHelpKeepsOutOfSightAreHiddenButStayInTheProject()
        {
            using (var test = new ProjectExplorerTestProject())
            {
                test.AddFile("Lesson.wbassets");
                test.AddFile("Lesson.test");
                var explorer = new ProjectExplorerViewModel(test.Project);

                // The .wbassets item is hidden, while a file with the same base name and another
                // extension stays visible. Both stay in the project.
                Assert.True(Child(explorer.RootItem, "Lesson.wbassets").Hidden);
                Assert.False(Child(explorer.RootItem, "Lesson.test").Hidden);
            }
        }

        [Fact]
        public void RenamingAnItemRenamesItsEnvoyAndCanBeUndone()
        {
            using (var test = new ProjectExplorerTestProject())
            {
                var envoy = test.AddFile("a.test");
                var explorer = new ProjectExplorerViewModel(test.Project);
                var item = explorer.FindProjectItemViewModel(envoy);
                var completed = false;

                // The flag is read right after Rename, which shows that the callback ran before
                // Rename returned.
                item.Rename("Renamed", () => completed = true);

                Assert.True(completed);
                Assert.Equal(new QualifiedName("Renamed"), envoy.Name);
                // The rename was recorded as an undoable step, so undoing it brings back the name
                // a.test.
                Assert.True(test.Project.TransactionManager.Undo());
                Assert.Equal(new QualifiedName("a.test"), envoy.Name);
            }
        }

        [Fact]
        public void MovingAnItemIntoAFolderMovesItsFileAndKeepsItsPathRelative()
        {
            using (var test = new ProjectExplorerTestProject())
            {
                var envoy = test.AddFile("a.test");
                var explorer = new ProjectExplorerViewModel(test.Project);
                var folder = explorer.CreateFolder(explorer.RootItem, "Folder");
                // A second folder with a name already taken under the same parent gets the next
                // free name, here Folder 2.
                Assert.Equal("Folder 2", explorer.CreateFolder(explorer.RootItem, "Folder").FolderName);

                // The move relocates the file on disk and rewrites the storage path, still
                // relative to the project, as Folder/a.test.
                Assert.True(explorer.MoveItem(explorer.FindProjectItemViewModel(envoy), folder));

                Assert.True(File.Exists(Path.Combine(test.Directory, "Folder", "a.test")));
                Assert.False(File.Exists(Path.Combine(test.Directory, "a.test")));
                Assert.Equal(Path.Combine("Folder", "a.test"), envoy.StoragePath);
                Assert.Same(folder, explorer.FindProjectItemViewModel(envoy).Parent);
                // Moving the item into the folder that already holds it returns false.
                Assert.False(explorer.MoveItem(explorer.FindProjectItemViewModel(envoy), folder));
            }
        }

        [Fact]
        public void DeletingAnItemRemovesItsEnvoyAndItsFileWhileRemovingKeepsTheFile()
        {
            using (var test = new ProjectExplorerTestProject())
            {
                var deleted = test.AddFile("deleted.test");
                var removed = test.AddFile("removed.test");
                var explorer = new ProjectExplorerViewModel(test.Project);
                // Nullable flags stay null if a callback never runs, so the assertions can tell a
                // missing callback from a false result.
                bool? deleteDone = null, removeDone = null;

                // Delete removes the envoy and its file. Remove only takes the envoy out of the
                // project and leaves the file on disk.
                explorer.FindProjectItemViewModel(deleted).Delete(false, false, false, done => deleteDone = done);
                explorer.FindProjectItemViewModel(removed).Remove(false, done => removeDone = done);

                Assert.True(deleteDone);
                Assert.True(removeDone);
                Assert.DoesNotContain(deleted, test.Project.Envoys);
                Assert.DoesNotContain(removed, test.Project.Envoys);
                Assert.False(File.Exists(Path.Combine(test.Directory, "deleted.test")));
                Assert.True(File.Exists(Path.Combine(test.Directory, "removed.test")));
                Assert.Empty(explorer.RootItem.ProjectItemChildren);
            }
        }

        [Fact]
        public void AnItemWhoseFileIsGoneIsMissingAndShowAllFilesListsFilesTheProjectDoesNotHold()
        {
            using (var test = new ProjectExplorerTestProject())
            {
                test.AddFile("held.test");
                var gone = test.AddFile("gone.test", createOnDisk: false);
                File.WriteAllText(Path.Combine(test.Directory, "loose.txt"), "loose");
                var explorer = new ProjectExplorerViewModel(test.Project);

                // ValidateItems checks the items against the disk: the envoy without a file
                // becomes Missing, and held.test becomes Good.
                explorer.ValidateItems();
                Assert.Equal(ProjectItemState.Missing, explorer.FindProjectItemViewModel(gone).State);
                Assert.Equal(ProjectItemState.Good, Child(explorer.RootItem, "held.test").State);
                Assert.DoesNotContain(explorer.RootItem.ProjectItemChildren, item => item.DisplayName == "loose.txt");

                // Show all files adds an excluded item for each file in the folder that the
                // project does not hold, without adding a second item for held.test.
                explorer.ShowAllFiles = true;
                var loose = Child(explorer.RootItem, "loose.txt");
                Assert.True(loose.IsExcluded);
                Assert.Single(explorer.RootItem.ProjectItemChildren, item => item.DisplayName == "held.test");

                // This filter shows the excluded item and hides the items the project holds. No
                // document type is needed, so the default keyword is passed.
                explorer.ApplyFilter(FilterOption.FilesNotInProject, default(BindingKeyword));
                Assert.False(loose.Hidden);
                Assert.True(Child(explorer.RootItem, "held.test").Hidden);

                // Turning show all files off removes the excluded item from the tree again.
                explorer.ShowAllFiles = false;
                Assert.DoesNotContain(loose, explorer.RootItem.ProjectItemChildren);
            }
        }

        [Fact]
        public void TheDocumentTypeFilterHidesOtherItemsButKeepsTheFoldersThatHoldMatches()
        {
            using (var test = new ProjectExplorerTestProject())
            {
                test.AddFile(Path.Combine("Sub", "match.test"));
                // OtherDocument is a type with no factory in the host, so these items differ from
                // match.test only by their type.
                test.AddFile(Path.Combine("Other", "other.test"), "OtherDocument");
                test.AddFile("top.test", "OtherDocument");
                var explorer = new ProjectExplorerViewModel(test.Project);

                // Filtering by the test document's type hides items of other types and folders
                // with no match. Sub stays visible because it holds match.test, and the filter
                // turns EnableFilter on.
                explorer.ApplyFilter(FilterOption.DocumentType, (BindingKeyword)TestDocument.TypeName);

                Assert.False(Child(explorer.RootItem, "Sub").Hidden);
                Assert.True(Child(explorer.RootItem, "Other").Hidden);
                Assert.True(Child(explorer.RootItem, "top.test").Hidden);
                Assert.True(explorer.EnableFilter);

                // FilterOption.None shows every item again.
                explorer.ApplyFilter(FilterOption.None, default(BindingKeyword));
                Assert.False(Child(explorer.RootItem, "top.test").Hidden);
            }
        }

        [Fact]
        public void SavingTheProjectCreatesTheFoldersAddedInTheExplorer()
        {
            // The explorer envoy holds the project data manager, which the root's item service
            // needs for saving.
            using (var test = new ProjectExplorerTestProject(withExplorerEnvoy: true))
            {
                var explorer = new ProjectExplorerViewModel(test.Project);
                var root = explorer.RootItem;
                // The explorer's window shows the root's icon, which its item service gives (the service that makes the
                // project's folders when the project is saved).
                Assert.NotNull(root.Icon);
                var folder = explorer.CreateFolder(root, "New");
                explorer.CreateFolder(folder, "Inner");
                // A document manager with this project as its active project is what SaveProject
                // saves.
                var documents = new DocumentManager { ActiveProject = test.Project };
                bool? saved = null;

                documents.SaveProject((done, error) => saved = done);

                Assert.True(saved);
                Assert.Equal("Demo.lvproject", root.DisplayName);
                Assert.False(root.CanDelete);
                // Folders made in the explorer exist only in the project until the save creates
                // them on disk, nested here as New/Inner.
                Assert.True(Directory.Exists(Path.Combine(test.Directory, "New", "Inner")));
            }
        }
    }
}
