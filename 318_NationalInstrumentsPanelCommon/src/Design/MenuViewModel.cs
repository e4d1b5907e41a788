/*
 * View model for a menu. It mirrors the model's direct menu item children in an
 * ObservableCollection kept in model order, filled in OnInitialized and updated by ComponentAdded
 * and ComponentRemoved. AddChild inserts each child's editing element into the menu view's Items
 * list at the position the child holds in that collection, so the visual order follows the model.
 * The view is a context menu or a window menu, depending on whether the model is an application
 * menu.
 */
using JetBrains.Annotations;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Element = NationalInstruments.SourceModel.Element;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The ViewModel for MenuDefinition
    /// </summary>
    public class MenuViewModel : LayoutControlViewModel
    {
        /// <summary>
        /// Index i is meant to hold the view model for Model.Components[i]: OnInitialized adds in
        /// component order, and ComponentAdded inserts at the model's index.
        /// </summary>
        private readonly ObservableCollection<MenuItemViewModel> _menuItemViewModels = new ObservableCollection<MenuItemViewModel>();
        /// <summary>
        /// Gets the ChildrenMenuItemViewModels
        /// </summary>
        public ObservableCollection<MenuItemViewModel> ChildrenMenuItemViewModels
        {
            get { return _menuItemViewModels; }
        }

        protected override IList VisualChildrenList
        {
            get
            {
                // This is null when there is no proxied element; otherwise it is the Items list of
                // the menu view.
                return ProxiedElement != null ? ((MenuBase)ProxiedElement).Items : null;
            }
        }

        /// <inheritdoc />
        public MenuViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public override void AddChild([NotNull] IViewElementViewModel child)
        {
            this.EnsureViewCreated();
            if (child is MenuItemViewModel childViewModel)
            {
                // Ensure that the child's views are created before adding the children to the graph
                childViewModel.EnsureViewCreated();
                
                // Guards against inserting the same visual twice when AddChild runs again for a
                // child already in the menu.
                if (!VisualChildrenList.Contains(child.View.AsFrameworkElement))
                {
                    // An untracked child is appended. A tracked child goes in at its collection
                    // index, e.g. index 2 becomes Items index 2, so Insert needs at least two
                    // items already present or it throws.
                    int insertIndex = VisualChildrenList.Count;
                    if (_menuItemViewModels.Contains(childViewModel))
                    {
                        insertIndex = _menuItemViewModels.IndexOf(childViewModel);
                    }
                    VisualChildrenList.Insert(insertIndex, PlatformVisual.CastToVisual(childViewModel.Entry.EditingElement).AsFrameworkElement);
                    
                    child.PostAddedToVisualTree();
                }
            }
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent,
            int insertedAtIndex,
            TransactionItem transactionItem)
        {
            var model = newComponent as MenuItemModel;
            // Only direct children of this menu are tracked; components added under nested items
            // are left to the base.
            if(model != null && Model == owner)
            {
                var viewModel = EditControl.FindOrCreateViewModelForModel(this, model) as MenuItemViewModel;
                _menuItemViewModels.Insert(insertedAtIndex, viewModel);
            }
            
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            var menuItem = oldComponent as MenuItemModel;
            if (menuItem != null && Model == owner)
            {
                // Removal is by model identity rather than index, so every entry hosting that
                // model is dropped.
                _menuItemViewModels.RemoveWhere(viewModel => menuItem == viewModel.Model);
            }

            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // The initial list is built after base initialization, in component order.
            foreach (var child in Model.Components)
            {
                _menuItemViewModels.Add(EditControl.FindOrCreateViewModelForModel(this, child) as MenuItemViewModel);
            }
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            // A non-application menu is edited as a ShellContextMenu, and an application menu as a
            // WindowRuntimeMenu.
            if (!(Model as MenuModel).IsApplicationMenu)
            {
                return new ShellContextMenu();
            }

            return new WindowRuntimeMenu();
        }

        /// <inheritdoc />
        public override bool IsSelectable(PlatformVisual source)
        {
            // The menu container is never selectable from any source; selection is handled by its
            // items.
            return false;
        }

        /// <inheritdoc />
        protected override bool PreserveReparentingChanges(TransactionItem transactionItem)
        {
            return true;
        }
    }
}
