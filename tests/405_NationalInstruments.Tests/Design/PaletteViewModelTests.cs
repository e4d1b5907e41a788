/*
 * Checks the view models built over a palette. ViewModelFactoryManager picks a palette item from
 * factories bound to keywords, with the element-type keyword tried before the palette-kind
 * keyword. The docked palette and the palette control build one item per element and navigate,
 * highlight and follow palette changes. The remaining tests cover favorites copied into a
 * preference-backed cache, context palette items, and the context palette height converter.
 * SpecialItemFactory and ProjectItemFactory are exported test factories that each test adds to its
 * own composition host as needed.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>A category whose palette items a factory of its own makes.</summary>
    public sealed class SpecialPaletteCategory : PaletteElementCategory
    {
        /// <summary>
        /// Returned as the category's PaletteElementTypeIdentifier, so it is the keyword
        /// SpecialItemFactory is bound to.
        /// </summary>
        public const string Keyword = "Tests.SpecialCategory";

        public SpecialPaletteCategory(string display, string uniqueId)
            : base(display, null, uniqueId, 0)
        {
        }

        public override string PaletteElementTypeIdentifier => Keyword;
    }

    /// <summary>The docked palette item of the special category.</summary>
    public sealed class SpecialDockedItemViewModel : DockedPaletteItemViewModel
    {
    }

    /// <summary>Makes the docked items of the special category only; null for any other palette.</summary>
    [Export(typeof(IViewModelFactory))]
    [BindsToKeyword(SpecialPaletteCategory.Keyword)]
    public sealed class SpecialItemFactory : IViewModelFactory
    {
        /// <summary>
        /// Returns null unless the docked palette keyword is also present, so for a context palette
        /// the manager moves on to another factory.
        /// </summary>
        public IViewModel CreateViewModel(IEnumerable<BindingKeyword> bindingKeywords) =>
            bindingKeywords.Contains(new BindingKeyword(DockedPaletteViewModel.DockedPaletteItemKeyword)) ? new SpecialDockedItemViewModel() : null;
    }

    /// <summary>A factory bound to the docked palette's keyword that is asked only for project items.</summary>
    [Export(typeof(IViewModelFactory))]
    [BindsToKeyword(DockedPaletteViewModel.DockedPaletteItemKeyword)]
    [ExportMetadata("RequiredKeywords", new[] { "Tests.ProjectItem" })]
    public sealed class ProjectItemFactory : IViewModelFactory
    {
        // Makes an item whenever it is asked; the RequiredKeywords metadata limits when that
        // happens.
        public IViewModel CreateViewModel(IEnumerable<BindingKeyword> bindingKeywords) => new SpecialDockedItemViewModel();
    }

    /// <summary>
    /// The palette view models: the items made for the palette elements by the view model factories (the element's type
    /// before the kind of palette), the docked palette's navigation, highlighting and following of its palette, the
    /// favorites and the context palettes' items and height.
    /// </summary>
    public class PaletteViewModelTests
    {
        public PaletteViewModelTests()
        {
            // xUnit runs the constructor before each test, so every test, including the favorites
            // test's Save and GetPreference, uses in-memory preferences.
            X3PreferencesHelper.InMemoryOnly = true;
        }

        /// <summary>
        /// Every host has the composition host, the factory manager and the default palette item
        /// factory, plus any test factories passed in. Each call builds a new container, so a
        /// factory added in one test is absent from the others.
        /// </summary>
        private static ICompositionHost CreateHost(params System.Type[] types) =>
            CompositionHost.InitializeNew(new TypeCatalog(new[]
            {
                typeof(CompositionHost), typeof(ViewModelFactoryManager), typeof(PaletteItemViewModelFactory),
            }.Concat(types)));

        /// <summary>
        /// Numeric holds Add (weight 0, with a merge script target) and Multiply (weight 1).
        /// Hardware is a SpecialPaletteCategory, so SpecialItemFactory makes its item when that
        /// factory is in the host.
        /// </summary>
        private static Palette CreatePalette()
        {
            var palette = new Palette("Tests.Diagram");
            var programming = new PaletteElementCategory("Programming", null, "Programming", 1);
            var numeric = new PaletteElementCategory("Numeric", null, "Numeric", 1);
            numeric.AddElement(new PaletteElementLeaf("Add", null, "Add", 0) { Target = "<MergeScript>Add</MergeScript>" });
            numeric.AddElement(new PaletteElementLeaf("Multiply", null, "Multiply", 1));
            programming.AddElement(numeric);
            programming.AddElement(new SpecialPaletteCategory("Hardware", "Hardware"));
            palette.TopElement.AddElement(programming);
            return palette;
        }

        /// <summary>
        /// Single throws when there is no match or more than one, so each lookup also checks there
        /// is exactly one child with that identifier.
        /// </summary>
        private static IPaletteItemViewModel Child(IPaletteItemViewModel parent, string uniqueId) =>
            parent.Children.Single(child => child.UniqueId == uniqueId);

        [Fact]
        public void TheFactoriesOfTheElementsTypeComeBeforeThoseOfThePaletteAndRequiredKeywordsAreKept()
        {
            // In each call the element-type keyword comes first and the palette-kind keyword
            // second.
            var manager = CreateHost(typeof(SpecialItemFactory), typeof(ProjectItemFactory)).GetSharedExportedValue<ViewModelFactoryManager>();

            // The special category's own factory wins over the docked palette's default one.
            Assert.IsType<SpecialDockedItemViewModel>(manager.CreateViewModelForKeywords(SpecialPaletteCategory.Keyword, DockedPaletteViewModel.DockedPaletteItemKeyword));
            // An element of another type falls through to the default; the project item factory needs its keyword.
            Assert.IsType<DockedPaletteItemViewModel>(manager.CreateViewModelForKeywords("PaletteElementLeaf", DockedPaletteViewModel.DockedPaletteItemKeyword));
            // ProjectItemFactory is bound to the docked keyword but is only asked when
            // Tests.ProjectItem is present, which is why the plain leaf above got the default
            // item.
            Assert.IsType<SpecialDockedItemViewModel>(manager.CreateViewModelForKeywords("Tests.ProjectItem", DockedPaletteViewModel.DockedPaletteItemKeyword));
            // A factory that makes nothing for the keywords passes them on; none bound gives nothing.
            Assert.IsType<ContextPaletteItemViewModel>(manager.CreateViewModelForKeywords(SpecialPaletteCategory.Keyword, ContextPaletteItemViewModel.ContextPaletteItemKeyword));
            // No factory is bound to this keyword, so the result is null and not an exception.
            Assert.Null(manager.CreateViewModelForKeywords("Tests.Unknown"));
        }

        [Fact]
        public void TheDockedPaletteMakesOneItemPerElementAndNavigatesAndHighlightsThroughItsCategories()
        {
            var palette = CreatePalette();
            var docked = new DockedPaletteViewModel(CreateHost(typeof(SpecialItemFactory)));
            var root = docked.GetViewModelFromModel(palette, null);
            // The palette and its top element map to the same root item.
            Assert.Same(root, docked.GetViewModelFromModel(palette.TopElement, null));
            docked.RootPalettes.Add(root);
            docked.CurrentTopLevelPalettes.Add(root);

            var programming = Child(root, "Programming");
            var numeric = Child(programming, "Numeric");
            var add = Child(numeric, "Add");
            Assert.Same(numeric, add.Parent);
            Assert.True(add.IsLeaf);
            Assert.Equal("<MergeScript>Add</MergeScript>", add.Target);
            // With SpecialItemFactory in the host, the Hardware category gets the special item
            // type.
            Assert.IsType<SpecialDockedItemViewModel>(Child(programming, "Hardware"));
            // Counts Add and Multiply.
            Assert.Equal(2, numeric.NumberOfItemsToDisplay);

            // A leaf can't be navigated to; a category opens with the trail of its ancestors below the top level.
            docked.NavigatePaletteCommand.Execute(add);
            // A leaf does not become the selection, and nothing was selected before.
            Assert.Null(docked.SelectedPalette);
            docked.NavigatePaletteCommand.Execute(numeric);
            Assert.Same(numeric, docked.SelectedPalette);
            Assert.Same(numeric, docked.ListView.SelectedCategory);
            Assert.True(docked.IsSubPaletteVisible);
            // The trail holds Programming only: the root is the top level and Numeric is the
            // selection, not a crumb.
            Assert.Equal(new[] { programming }, docked.BreadcrumbList);

            // Highlighting a leaf opens its category and tells the view which item to show.
            docked.NavigatePaletteCommand.Execute(programming);
            object highlighted = null;
            // The handler keeps the event's sender, which is the highlighted item.
            docked.HighlightElementEvent += (sender, args) => highlighted = sender;
            // Programming was selected just before, so this shows the highlight moves the
            // selection to Multiply's category.
            Assert.True(docked.HighlightElement(Child(numeric, "Multiply")));
            Assert.Same(numeric, docked.SelectedPalette);
            Assert.Same(Child(numeric, "Multiply"), highlighted);
        }

        [Fact]
        public void ThePaletteControlMakesItsItemsUnderTheirCategoriesAndOpensACategoryWithItsTrail()
        {
            var palette = CreatePalette();
            // Only the default factory is present, so every item, Hardware included, comes from
            // PaletteItemViewModelFactory.
            var control = new PaletteControlViewModel(CreateHost());
            var root = control.GetViewModelFromModel(palette, null);
            control.RootPalettes.Add(root);
            control.CurrentTopLevelPalettes.Add(root);
            var programming = Child(root, "Programming");
            var numeric = Child(programming, "Numeric");
            Assert.Same(programming, numeric.Parent);
            Assert.Same(numeric, Child(numeric, "Add").Parent);

            // Like the docked palette's command, NavigateToPalette refuses a leaf, returning
            // false.
            Assert.False(control.NavigateToPalette(Child(numeric, "Add")));
            Assert.True(control.NavigateToPalette(numeric));
            Assert.Same(numeric, control.SelectedPalette);
            Assert.Same(numeric, control.ListView.SelectedCategory);
            // NonHiddenCrumbs holds only Programming, the ancestor between the root and Numeric.
            Assert.Equal(new[] { programming }, control.NonHiddenCrumbs);
        }

        [Fact]
        public void TheDockedPaletteFollowsTheElementsAddedToAndRemovedFromItsPalette()
        {
            var palette = CreatePalette();
            var docked = new DockedPaletteViewModel(CreateHost());
            var root = docked.GetViewModelFromModel(palette, null);
            docked.RootPalettes.Add(root);
            docked.CurrentTopLevelPalettes.Add(root);
            // The docked palette sees palette changes only once it observes the palette's
            // notifications, so the add and remove below depend on this line.
            palette.NotificationManager.AddObserver(null, docked);
            var numericElement = (PaletteElementCategory)palette.GetPaletteElement("Numeric");
            var numeric = Child(Child(root, "Programming"), "Numeric");
            Assert.Equal(2, numeric.Children.Count);

            // Weight 2 puts Subtract after Multiply in the child list.
            numericElement.AddElement(new PaletteElementLeaf("Subtract", null, "Subtract", 2));
            Assert.Equal(new[] { "Add", "Multiply", "Subtract" }, numeric.Children.Select(child => child.UniqueId));
            // Looking up the new element by model finds the item that was made for it under
            // Numeric.
            Assert.Same(numeric, docked.FindNearestParentViewModel(palette.GetPaletteElement("Subtract")).Parent);

            // Removing a category on the trail closes the trail and the selection.
            docked.NavigatePaletteCommand.Execute(numeric);
            Assert.NotEmpty(docked.BreadcrumbList);
            // Programming is an ancestor of the selected Numeric, so removing it takes away the
            // whole trail.
            palette.RemovePaletteElement(palette.GetPaletteElement("Programming"));
            Assert.Empty(docked.BreadcrumbList);
            Assert.Null(docked.SelectedPalette);
        }

        [Fact]
        public void FavoritesAreTopLevelCopiesKeptByIdentifierAndRestoredFromThePalette()
        {
            var palette = CreatePalette();
            var docked = new DockedPaletteViewModel(CreateHost());
            var root = docked.GetViewModelFromModel(palette, null);
            var add = Child(Child(Child(root, "Programming"), "Numeric"), "Add");

            // root is the palette tree that favorites are looked up in, as the second palette made
            // below shows.
            var favoritesPalette = PaletteFavoritesCache.CreateFavoritesPalette(null, null, root: root);
            Assert.True(PaletteFavoritesCache.IsFavoritesPaletteRoot(favoritesPalette));
            var favorites = Assert.IsType<PaletteFavoritesCollection>(favoritesPalette.Children);
            // Cleared so the counts below start from zero whatever the cache already held.
            favorites.Clear();
            Assert.True(favorites.AddFavorite(add));
            // The same item again returns false: a favorite is kept once per identifier.
            Assert.False(favorites.AddFavorite(add));
            var favorite = Assert.Single(favorites);
            // The favorite is a copy without a parent, so it sits at the top level of the
            // favorites palette while Add stays in Numeric.
            Assert.NotSame(add, favorite);
            Assert.Null(favorite.Parent);
            Assert.Equal(add.Target, favorite.Target);

            // Another favorites palette of the same key finds the favorite in its palette again.
            root.Children.Add(favoritesPalette);
            // Made with the same key and root, it lists Add again from the palette although only
            // the identifier is kept.
            var restored = PaletteFavoritesCache.CreateFavoritesPalette(null, null, root: root);
            Assert.Equal(new[] { "Add" }, restored.Children.Select(item => item.UniqueId));

            PaletteFavoritesCache.Save();
            // With one favorite the saved value is its identifier alone.
            Assert.Equal("Add", PreferencesHelper.GetPreference(typeof(PaletteFavoritesCache), favorites.Key, string.Empty));
            Assert.True(favorites.RemoveFavorite(add));
            PaletteFavoritesCache.Save();
            // The default "none" is not returned, showing an empty value was saved for the key
            // after the removal.
            Assert.Equal(string.Empty, PreferencesHelper.GetPreference(typeof(PaletteFavoritesCache), favorites.Key, "none"));
        }

        [Fact]
        public void AContextPaletteItemMakesTheItemsOfItsCategoryUnderItself()
        {
            var palette = CreatePalette();
            var programming = ContextPaletteItemViewModel.CreateContextPaletteItemViewModel(palette.GetPaletteElement("Programming"), null, null);
            // The Programming category gives a branch item with its categories and leaves built
            // under it.
            Assert.True(programming.IsBranch);
            var numeric = Child(programming, "Numeric");
            Assert.Same(programming, numeric.Parent);
            Assert.Equal(new[] { "Add", "Multiply" }, numeric.Children.Select(child => child.Name));
            // A null element gives no item.
            Assert.Null(ContextPaletteItemViewModel.CreateContextPaletteItemViewModel(null, null, null));
        }

        [Fact]
        public void TheContextPalettesHeightFollowsItsItemsUpToItsMaximum()
        {
            var converter = new PaletteControlHeightConverter();
            // A grid shows six icons a row under the header; a list a row per item.
            Assert.Equal(28 + 2 * 46, converter.Converter(7, false, false));
            // With the second argument true it is a list with one row per item: 28 + 7 × 24 = 196.
            Assert.Equal(28 + 7 * 24, converter.Converter(7, true, false));
            // Favorites with none take no room, and are capped lower than the palette.
            Assert.Equal(0, converter.Converter(0, true, true));
            Assert.Equal(DesignerContextPaletteViewModel.FavoritesMaximizedHeight, converter.Converter(30, true, true));
            // A hundred items would exceed the palette's maximum, so the height is capped at it.
            Assert.Equal(DesignerContextPaletteViewModel.MaximizedHeight, converter.Converter(100, false, false));
        }
    }
}
