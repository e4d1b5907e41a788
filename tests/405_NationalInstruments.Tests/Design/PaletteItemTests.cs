/*
 * Builds palette item view models by hand with two helpers. One makes categories and sets each
 * child's Parent; the other makes leaves with a merge-text target. Three checks use them: mapping
 * a tree copies it and relinks parents, a lazy item runs its factory once and only when read, and
 * the context palette's navigation commands keep the breadcrumb trail back to the root.
 */
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Design.ContextPalette;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// Palette items as the palette views show them: copying an item tree, and navigating a context palette by its
    /// breadcrumb trail.
    /// </summary>
    public class PaletteItemTests
    {
        private static PaletteItemViewModel Category(string name, params PaletteItemViewModel[] children)
        {
            // The name doubles as the unique id, and each child's Parent is set here, so every
            // item in these trees can reach the root through its Parent links.
            var category = new PaletteItemViewModel { Name = name, UniqueId = name, IsBranch = true };
            foreach (var child in children)
            {
                child.Parent = category;
                category.Children.Add(child);
            }
            return category;
        }

        private static PaletteItemViewModel Leaf(string name)
        {
            return new PaletteItemViewModel { Name = name, UniqueId = name, IsLeaf = true, Target = "<Merge " + name + "/>" };
        }

        [Fact]
        public void MappingATreeCopiesEveryItemAndLinksTheCopiesToTheirParents()
        {
            var add = Leaf("Add");
            var root = Category("Root", Category("Numeric", add, Leaf("Subtract")), Leaf("Wait"));

            // ConvertPaletteItem is the per-item converter; the mapper applies it to each node and
            // rebuilds the children under the copies.
            var copy = PaletteItemViewModel.MapPaletteItemTree(root, PaletteItemViewModel.ConvertPaletteItem);

            Assert.NotSame(root, copy);
            var numeric = (PaletteItemViewModel)copy.Children[0];
            var copiedAdd = (PaletteItemViewModel)numeric.Children[0];
            Assert.Same(copy, numeric.Parent);
            Assert.Same(numeric, copiedAdd.Parent);
            Assert.Equal(add.Target, copiedAdd.Target);
            // An item without a short name takes its name.
            Assert.Equal("Add", copiedAdd.ShortName);
            // A null tree maps to null.
            Assert.Null(PaletteItemViewModel.MapPaletteItemTree(null, PaletteItemViewModel.ConvertPaletteItem));
        }

        [Fact]
        public void ALazyItemMakesItsChildrenWhenFirstAsked()
        {
            // Counts the factory's calls.
            int made = 0;
            var lazy = new PaletteItemViewModel { Name = "Lazy", IsBranch = true };
            lazy.MakeLazy(() =>
            {
                made++;
                return new System.Collections.ObjectModel.ObservableCollection<IPaletteItemViewModel> { Leaf("Made") };
            });

            Assert.Equal(0, made);
            Assert.Equal(1, lazy.NumberOfItemsToDisplay);
            Assert.Single(lazy.Children);
            // After the item count and then the children have been read, the counter stands at 1,
            // so the factory ran once for both reads.
            Assert.Equal(1, made);
        }

        [Fact]
        public void NavigatingAContextPaletteKeepsTheTrailBackToTheRoot()
        {
            var loops = Category("Loops", Leaf("While"));
            var structures = Category("Structures", loops);
            var root = Category("Root", structures);
            var viewModel = new ContextPaletteControlViewModel();
            // Navigating to the root leaves the trail empty.
            viewModel.Navigate.Execute(root);
            Assert.Empty(viewModel.BreadcrumbTrail);

            // Going straight from the root to loops, skipping structures, still yields the full
            // trail, nearest parent first.
            viewModel.Navigate.Execute(loops);
            Assert.Same(loops, viewModel.Current);
            Assert.Equal(new IPaletteItemViewModel[] { structures, root }, viewModel.BreadcrumbTrail);

            // A leaf is not a place to go.
            viewModel.Navigate.Execute(loops.Children[0]);
            Assert.Same(loops, viewModel.Current);

            // GoToParent takes no argument; it moves one level up and drops that level from the
            // trail.
            viewModel.GoToParent.Execute(null);
            Assert.Same(structures, viewModel.Current);
            Assert.Equal(new IPaletteItemViewModel[] { root }, viewModel.BreadcrumbTrail);
        }
    }
}
