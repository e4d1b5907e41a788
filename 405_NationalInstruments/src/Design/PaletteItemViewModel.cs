using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using System.Windows;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Basic IPaletteItemViewModel implementation. Has no relationship to any functionality,
    /// it just defines a set of properties that the tree/list views use for drawing.
    /// </summary>
    public class PaletteItemViewModel : ViewModelBase, IPaletteItemViewModel, IPaletteInfoTip
    {
        /// <summary>
        /// Function used to generate this view model's children view models
        /// </summary>
        private Func<ObservableCollection<IPaletteItemViewModel>> _childrenGenerator;

        /// <summary>
        /// A weak reference to our menu item's HostViewModel passed into our function.
        /// Can be null or point to a null target
        /// </summary>
        private WeakReference<IViewModel> _mocHostViewModel;

        private InfoTipProvider _infoTipProvider;

        /// <summary>
        /// Gets or sets the delegate to execute during asynchronous interactions with this user interface element.
        /// <para />
        /// This property is used to provide custom user interface interactions when an item is placed by dragging.
        /// </summary>
        /// <remarks>
        /// If a user begins dragging an item, then this function should be called with a boolean when the item is
        /// dropped.  The boolean should be false if the drag operation should be cancelled.
        /// </remarks>
        public Func<bool, UIPosition, Task> AsyncDraggingAction { get; set; }

        /// <summary>
        /// The list of items underneath this item
        /// </summary>
        private ObservableCollection<IPaletteItemViewModel> _children = new ObservableCollection<IPaletteItemViewModel>();

        // Wraps the children collection. The == null check may trigger the lazy function
        // which will actually fill in the collection
        public ObservableCollection<IPaletteItemViewModel> Children
        {
            // Until MakeLazy is called, _children starts as an empty collection, so this getter
            // returns a non-null list for items that were never made lazy.
            get
            {
                // if our children are null, and we have a childrenFunction, initialize the first time through
                if (_children == null && _childrenGenerator != null)
                {
                    // The generator is called at most once per MakeLazy, because the stored result
                    // makes _children non-null. If the generator returns null, it runs again on
                    // the next get.
                    _children = _childrenGenerator();
                }

                return _children;
            }
            set
            {
                // Assigning here replaces any lazily generated collection. Assigning null while a
                // generator is still stored brings the generator back on the next get.
                _children = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this item supports drag and drop.
        /// <para />
        /// If this property returns true, then the <see cref="AsyncDraggingAction"/> property
        /// will provide custom user interface interactions when an item is dragged and dropped.
        /// </summary>
        public bool HandleDragging => AsyncDraggingAction != null;

        /// <summary>
        /// Gets or sets the <see cref="NationalInstruments.Core.IViewModel"/> for the Menu Origination Context.
        /// </summary>
        public IViewModel MocHostViewModel
        {
            get
            {
                // This stays null when no host was ever set or the host has been collected.
                // Callers such as HelpId must therefore accept a null host.
                IViewModel mocHostViewModel = null;
                // mocHostViewModel can be null or point to a null living target
                _mocHostViewModel?.TryGetTarget(out mocHostViewModel);
                return mocHostViewModel;
            }
            set
            {
                // The first assignment creates the weak reference even when value is null. Later
                // assignments reuse it, so one WeakReference object lives for the item's lifetime.
                if (_mocHostViewModel == null)
                {
                    // if we don't have a weak reference yet, create one
                    _mocHostViewModel = new WeakReference<IViewModel>(value);
                }
                else
                {
                    IViewModel currentTarget = null;
                    _mocHostViewModel.TryGetTarget(out currentTarget);
                    // The reference comparison skips SetTarget when the same host is assigned
                    // again. A collected target compares as null, so assigning null after
                    // collection is also a no-op.
                    if (currentTarget != value)
                    {
                        _mocHostViewModel.SetTarget(value);
                    }
                }
            }
        }

        /// <summary>
        /// Asynchronously begins a user interface interaction for this item.
        /// </summary>
        /// <param name="clickPlacement">True if the display item was clicked to initiate its placement, false if it was drag-dropped.</param>
        /// <returns>A task that completes when the user interface initialization is complete, or a completed task if no interactions were initiated.</returns>
        public Task StartDraggingAsync(bool clickPlacement)
            => AsyncDraggingAction != null ? AsyncDraggingAction(clickPlacement, UIPosition.InvalidPosition) : AsyncHelpers.CompletedTask;

        /// <summary>
        /// Asynchronously begins a user interface interaction for this item placing according to a previous drop-target.
        /// </summary>
        /// <param name="clickPlacement">True if the display item was clicked to initiate its placement, false if it was drag-dropped.</param>
        /// <param name="position">The location in the diagram at which the last target-drop was performed</param>
        /// <returns>A task that completes when the user interface initialization is complete, or a completed task if no interactions were initiated.</returns>
        public Task StartDraggingAsync(bool clickPlacement, UIPosition position)
            => AsyncDraggingAction != null ? AsyncDraggingAction(clickPlacement, position) : AsyncHelpers.CompletedTask;

        #region Bindings

        /// <summary>
        /// Store the windows style image property. Large images if possible, otherwise small
        /// </summary>
        private ImageSource _image;

        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.Image"/> property for this instance.
        /// </summary>
        public const string ImageProperty = "Image";
        /// <summary>
        /// Gets the ImageSource for this ViewModel.
        /// </summary>
        public ImageSource Image
        {
            get { return _image; }
            set
            {
                if (_image != value)
                {
                    _image = value;
                    NotifyPropertyChanged(ImageProperty);
                }
            }
        }

        /// <summary>
        /// Store whether this item can contain sub-items
        /// </summary>
        private bool _isBranch = false;

        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.IsBranch"/> property for this instance.
        /// </summary>
        public const string IsBranchProperty = "IsBranch";

        /// <summary>
        /// Gets a value indicating whether the represented 
        /// Palette item is a Branch Node in the Palette tree (which means it has children/subnodes).
        /// </summary>
        public bool IsBranch
        {
            get { return _isBranch; }
            set
            {
                if (_isBranch != value)
                {
                    _isBranch = value;
                    NotifyPropertyChanged(IsBranchProperty);
                }
            }
        }

        /// <summary>
        /// Store whether this item can be a leaf node
        /// </summary>
        private bool _isLeaf = false;

        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.IsLeaf"/> property for this instance.
        /// </summary>
        public const string IsLeafProperty = "IsLeaf";

        /// <summary>
        /// Gets a value indicating whether the represented Palette 
        /// item is a leaf node in the Palette tree (which means it has no children)
        /// </summary>
        public bool IsLeaf
        {
            get { return _isLeaf; }
            set
            {
                if (_isLeaf != value)
                {
                    _isLeaf = value;
                    NotifyPropertyChanged(IsLeafProperty);
                }
            }
        }

        /// <summary>
        /// Is the item selected
        /// </summary>
        private bool _isSelected = false;
        
        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.IsSelected"/> property for this instance.
        /// </summary>
        public const string IsSelectedProperty = "IsSelected";
        /// <summary>
        /// Gets or sets a value indicating whether this Palette Element is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    NotifyPropertyChanged(IsSelectedProperty);
                }
            }
        }

        /// <summary>
        /// Store the display name for item
        /// </summary>
        private string _name;

        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.Name"/> property for this instance.
        /// </summary>
        public const string NameProperty = "Name";
        /// <summary>
        /// Gets or sets the name to display for this Palette item.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:LocalizableStringsShouldEnterTheStringTable", Justification = "Data-binding property name")]
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    NotifyPropertyChanged(NameProperty);
                }
            }
        }

        /// <summary>
        /// Store the parent item
        /// </summary>
        private IPaletteItemViewModel _parent;

        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.Parent"/> property for this instance.
        /// </summary>
        public const string ParentProperty = "Parent";
        /// <summary>
        /// Gets or sets the parent of this item
        /// </summary>
        public IPaletteItemViewModel Parent
        {
            get { return _parent; }
            set
            {
                if (_parent != value)
                {
                    _parent = value;
                    NotifyPropertyChanged(ParentProperty);
                }
            }
        }

        /// <summary>
        /// Gets a value whether the item will participate in multi-selection.
        /// </summary>
        public virtual bool ParticipatesInMultiSelection => true;

        /// <summary>
        /// Store the short name, name should be used if this string is null or empty.
        /// </summary>
        private string _shortName;

        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.ShortName"/> property for this instance.
        /// </summary>
        public const string ShortNameProperty = "ShortName";
        /// <summary>
        /// Gets or sets the shortened name to be displayed for this Palette item in the tiles view
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }
            set
            {
                if (_shortName != value)
                {
                    _shortName = value;
                    NotifyPropertyChanged(ShortNameProperty);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this pallette item has an overlay icon.
        /// </summary>
        public virtual bool ShowOverlay => false;

        /// <summary>Gets or sets whether the item stands in the palette's top shelf.</summary>
        public bool ShowInTopShelf { get; set; }

        /// <summary>
        /// Gets the number of child items in this palette item
        /// </summary>
        public virtual int NumberOfItemsToDisplay => (Children != null ? Children.Count : 0);

        /// <summary>
        /// Store the target name for item
        /// </summary>
        private string _target;
        
        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.Target"/> property for this instance.
        /// </summary>
        public const string TargetProperty = "Target";
        /// <summary>
        /// Gets the name of the tool represented by this ViewModel.
        /// </summary>
        public string Target
        {
            get { return _target; }
            set
            {
                if (_target != value)
                {
                    _target = value;
                    NotifyPropertyChanged(TargetProperty);
                }
            }
        }

        /// <summary>
        /// The unique Id or "key" of this item
        /// </summary>
        private string _uniqueId;

        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.UniqueId"/> property for this instance.
        /// </summary>
        public const string UniqueIdProperty = "UniqueId";
        /// <summary>
        /// Gets the unique Id or "key" of this item
        /// </summary>
        public string UniqueId
        {
            get { return _uniqueId; }
            set
            {
                if (_uniqueId != value)
                {
                    _uniqueId = value;
                    NotifyPropertyChanged(UniqueIdProperty);
                }
            }
        }

        /// <summary>
        /// The ElementId for this element. This Id is used to uniquely identify the type of item this view model represents.
        /// </summary>
        private string _elementId;

        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.ElementId"/> property for this instance.
        /// </summary>
        public const string ElementIdProperty = "ElementId";
        /// <summary>
        /// Gets or sets the element id.
        /// </summary>
        public string ElementId
        {
            get { return _elementId; }
            set
            {
                if (_elementId != value)
                {
                    _elementId = value;
                    NotifyPropertyChanged(ElementIdProperty);
                }
            }
        }

        /// <summary>
        /// Store whether this element can be a favorite
        /// </summary>
        private bool _canBeAFavorite;

        /// <summary>
        /// The property name for the <see cref="IPaletteItemViewModel.CanBeAFavorite"/> property for this instance.
        /// </summary>
        public const string CanBeAFavoriteProperty = "CanBeAFavorite";
        /// <summary>
        /// Gets or sets whether this element can be a favorite
        /// </summary>
        public bool CanBeAFavorite
        {
            get { return _canBeAFavorite; }
            set
            {
                if (_canBeAFavorite != value)
                {
                    _canBeAFavorite = value;
                    NotifyPropertyChanged(CanBeAFavoriteProperty);
                }
            }
        }
        #endregion

        /// <summary>
        /// Map from a source tree of viewmodels to a destination tree of viewmodels given a conversion function
        /// </summary>
        /// <param name="root">The root of the source viewmodel tree</param>
        /// <param name="conversion">The converter function for producing a viewmodel from its source equivalent</param>
        /// <returns>The destination tree of viewmodels</returns>
        /// <remarks>
        /// This methods will set parents appropriately but doesn't callback unless the different implementations do callbacks on property setting already.
        /// </remarks>
        public static PaletteItemViewModel MapPaletteItemTree(IPaletteItemViewModel root, Func<IPaletteItemViewModel, PaletteItemViewModel> conversion)
        {
            if (root != null)
            {
                var convertedRoot = conversion(root);
                if (root.Children != null)
                {
                    // Recursion converts each source child before it is added, so the destination
                    // tree mirrors the source depth-first. This needs convertedRoot.Children to be
                    // non-null, which holds for an item created with the constructor and never
                    // made lazy.
                    convertedRoot.Children.AddRange(
                        from x in root.Children
                        select MapPaletteItemTree(x, conversion));
                    // The cast requires every child to be a PaletteItemViewModel. That holds here
                    // because MapPaletteItemTree only ever returns that type or null, but a null
                    // child from a null source entry would throw inside the lambda.
                    convertedRoot.Children.Cast<PaletteItemViewModel>().ForEach(x => x.Parent = convertedRoot);
                }
                return convertedRoot;
            }
            else
            {
                // A null root maps to null, so a null entry in a source child list becomes a null
                // child in the destination.
                return null;
            }
        }

        /// <summary>
        /// Performs a general conversion from one IPaletteItemViewModel's properties to the PaletteItemViewModel
        /// This is just a reference implementation to correspond with <see cref="MocHostViewModel"/> on <see cref="MapPaletteItemTree(IPaletteItemViewModel, Func{IPaletteItemViewModel, PaletteItemViewModel})"/>.
        /// </summary>
        /// <param name="viewModel">The view model to copy from</param>
        /// <returns>The converted viewmodel</returns>
        /// <remarks>
        /// Would be nice to just make this a property set of the base-class but the convention for property setting is different in every class.
        /// </remarks>
        public static PaletteItemViewModel ConvertPaletteItem(IPaletteItemViewModel viewModel)
            => new PaletteItemViewModel()
               {
                   Target = viewModel.Target,
                   ElementId = viewModel.ElementId,
                   UniqueId = viewModel.UniqueId,
                   Image = viewModel.Image,
                   Name = viewModel.Name,
                   ShortName = viewModel.ShortName ?? viewModel.Name,
                   IsBranch = viewModel.IsBranch,
                   IsLeaf = viewModel.IsLeaf,
                   MocHostViewModel = viewModel.MocHostViewModel,
               };

        /// <summary>
        /// Assigns a generating function to populate the Children property the first time its get method is called
        /// Setting the property will override any set lazy function and discard the function
        /// </summary>
        /// <param name="childrenGenerator">A function the generates a child collection of palette items</param>
        public void MakeLazy(Func<ObservableCollection<IPaletteItemViewModel>> childrenGenerator)
        {
            // Nulling _children is what arms the lazy path in the Children getter. Without it, the
            // existing empty collection would be returned and the generator would never run.
            _children = null;
            // Passing null here leaves Children null until it is assigned again.
            _childrenGenerator = childrenGenerator;
        }

        /// <summary>
        /// Gets the help id of this item.
        /// </summary>
        public string HelpId
            => ContextPaletteHelper.GetHelpId(ElementId, MocHostViewModel);

        /// <summary>
        /// Gets the info tip provider of this item.
        /// </summary>
        public InfoTipProvider InfoTipProvider
        {
            get
            {
                if (_infoTipProvider == null)
                {
                    // Name is captured once, on first access. A later Name change does not update
                    // the tip text, while HelpId is re-evaluated through the lambda each time it
                    // is needed.
                    _infoTipProvider = new InfoTipProvider(Name, null, () => HelpId, InfoTipBehavior.AlwaysShow);
                }

                return _infoTipProvider;
            }
        }

        /// <summary>
        /// Gets the style of the info tip.
        /// </summary>
        public Style InfoTipStyle => null;
    }
}
