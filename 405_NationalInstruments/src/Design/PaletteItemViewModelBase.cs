using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part): the view models of the items of the docked and context palettes, from their
// users: the docked palette view model (which makes them through the ViewModelFactoryManager with the element's type
// and the palette's keyword, then initializes them), the context palettes, the new-document items of this folder, and
// the items that 351, 341, 295, 309, 381 and 238 derive or make (unplaced items, discovered hardware, .NET types,
// replacement palettes, document-specific commands).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a palette item made from a palette element (<see cref="ElementModel"/>): a category shows the
    /// items of its elements, a leaf places the element's merge script (<see cref="Target"/>).
    /// </summary>
    public abstract class PaletteItemViewModelBase : ViewModelBase, IPaletteItemViewModel, IPaletteInfoTip, IViewModel, IQueryService
    {
        /// <summary>The size of the palette items' images.</summary>
        public static readonly SMSize PaletteImageSize = new SMSize(40, 40);

        private ObservableCollection<IPaletteItemViewModel> _children;
        private WeakReference<IViewModel> _mocHostViewModel;
        private ImageSource _image;
        private bool _imageMade;
        private bool _isSelected;
        private InfoTipProvider _infoTipProvider;
        private object _model;

        /// <summary>Gets or sets the composition host.</summary>
        public ICompositionHost Host { get; set; }

        /// <summary>Gets or sets the model the item presents (its palette element, or what a derived item shows).</summary>
        public object Model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>Gets the palette element the item was made from; null for an item made otherwise.</summary>
        public PaletteElement ElementModel => _model as PaletteElement;

        /// <inheritdoc />
        public IViewModel ParentViewModel => Parent as IViewModel;

        /// <inheritdoc />
        public IPaletteItemViewModel Parent { get; protected set; }

        /// <inheritdoc />
        public IViewModel MocHostViewModel
        {
            get
            {
                IViewModel host = null;
                _mocHostViewModel?.TryGetTarget(out host);
                return host;
            }
        }

        /// <inheritdoc />
        public virtual ObservableCollection<IPaletteItemViewModel> Children
        {
            get
            {
                if (_children == null)
                {
                    _children = new ObservableCollection<IPaletteItemViewModel>(CreateChildren().Where(child => child != null));
                }
                return _children;
            }
        }

        /// <summary>Makes the image again from the palette element the next time it is shown.</summary>
        public void RefreshImage()
        {
            _image = null;
            _imageMade = false;
            NotifyPropertyChanged(nameof(Image));
        }

        /// <inheritdoc />
        public virtual ImageSource Image
        {
            get
            {
                if (!_imageMade && ElementModel != null)
                {
                    _imageMade = true;
                    _image = ElementModel.CreatePaletteImage(MocHostViewModel, Host, PaletteImageSize).Image;
                }
                return _image;
            }
        }

        /// <inheritdoc />
        public bool IsBranch => ElementModel is PaletteElementCategory;

        /// <inheritdoc />
        public bool IsLeaf => !IsBranch;

        /// <inheritdoc />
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

        /// <inheritdoc />
        public virtual string Name => ElementModel?.Display;

        /// <inheritdoc />
        public string ShortName => string.IsNullOrEmpty(ElementModel?.ShortName) ? Name : ElementModel.ShortName;

        /// <inheritdoc />
        public virtual string Target => ElementModel?.Target;

        /// <inheritdoc />
        public virtual string UniqueId => ElementModel?.UniqueId;

        /// <inheritdoc />
        public virtual string ElementId => ElementModel?.ElementId ?? ElementModel?.UniqueId;

        /// <inheritdoc />
        public bool CanBeAFavorite => ElementModel != null && !string.IsNullOrEmpty(UniqueId);

        /// <inheritdoc />
        public virtual bool ParticipatesInMultiSelection => ElementModel?.ParticipatesInMultiSelection ?? true;

        /// <inheritdoc />
        public virtual bool ShowOverlay => ElementModel?.DisplayNumberOfElements ?? false;

        /// <inheritdoc />
        public virtual bool ShowInTopShelf => false;

        /// <inheritdoc />
        public virtual int NumberOfItemsToDisplay => ElementModel is PaletteElementCategory ? Children.Count : ElementModel?.NumberOfElementsToDisplay ?? 0;

        /// <inheritdoc />
        public virtual bool HandleDragging => false;

        /// <summary>Gets the title of the item's info tip.</summary>
        public virtual string InfoTipTitle => Name;

        /// <summary>Gets the message an empty category shows.</summary>
        public virtual string EmptyPaletteMessage => string.Empty;

        /// <inheritdoc />
        public string HelpId => ContextPaletteHelper.GetHelpId(ElementId, MocHostViewModel);

        /// <inheritdoc />
        public InfoTipProvider InfoTipProvider => _infoTipProvider ?? (_infoTipProvider = (ElementModel as PaletteElementLeaf)?.CreateInfoTipProvider(InfoTipTitle, null, () => HelpId)
            ?? new InfoTipProvider(InfoTipTitle, null, () => HelpId, InfoTipBehavior.AlwaysShow));

        /// <inheritdoc />
        public Style InfoTipStyle => null;

        /// <summary>Initializes the item from its palette element.</summary>
        /// <param name="paletteModel">The palette element.</param>
        /// <param name="mocHostingViewModel">The view model of the model of computation the item places into.</param>
        protected void InitializeCore(PaletteElement paletteModel, IViewModel mocHostingViewModel)
        {
            _model = paletteModel;
            _mocHostViewModel = new WeakReference<IViewModel>(mocHostingViewModel);
            _children = null;
            _image = null;
            _imageMade = false;
            _infoTipProvider = null;
        }

        /// <summary>Initializes an item of the docked palette.</summary>
        /// <param name="paletteModel">The palette element.</param>
        /// <param name="mocHostingViewModel">The view model of the model of computation the item places into.</param>
        /// <param name="owningDockedPaletteVM">The docked palette that shows the item.</param>
        public virtual void Initialize(PaletteElement paletteModel, IViewModel mocHostingViewModel, DockedPaletteViewModel owningDockedPaletteVM)
        {
            Host = Host ?? owningDockedPaletteVM?.Host;
            InitializeCore(paletteModel, mocHostingViewModel);
        }

        /// <summary>Initializes an item of the palette control.</summary>
        /// <param name="paletteModel">The palette element.</param>
        /// <param name="mocHostingViewModel">The view model of the model of computation the item places into.</param>
        /// <param name="owningPaletteControl">The palette control that shows the item.</param>
        public virtual void Initialize(PaletteElement paletteModel, IViewModel mocHostingViewModel, PaletteControlViewModel owningPaletteControl)
        {
            Host = Host ?? owningPaletteControl?.Host;
            InitializeCore(paletteModel, mocHostingViewModel);
        }

        /// <summary>Initializes an item under a parent item (of a context palette).</summary>
        /// <param name="paletteModel">The palette element.</param>
        /// <param name="mocHostingViewModel">The view model of the model of computation the item places into.</param>
        /// <param name="parent">The parent item, or null.</param>
        public virtual void Initialize(PaletteElement paletteModel, IViewModel mocHostingViewModel, IPaletteItemViewModel parent)
        {
            Parent = parent;
            InitializeCore(paletteModel, mocHostingViewModel);
        }

        /// <summary>Makes the items of the category's elements again (after its elements changed).</summary>
        public void RefreshChildren()
        {
            if (_children == null)
            {
                return;
            }
            _children.Clear();
            _children.AddRange(CreateChildren().Where(child => child != null));
            NotifyPropertyChanged(nameof(Children));
            NotifyPropertyChanged(nameof(NumberOfItemsToDisplay));
        }

        /// <summary>Makes the items of the category's elements.</summary>
        /// <returns>The items (null entries are left out).</returns>
        protected virtual IEnumerable<IPaletteItemViewModel> CreateChildren()
        {
            return Enumerable.Empty<IPaletteItemViewModel>();
        }

        /// <summary>Called when a drag of the item starts in an edit site.</summary>
        /// <param name="site">The edit site.</param>
        public virtual void OnDragStarting(DocumentEditSite site)
        {
        }

        /// <summary>Called when a drag of the item ends.</summary>
        /// <param name="effects">What the drop did.</param>
        public virtual void OnDragCompleted(DragDropEffects effects)
        {
        }

        /// <inheritdoc />
        public Task StartDraggingAsync(bool clickPlacement)
        {
            return StartDraggingAsync(clickPlacement, UIPosition.InvalidPosition);
        }

        /// <summary>
        /// Drags the item's merge script (<see cref="Target"/>) out of the palette: the drop target gets it as a
        /// <see cref="MergeScriptData"/> (and its text); the task ends with the drop.
        /// </summary>
        /// <param name="clickPlacement">Whether the item was clicked (it then follows the pointer until a click).</param>
        /// <param name="position">Where a previous drop was.</param>
        /// <returns>The task.</returns>
        public virtual Task StartDraggingAsync(bool clickPlacement, UIPosition position)
        {
            var target = Target;
            if (IsBranch || string.IsNullOrEmpty(target))
            {
                return AsyncHelpers.CompletedTask;
            }
            var site = View != PlatformVisual.NullVisual && View.AsUIElement != null ? DocumentEditSite.GetEditSite(View.AsUIElement) : null;
            OnDragStarting(site);
            var data = DockedPaletteDragDropHelper.CreateDragData(() => Target, ElementModel?.Palette?.PaletteIdentifier);
            var completion = new TaskCompletionSource<bool>();
            NationalInstruments.Core.DragDrop.ClickPlacement = clickPlacement;
            NationalInstruments.Core.DragDrop.PlatformDoDragDrop(View, data, DragDropEffects.Copy | DragDropEffects.Move, effects =>
            {
                OnDragCompleted(effects);
                completion.TrySetResult(effects != DragDropEffects.None);
            });
            return completion.Task;
        }

        /// <inheritdoc />
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            return new QueryResult<T>(this as T);
        }
    }

    /// <summary>
    /// An item of the docked palette: its category's items are made by the docked palette, so that the palette knows
    /// the item of each element.
    /// </summary>
    public class DockedPaletteItemViewModel : PaletteItemViewModelBase
    {
        private Func<PaletteElement, IViewModel, IPaletteItemViewModel> _getViewModel;

        /// <summary>Gets the docked palette that shows the item (null for an item of the palette control).</summary>
        public DockedPaletteViewModel OwningPalette { get; private set; }

        /// <summary>Gets whether the item's button shows its tool tip (true unless <see cref="SetShowUnplacedItemsToolTip"/> hid it).</summary>
        public bool ShowUnplacedItemsToolTip { get; private set; } = true;

        /// <summary>Sets whether the item's button shows its tool tip (the compare window hides the unplaced items category's, which
        /// shows the category's difference status instead).</summary>
        /// <param name="show">Whether the tool tip shows.</param>
        public void SetShowUnplacedItemsToolTip(bool show)
        {
            ShowUnplacedItemsToolTip = show;
        }

        /// <inheritdoc />
        public override void Initialize(PaletteElement paletteModel, IViewModel mocHostingViewModel, DockedPaletteViewModel owningDockedPaletteVM)
        {
            OwningPalette = owningDockedPaletteVM;
            base.Initialize(paletteModel, mocHostingViewModel, owningDockedPaletteVM);
            _getViewModel = owningDockedPaletteVM == null ? null : (Func<PaletteElement, IViewModel, IPaletteItemViewModel>)owningDockedPaletteVM.GetViewModelFromModel;
            Parent = paletteModel?.Parent == null ? null : owningDockedPaletteVM?.FindNearestParentViewModel(paletteModel.Parent);
        }

        /// <inheritdoc />
        public override void Initialize(PaletteElement paletteModel, IViewModel mocHostingViewModel, PaletteControlViewModel owningPaletteControl)
        {
            base.Initialize(paletteModel, mocHostingViewModel, owningPaletteControl);
            _getViewModel = owningPaletteControl == null ? null : (Func<PaletteElement, IViewModel, IPaletteItemViewModel>)owningPaletteControl.GetViewModelFromModel;
            Parent = paletteModel?.Parent == null ? null : owningPaletteControl?.FindNearestParentViewModel(paletteModel.Parent);
        }

        /// <inheritdoc />
        protected override IEnumerable<IPaletteItemViewModel> CreateChildren()
        {
            var category = ElementModel as PaletteElementCategory;
            if (category == null || _getViewModel == null)
            {
                return Enumerable.Empty<IPaletteItemViewModel>();
            }
            return category.Elements.Where(element => element.Visible).Select(element => _getViewModel(element, MocHostViewModel)).ToList();
        }
    }

    /// <summary>
    /// An item of a context palette; the items of its category are made under it, through the view model factories
    /// bound to their elements' types.
    /// </summary>
    public class ContextPaletteItemViewModel : PaletteItemViewModelBase
    {
        /// <summary>The keyword of the view model factories of the context palettes' items.</summary>
        public const string ContextPaletteItemKeyword = "ContextPaletteItem";

        /// <summary>Initializes a new instance of the <see cref="ContextPaletteItemViewModel"/> class (initialized
        /// later through <see cref="PaletteItemViewModelBase.Initialize(PaletteElement, IViewModel, IPaletteItemViewModel)"/>).</summary>
        public ContextPaletteItemViewModel()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ContextPaletteItemViewModel"/> class.</summary>
        /// <param name="paletteElement">The palette element.</param>
        /// <param name="renderingContext">The view model of the model of computation the item places into.</param>
        /// <param name="designer">The designer the palette was opened in, or null.</param>
        public ContextPaletteItemViewModel(PaletteElement paletteElement, IViewModel renderingContext, DesignerEditControlViewModel designer)
        {
            Designer = designer;
            Host = designer?.EditSite?.Host;
            Initialize(paletteElement, renderingContext, (IPaletteItemViewModel)null);
        }

        /// <summary>Gets the designer the palette was opened in, or null.</summary>
        public DesignerEditControlViewModel Designer { get; private set; }

        /// <summary>
        /// Makes the item of a palette element: by the view model factory bound to the element's type (and the
        /// context palette), else a plain context palette item.
        /// </summary>
        /// <param name="paletteElement">The palette element.</param>
        /// <param name="renderingContext">The view model of the model of computation the item places into.</param>
        /// <param name="designer">The designer the palette was opened in, or null.</param>
        /// <returns>The item; null for no element.</returns>
        public static ContextPaletteItemViewModel CreateContextPaletteItemViewModel(PaletteElement paletteElement, IViewModel renderingContext, DesignerEditControlViewModel designer)
        {
            return Create(paletteElement, renderingContext, designer, null, designer?.EditSite?.Host);
        }

        /// <summary>Makes the item of a palette element under a parent item (see
        /// <see cref="CreateContextPaletteItemViewModel"/>).</summary>
        internal static ContextPaletteItemViewModel Create(PaletteElement paletteElement, IViewModel renderingContext, DesignerEditControlViewModel designer, IPaletteItemViewModel parent, ICompositionHost host)
        {
            if (paletteElement == null)
            {
                return null;
            }
            var manager = host != null && !host.IsDisposed ? host.GetSharedExportedValue<ViewModelFactoryManager>() : null;
            var item = manager?.CreateViewModelForKeywords(new BindingKeyword(paletteElement.PaletteElementTypeIdentifier), new BindingKeyword(ContextPaletteItemKeyword)) as ContextPaletteItemViewModel
                ?? new ContextPaletteItemViewModel();
            item.Designer = designer;
            item.Host = host;
            item.Initialize(paletteElement, renderingContext, parent);
            return item;
        }

        /// <inheritdoc />
        protected override IEnumerable<IPaletteItemViewModel> CreateChildren()
        {
            var category = ElementModel as PaletteElementCategory;
            if (category == null)
            {
                return Enumerable.Empty<IPaletteItemViewModel>();
            }
            return category.Elements.Select(element => Create(element, MocHostViewModel, Designer, this, Host)).ToList();
        }
    }

    /// <summary>
    /// A palette item that code makes (rather than a palette element): a command of a document, a root of the
    /// replacement palettes, a context palette's root.
    /// </summary>
    public class CustomPaletteItemViewModel : PaletteItemViewModel
    {
    }

    /// <summary>
    /// The default view model factory of the palettes' items: a docked palette item (keywords
    /// <see cref="DockedPaletteViewModel.DockedPaletteItemKeyword"/>) or a context palette item
    /// (<see cref="ContextPaletteItemViewModel.ContextPaletteItemKeyword"/>) for any palette element.
    /// </summary>
    [Export(typeof(IViewModelFactory))]
    [BindsToKeyword(DockedPaletteViewModel.DockedPaletteItemKeyword)]
    [BindsToKeyword(ContextPaletteItemViewModel.ContextPaletteItemKeyword)]
    [BindsToKeyword(PaletteControlViewModel.PaletteItemKeyword)]
    public sealed class PaletteItemViewModelFactory : IViewModelFactory
    {
        /// <inheritdoc />
        public IViewModel CreateViewModel(IEnumerable<BindingKeyword> bindingKeywords)
        {
            var keywords = bindingKeywords.Select(keyword => keyword.ToString()).ToList();
            if (keywords.Contains(new BindingKeyword(DockedPaletteViewModel.DockedPaletteItemKeyword).ToString())
                || keywords.Contains(new BindingKeyword(PaletteControlViewModel.PaletteItemKeyword).ToString()))
            {
                return new DockedPaletteItemViewModel();
            }
            if (keywords.Contains(new BindingKeyword(ContextPaletteItemViewModel.ContextPaletteItemKeyword).ToString()))
            {
                return new ContextPaletteItemViewModel();
            }
            return null;
        }
    }
}
