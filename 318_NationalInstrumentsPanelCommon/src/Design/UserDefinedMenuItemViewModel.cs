using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design {
    /// <summary>
    /// A viewmodel for the MenuItemModel
    /// </summary>
    public class UserDefinedMenuItemViewModel : MenuItemViewModel {
        private readonly ObservableCollection<MenuItemViewModel> _menuItemViewModels = new ObservableCollection<MenuItemViewModel>();
        private bool _isExpanded;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">The model element.</param>
        public UserDefinedMenuItemViewModel(Element model)
            : base(model) {
        }

        /// <summary>
        /// Child view models
        /// </summary>
        public ObservableCollection<MenuItemViewModel> ChildrenMenuItemViewModels { get { return _menuItemViewModels; } }

        /// <summary>
        /// Boolean indicates whether the treeview node is expanded or collapsed
        /// </summary>
        public bool IsExpanded {
            get {
                return _isExpanded;
            }
            set {
                _isExpanded = value;
                NotifyPropertyChanged(nameof(IsExpanded));
            }
        }

        /// <summary>
        /// Determines whether or not the menu item is checked
        /// </summary>
        public bool IsChecked {
            get {
                return Model.IsChecked;
            }
            set {
                // The equality check avoids opening an undo transaction when the value is
                // unchanged.
                if (Model.IsChecked != value) {
                    TransactionManager.TransactUser("Set item IsChecked",
                        () => Model.IsChecked = value);
                }
            }
        }

        /// <summary>
        /// The string shortcut for the menu item
        /// </summary>
        public string Shortcut {
            get {
                return Model.Shortcut;
            }
            set {
                if (Model.Shortcut != value) {
                    TransactionManager.TransactUser("Set item Shortcut",
                        () => Model.Shortcut = value);
                }
            }
        }

        /// <summary>
        /// Get the Model of the element
        /// </summary>
        public new UserDefinedMenuItemModel Model {
            get {
                return (UserDefinedMenuItemModel)base.Model;
            }
        }

        /// <summary>
        ///   Returns the current list of visual children used by the default implementation to track
        ///   which child elements have been added or removed values need to be maintained in.  This
        ///   may return null if the default implementation should not be used entirely.
        /// </summary>
        protected override IList VisualChildrenList {
            get {
                if (ProxiedElement is null) {
                    return null;
                }

                // The proxied element is always the RuntimeMenuItem made by CreateView, so this
                // cast holds whenever a view exists.
                var ric = (RuntimeMenuItem)ProxiedElement;
                return ric.Items;
            }
        }

        /// <summary>
        /// Add item to the menu when a child is dynamically added.
        /// This can happen in many cases including:
        /// 1) Paste of a Model
        /// 2) Adding of a model from the Project
        /// </summary>
        /// <param name="child">Model element to add</param>
        public override void AddChild(IViewElementViewModel child) {
            // The parent view must exist before its item list can be read, because
            // VisualChildrenList returns null without a proxied element.
            UIViewModelHelpers.EnsureViewCreated(this);
            if (child is MenuItemViewModel itemViewModel) {
                UIViewModelHelpers.EnsureViewCreated(itemViewModel);
                
                // Skips children whose view is already in the menu, so a repeated add never
                // inserts the same visual twice.
                if (!VisualChildrenList.Contains(child.View.AsFrameworkElement))
                {
                    // Defaults to appending at the end; a child already tracked in the ordered
                    // list keeps its model position instead.
                    var index = VisualChildrenList.Count;

                    if (_menuItemViewModels.Contains(itemViewModel))
                    {
                        index = _menuItemViewModels.IndexOf(itemViewModel);
                    }

                    VisualChildrenList.Insert(index, PlatformVisual.CastToVisual(itemViewModel.Entry.EditingElement).AsFrameworkElement);
                    child.PostAddedToVisualTree();
                }
            }
        }

        /// <summary>
        /// Called when a new child has been added to the Element
        /// </summary>
        /// <param name="owner">The Element that owns the newly added component.</param>
        /// <param name="newComponent">The newly added component (child).</param>
        /// <param name="insertedAtIndex">The index where the new component was inserted.</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> for the change.</param>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem) {
            // Check that the inserted model is the type we are interested in and its parent
            // is this instance. If the parent is not this one we don't want to add
            if (newComponent is MenuItemModel viewModel && Model == owner) {
                // Find or create the VM for the new instance
                var menuItemViewModel = EditControl.FindOrCreateViewModelForModel(this, viewModel) as MenuItemViewModel;
                // Inserting at the model's index keeps the child view model list in the same order
                // as Model.Components, which AddChild relies on for placement.
                _menuItemViewModels.Insert(insertedAtIndex, menuItemViewModel);
            }

            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        /// <summary>
        /// Called when a component has been removed from an Element.
        /// </summary>
        /// <param name="owner">The Element that formerly owned the removed component.</param>
        /// <param name="oldComponent">The removed component (child).</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> for the change.</param>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem) {
            // Check that the removed model is a menu item - this way we are not removing the 
            // wrong type. Also we check that the parent is this instance.
            if (oldComponent is MenuItemModel menuItem && Model == owner) {
                // Matches by model reference, so every view model wrapping the removed element is
                // dropped.
                _menuItemViewModels.RemoveWhere(viewModel => menuItem == viewModel.Model);
            }

            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }

        /// <summary>
        /// Called when a property of an Element has changed.
        /// </summary>
        /// <param name="modelElement">The Element that changed its property.</param>
        /// <param name="propertyName">The name of the property that was changed.</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> for the change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem) {
            // Only the two properties this view model exposes are forwarded to bindings; all
            // others go to the base handling.
            if (propertyName == nameof(IsChecked) || propertyName == nameof(Shortcut)) {
                NotifyPropertyChanged(propertyName);
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// When the view model is initialized, we populate a list of 
        /// children menu items
        /// </summary>
        protected override void OnInitialized() {
            base.OnInitialized();

            foreach (var component in Model.Components) {
                 // The result is added even when it is not a MenuItemViewModel, in which case a
                 // null entry goes into the list.
                 _menuItemViewModels.Add(EditControl.FindOrCreateViewModelForModel(this, component) as MenuItemViewModel);
            }
        }

        /// <summary>
        /// Creates the RuntimeMenuItem view for this model element
        /// </summary>
        /// <returns>The created view</returns>
        public override object CreateView() {
            return new RuntimeMenuItem();
        }

        /// <summary>
        /// Sets the property symbol with the value provided
        /// </summary>
        /// <param name="identifier">The property symbol</param>
        /// <param name="value">The object to set</param>
        protected override void SetProperty(PropertySymbol identifier, object value) {
            // Property values are dropped entirely when no RuntimeMenuItem view exists yet,
            // including ones the base would handle.
            if (ProxiedElement is RuntimeMenuItem menuItem)
            {
                switch (identifier.Name)
                {
                    case nameof(Shortcut):
                        // We set via CultureInvariantInputGestureText instead of InputGestureText, to prevent menu item from being localized.
                        menuItem.CultureInvariantInputGestureText = (string)value;
                        break;
                    case nameof(IsChecked):
                        menuItem.IsChecked = (bool)value;
                        break;
                    default:
                        base.SetProperty(identifier, value);
                        break;
                }
            }

        }
    }
}
