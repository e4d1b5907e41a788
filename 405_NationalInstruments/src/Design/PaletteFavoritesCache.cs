using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design.ContextPalette.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the favorites of the docked and context palettes, from their users (the docked
// palette view model builds a favorites category per root palette and saves the favorites when it is cleaned up; the
// designer's context palette shows the favorites of the model of computation it was opened on).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The favorite items of a palette (a model of computation in a palette): top-level copies of the palette's items,
    /// kept by their unique identifiers.
    /// </summary>
    public sealed class PaletteFavoritesCollection : ObservableCollection<IPaletteItemViewModel>
    {
        internal PaletteFavoritesCollection(string key, IEnumerable<IPaletteItemViewModel> items)
            : base(items)
        {
            Key = key;
        }

        /// <summary>Gets the key of the favorites (see <see cref="PaletteFavoritesCache.CreateFavoritesKey"/>).</summary>
        public string Key { get; }

        /// <summary>Adds an item of the palette to the favorites: a copy of it (and of its items) with no parent,
        /// unless it is a favorite already.</summary>
        /// <param name="paletteItem">The item.</param>
        /// <returns>Whether it was added.</returns>
        public bool AddFavorite(IPaletteItemViewModel paletteItem)
        {
            if (paletteItem?.UniqueId == null || Contains(paletteItem.UniqueId))
            {
                return false;
            }
            Add(PaletteFavoritesCache.CopyPaletteItem(paletteItem));
            return true;
        }

        /// <summary>Removes the favorite of an item (by its unique identifier).</summary>
        /// <param name="paletteItem">The item.</param>
        /// <returns>Whether it was a favorite.</returns>
        public bool RemoveFavorite(IPaletteItemViewModel paletteItem)
        {
            var favorite = this.FirstOrDefault(item => item.UniqueId == paletteItem?.UniqueId);
            return favorite != null && Remove(favorite);
        }

        /// <summary>Gets whether an item of that unique identifier is a favorite.</summary>
        /// <param name="uniqueId">The unique identifier.</param>
        /// <returns>Whether it is.</returns>
        public bool Contains(string uniqueId)
        {
            return this.Any(item => item.UniqueId == uniqueId);
        }
    }

    /// <summary>
    /// Keeps the favorites of the palettes by key (the unique identifiers of the favorite items, in order) and saves
    /// them in the user preferences.
    /// </summary>
    public static class PaletteFavoritesCache
    {
        /// <summary>The unique identifier of the favorites category of a palette.</summary>
        public const string FavoritesPaletteUniqueId = "PaletteFavorites.Root";

        private static readonly Dictionary<string, List<string>> _favorites = new Dictionary<string, List<string>>();
        private static readonly HashSet<string> _changedKeys = new HashSet<string>();

        /// <summary>Makes the key of the favorites of a model of computation in a palette.</summary>
        /// <param name="mocName">The name of the model of computation.</param>
        /// <param name="paletteIdentifier">The identifier of the palette.</param>
        /// <returns>The key.</returns>
        public static string CreateFavoritesKey(string mocName, string paletteIdentifier)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} in {1}", mocName, paletteIdentifier);
        }

        /// <summary>Gets whether an item is the favorites category of a palette.</summary>
        /// <param name="paletteItem">The item.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsFavoritesPaletteRoot(IPaletteItemViewModel paletteItem)
        {
            return paletteItem?.UniqueId == FavoritesPaletteUniqueId;
        }

        /// <summary>
        /// Makes the favorites category of a palette for the model of computation of <paramref name="mocHostViewModel"/>
        /// in the palette of <paramref name="documentEditControl"/>: its items are the favorites kept under that key,
        /// found among the items below <paramref name="root"/> when given, else among the items of the editor's palette.
        /// </summary>
        /// <param name="documentEditControl">The edit control whose palette it is.</param>
        /// <param name="mocHostViewModel">The view model of the model of computation.</param>
        /// <param name="imageSource">The image of the favorites' categories (unused: copies keep their images).</param>
        /// <param name="rootSource">The resource of the category's image.</param>
        /// <param name="root">The root palette item whose items can be favorites, or null.</param>
        /// <returns>The category; its children are a <see cref="PaletteFavoritesCollection"/>.</returns>
        public static IPaletteItemViewModel CreateFavoritesPalette(DocumentEditControl documentEditControl, IViewModel mocHostViewModel,
            string imageSource = null, string rootSource = null, IPaletteItemViewModel root = null)
        {
            var mocName = mocHostViewModel?.TryFindResource(MocResourceNames.MocIdentifier) as string;
            var key = CreateFavoritesKey(mocName, documentEditControl?.EditorInfo?.PaletteIdentifier);
            Func<string, IPaletteItemViewModel> findItem = root != null
                ? (Func<string, IPaletteItemViewModel>)(id => FindDescendant(root, id))
                : documentEditControl != null ? ContextPaletteHelper.GetIdToPaletteItemConverter(documentEditControl) : (id => null);
            var favorites = new PaletteFavoritesCollection(key, GetFavoriteIds(key)
                .Select(findItem)
                .Where(item => item != null)
                .Select(CopyPaletteItem)
                .ToList());
            favorites.CollectionChanged += (sender, args) => OnFavoritesChanged((PaletteFavoritesCollection)sender);
            return new FavoritesPaletteItemViewModel(favorites, rootSource, mocHostViewModel);
        }

        /// <summary>
        /// Makes the favorites category that merges the favorites of the models of computation of an editor's palette
        /// (filled by <see cref="UpdateMergedFavoritesPalette"/>).
        /// </summary>
        /// <param name="documentEditControl">The edit control whose palette it is.</param>
        /// <param name="firstRoot">The root palette item it stands in.</param>
        /// <returns>The category; its children are a <see cref="PaletteFavoritesCollection"/>.</returns>
        public static CustomPaletteItemViewModel CreateMergedFavoritesPalette(DocumentEditControl documentEditControl, IPaletteItemViewModel firstRoot)
        {
            var favorites = new PaletteFavoritesCollection(CreateFavoritesKey(null, documentEditControl?.EditorInfo?.PaletteIdentifier), Enumerable.Empty<IPaletteItemViewModel>());
            favorites.CollectionChanged += (sender, args) => OnMergedFavoritesChanged((PaletteFavoritesCollection)sender, args);
            return new CustomPaletteItemViewModel
            {
                IsBranch = true,
                IsLeaf = false,
                Name = ContextPaletteResources.Favorites,
                UniqueId = FavoritesPaletteUniqueId,
                ElementId = FavoritesPaletteUniqueId,
                MocHostViewModel = firstRoot?.MocHostViewModel,
                Children = favorites,
            };
        }

        /// <summary>
        /// Fills a merged favorites category with the favorites of each model of computation of the palette (those of
        /// the first host first), found in the editor's palettes.
        /// </summary>
        /// <param name="favoritesPalette">The category.</param>
        /// <param name="documentEditControl">The edit control whose palette it is.</param>
        /// <param name="paletteHosts">The view models of the models of computation.</param>
        public static void UpdateMergedFavoritesPalette(CustomPaletteItemViewModel favoritesPalette, DocumentEditControl documentEditControl, IEnumerable<IViewModel> paletteHosts)
        {
            var favorites = favoritesPalette?.Children as PaletteFavoritesCollection;
            if (favorites == null)
            {
                return;
            }
            var findItem = documentEditControl != null ? ContextPaletteHelper.GetIdToPaletteItemConverter(documentEditControl) : (id => null);
            var items = (paletteHosts ?? Enumerable.Empty<IViewModel>())
                .Select(host => CreateFavoritesKey(host?.TryFindResource(MocResourceNames.MocIdentifier) as string, documentEditControl?.EditorInfo?.PaletteIdentifier))
                .Distinct()
                .SelectMany(key => GetFavoriteIds(key).Select(id => new { Key = key, Item = findItem(id) }))
                .Where(entry => entry.Item != null)
                .ToList();
            _updatingMerged = true;
            try
            {
                favorites.Clear();
                foreach (var entry in items)
                {
                    var copy = CopyPaletteItem(entry.Item);
                    _mergedKeys[copy] = entry.Key;
                    favorites.Add(copy);
                }
            }
            finally
            {
                _updatingMerged = false;
            }
        }

        /// <summary>Saves the favorites that changed in the user preferences.</summary>
        public static void Save()
        {
            foreach (var key in _changedKeys.ToList())
            {
                PreferencesHelper.SetPreference(typeof(PaletteFavoritesCache), key, string.Join("\n", _favorites[key]));
            }
            _changedKeys.Clear();
        }

        /// <summary>Gets the unique identifiers of the favorites of a key, in order.</summary>
        /// <param name="key">The key.</param>
        /// <returns>The identifiers.</returns>
        public static IEnumerable<string> GetFavoriteIds(string key)
        {
            List<string> ids;
            if (!_favorites.TryGetValue(key, out ids))
            {
                var stored = PreferencesHelper.GetPreference(typeof(PaletteFavoritesCache), key, string.Empty) ?? string.Empty;
                ids = stored.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                _favorites[key] = ids;
            }
            return ids.ToList();
        }

        /// <summary>Copies a palette item as a favorite: a top-level item with its items copied below it, which drags
        /// as the item does.</summary>
        internal static IPaletteItemViewModel CopyPaletteItem(IPaletteItemViewModel paletteItem)
        {
            return PaletteItemViewModel.MapPaletteItemTree(paletteItem, item =>
            {
                var copy = PaletteItemViewModel.ConvertPaletteItem(item);
                copy.CanBeAFavorite = item.CanBeAFavorite;
                if (item.IsLeaf)
                {
                    copy.AsyncDraggingAction = (clickPlacement, position) => item.StartDraggingAsync(clickPlacement, position);
                }
                return copy;
            });
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IPaletteItemViewModel, string> _mergedKeyTable =
            new System.Runtime.CompilerServices.ConditionalWeakTable<IPaletteItemViewModel, string>();
        private static readonly MergedKeys _mergedKeys = new MergedKeys();
        private static bool _updatingMerged;

        /// <summary>The key each favorite of a merged category was kept under.</summary>
        private sealed class MergedKeys
        {
            public string this[IPaletteItemViewModel item]
            {
                get
                {
                    string key;
                    return _mergedKeyTable.TryGetValue(item, out key) ? key : null;
                }
                set
                {
                    _mergedKeyTable.Remove(item);
                    _mergedKeyTable.Add(item, value);
                }
            }
        }

        /// <summary>A favorite added to or removed from a merged category is kept under the key of its model of
        /// computation.</summary>
        private static void OnMergedFavoritesChanged(PaletteFavoritesCollection favorites, NotifyCollectionChangedEventArgs args)
        {
            if (_updatingMerged)
            {
                return;
            }
            var paletteIdentifier = favorites.Key.Substring(favorites.Key.IndexOf(" in ", StringComparison.Ordinal) + 4);
            foreach (IPaletteItemViewModel item in args.NewItems ?? new IPaletteItemViewModel[0])
            {
                var key = _mergedKeys[item] ?? CreateFavoritesKey(item.MocHostViewModel?.TryFindResource(MocResourceNames.MocIdentifier) as string, paletteIdentifier);
                _mergedKeys[item] = key;
                var ids = GetFavoriteIds(key).ToList();
                if (item.UniqueId != null && !ids.Contains(item.UniqueId))
                {
                    ids.Add(item.UniqueId);
                }
                _favorites[key] = ids;
                _changedKeys.Add(key);
            }
            foreach (IPaletteItemViewModel item in args.OldItems ?? new IPaletteItemViewModel[0])
            {
                var key = _mergedKeys[item];
                if (key != null)
                {
                    _favorites[key] = GetFavoriteIds(key).Where(id => id != item.UniqueId).ToList();
                    _changedKeys.Add(key);
                }
            }
        }

        private static void OnFavoritesChanged(PaletteFavoritesCollection favorites)
        {
            _favorites[favorites.Key] = favorites.Select(item => item.UniqueId).Where(id => id != null).ToList();
            _changedKeys.Add(favorites.Key);
        }

        private static IPaletteItemViewModel FindDescendant(IPaletteItemViewModel root, string uniqueId)
        {
            foreach (var child in root.Children ?? new ObservableCollection<IPaletteItemViewModel>())
            {
                if (IsFavoritesPaletteRoot(child))
                {
                    continue;
                }
                if (child.UniqueId == uniqueId)
                {
                    return child;
                }
                var found = child.IsBranch ? FindDescendant(child, uniqueId) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>The favorites category: its image is loaded when a view shows it.</summary>
        private sealed class FavoritesPaletteItemViewModel : ViewModelBase, IPaletteItemViewModel
        {
            private readonly string _imageSource;
            private ImageSource _image;
            private bool _isSelected;
            private readonly WeakReference<IViewModel> _mocHostViewModel;

            public FavoritesPaletteItemViewModel(PaletteFavoritesCollection favorites, string imageSource, IViewModel mocHostViewModel)
            {
                Children = favorites;
                _imageSource = imageSource;
                _mocHostViewModel = new WeakReference<IViewModel>(mocHostViewModel);
            }

            public ObservableCollection<IPaletteItemViewModel> Children { get; }

            public ImageSource Image => _image ?? (_image = string.IsNullOrEmpty(_imageSource) ? null
                : PaletteElement.CreatePaletteImage(MocHostViewModel, _imageSource, null, null, null, false, PaletteItemViewModelBase.PaletteImageSize).Image);

            public bool IsBranch => true;

            public bool IsLeaf => false;

            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    if (_isSelected != value)
                    {
                        _isSelected = value;
                        NotifyPropertyChanged(nameof(IsSelected));
                    }
                }
            }

            public string Name => ContextPaletteResources.Favorites;

            public IPaletteItemViewModel Parent => null;

            public string ShortName => Name;

            public string Target => null;

            public string UniqueId => FavoritesPaletteUniqueId;

            public string ElementId => FavoritesPaletteUniqueId;

            public bool CanBeAFavorite => false;

            public IViewModel MocHostViewModel
            {
                get
                {
                    IViewModel host;
                    _mocHostViewModel.TryGetTarget(out host);
                    return host;
                }
            }

            public bool ParticipatesInMultiSelection => false;

            public bool ShowOverlay => false;

            public bool ShowInTopShelf => false;

            public int NumberOfItemsToDisplay => Children.Count;

            public bool HandleDragging => false;

            public System.Threading.Tasks.Task StartDraggingAsync(bool clickPlacement) => AsyncHelpers.CompletedTask;

            public System.Threading.Tasks.Task StartDraggingAsync(bool clickPlacement, UIPosition position) => AsyncHelpers.CompletedTask;
        }
    }
}
