/*
 * Builds the state behind the context palette popup: one view model per palette page (favorites,
 * right-click and context), each a ContextPaletteControlViewModel with a root
 * PaletteItemViewModel. The constructor loads favorites for the current diagram type and editor,
 * picks a palette type from the content provider, and derives IsEscapeMode from it. It then fills
 * the right-click root from the palette controller and, outside escape mode, fills the context
 * root from the document provider and the content provider. IsEscapeMode raises a property change
 * that the window uses to recompute its height, and EnterEscapeMode can switch it on later.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

#pragma warning disable 1591 // Allow undocumented code

namespace NationalInstruments.Restricted.Design.ContextPalette
{
	/// <summary>
	/// Provides properties that drive the ContextPaletteWindow
	/// </summary>
	public class ContextPaletteViewModel : ViewModelBase
    {
        /// <summary>
        /// Property name passed to NotifyPropertyChanged, so listeners can compare
        /// PropertyChangedEventArgs.PropertyName against this constant instead of a literal.
        /// </summary>
        public const string IsEscapeModeProperty = "IsEscapeMode";
        private bool _isEscapeMode;

        /// <summary>
        /// Shared command whose parameter must be the target view model; any other parameter,
        /// including null, is ignored. It only ever turns escape mode on and never back off.
        /// </summary>
        public static readonly RelayCommand EnterEscapeMode = new RelayCommand((x) =>
        {
            ContextPaletteViewModel viewModel = x as ContextPaletteViewModel;
            if (viewModel != null)
            {
                viewModel.IsEscapeMode = true;
            }
        });

        public bool IsEscapeMode
        {
            get { return _isEscapeMode; }
            set
            {
                // Notifies only on a real change, so setting the same value twice raises no second
                // PropertyChanged.
                if (_isEscapeMode != value)
                {
                    _isEscapeMode = value;
                    NotifyPropertyChanged(IsEscapeModeProperty);
                }
            }
        }

        public IEnumerable<ContextPaletteType> PaletteTypes { get; private set; }

        public FavoritesCollection Favorites { get; private set; }

        internal IContextPaletteContentProvider ContentProvider { get; private set; }
        
        /// <summary>
        /// Fixed heights read by the window's height calculation: 200 when expanded and 100 when
        /// collapsed.
        /// </summary>
        public static double MaximizedHeight => 200;

        public static double MinimizedHeight => 100;

        public ContextPaletteControlViewModel FavoritesViewModel { get; private set; }
        public ContextPaletteControlViewModel RightClickViewModel { get; private set; }
        public ContextPaletteControlViewModel ContextViewModel { get; private set; }

        /// <summary>
        /// dec is dereferenced without a null check, so it must not be null, while target may be
        /// null.
        /// </summary>
        public ContextPaletteViewModel(ElementViewModel target, IContextPaletteContentProvider contentProvider, IDocumentContextPaletteProvider documentContentProvider, DocumentEditControl dec)
        {
            // diagramType is null when target is null or the resource is not a string; it still
            // goes into the favorites key and the palette lookups.
            string diagramType = target?.TryFindResource(MocResourceNames.MocIdentifier) as string;

            FavoritesCollection favorites = FavoritesHelper.GetFavorites(FavoritesHelper.CreateFavoritesKey(diagramType, dec.EditorInfo),
                ContextPaletteHelper.GetIdToPaletteItemConverter(dec));
            Favorites = favorites;

            ContentProvider = contentProvider;
            // With no content provider the palette type is the enum value cast from 0.
            // PaletteTypes always holds exactly this one type.
            var paletteType = (ContextPaletteType) (ContentProvider?.PaletteType ?? 0);
            PaletteTypes = new[] { paletteType };

            // RightClick and None start in escape mode. This also decides below whether the
            // context page gets any items.
            IsEscapeMode = paletteType == ContextPaletteType.RightClick || paletteType == ContextPaletteType.None;

            // Favorites Palette
            PaletteItemViewModel favoritesPaletteItem = new PaletteItemViewModel
            {
                IsBranch = true,
                IsLeaf = false,
                Name = NationalInstruments.Design.ContextPalette.Resources.ContextPaletteResources.Favorites,
                Image = PaletteElement.CreatePaletteImage(
                    dec.ViewModel,
                    default(string),
                    ResourceHelpers.MakeResourceString(this, "/SourceModel/Designer/ContextPalette/Resources/Favorites.xml"),
                    null,
                    null,
                    false,
                    default(SMSize)),
            };
            // The favorites collection itself becomes the children, so items added to or removed
            // from it appear on the favorites page.
            favoritesPaletteItem.Children = favorites;
            // Root and AlternateRoot are the same item, so the favorites page has a single top
            // level.
            FavoritesViewModel = new ContextPaletteControlViewModel
            {
                Root = favoritesPaletteItem,
                AlternateRoot = favoritesPaletteItem
            };
            // We want favorites to always be the default palette, so never change the current palette
            FavoritesViewModel.Current = FavoritesViewModel.Root;
           
            // Right Click Palette
            RightClickViewModel = new ContextPaletteControlViewModel()
            {
                Root = new PaletteItemViewModel()
                {
                    IsBranch = true,
                    IsLeaf = false,
                    Name = NationalInstruments.Design.ContextPalette.Resources.ContextPaletteResources.RightClick,
                    Image = ResourceHelpers.LoadBitmapImage(this, "/SourceModel/Designer/ContextPalette/Resources/Home.png")
                }
            };

            var paletteController = dec.Host.GetSharedExportedValue<PaletteController>();

            DesignerEditControlViewModel dtvm = target?.EditControl;
            // Element palettes get replacement palettes for the target, and all other types get
            // the plain root palettes; both receive the right-click root.
            IEnumerable<IPaletteItemViewModel> otherPalettes = paletteType == ContextPaletteType.Element ?
                ContextPaletteHelper.GetReplacementRootPalettes(target, dtvm, paletteController, diagramType, RightClickViewModel.Root) :
                ContextPaletteHelper.GetRootPalettes(dtvm, paletteController, diagramType, RightClickViewModel.Root);
            RightClickViewModel.Root.Children.AddRange(otherPalettes);
            RightClickViewModel.Current = RightClickViewModel.Root;

            // The Context palette is based off the selected node.
            ContextViewModel = new ContextPaletteControlViewModel()
            {
                Root = new PaletteItemViewModel()
                {
                    IsBranch = true,
                    IsLeaf = false,
                    Name = NationalInstruments.Design.ContextPalette.Resources.ContextPaletteResources.RightClick,
                    Image = ResourceHelpers.LoadBitmapImage(this, "/SourceModel/Designer/ContextPalette/Resources/Home.png")
                }
            };
            // In escape mode, or without a content provider, the context root stays empty and its
            // Current is never set here.
            if (ContentProvider != null && !IsEscapeMode)
            {
                // The document-specific list becomes empty when no document provider is given, and
                // its items are listed before the provider's default elements.
                List<IPaletteItemViewModel> docPalette = documentContentProvider?.GetDocumentSpecificPaletteItemsForElement(PaletteTypes, target).ToList() ?? new List<IPaletteItemViewModel>();
                List<IPaletteItemViewModel> defPalette = ContentProvider.ContextPaletteElements.ToList();
                ContextViewModel.Root.Children.AddRange(docPalette.Concat(defPalette));
                ContextViewModel.Current = ContextViewModel.Root;
            }   
        }
    }
}
