using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

using IElementViewModel = NationalInstruments.Design.IElementViewModel;

namespace NationalInstruments.PanelCommon.Design
{
    public partial class MenuDocumentEditControl : DocumentEditControl
    {
        public const string UniqueId = "NI.PanelCommon.MenuDocumentEditor";
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(Core.DragDrop.NIDataFormatPrefix + MenuDocument.PaletteName, LocalizedStrings.MenuDocument_DisplayName);

        private TreeListViewItem _selectedTreeListViewItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuDocumentEditControl"/> class.
        /// </summary>
        public MenuDocumentEditControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the Designer for this document
        /// </summary>
        public override DesignerEditControl Designer => _designer;

        /// <summary>
        /// Called when [initialize].
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Show warning and error adorners in the designer
            Designer.ShowCompilerWarningAdorners = true;
            Designer.ShowDeploymentWarningAdorners = true;
            Designer.ShowErrorAdorners = true;

            // Initialize the DataContext
            if (DataContext is MenuDefinitionViewModel viewModel)
            {
                viewModel.BindToView(Designer.EditPanel);
            }

            // Initialize MenuSelectionTool
            if (SelectionToolViewModel.GetSelectionTool(Designer) is MenuSelectionToolViewModel menuSelectionTool)
            {
                menuSelectionTool.HideAllAdorners();
                var commandBindings = menuSelectionTool.View.GetCommandBindings();
                // The selection tool's own Paste binding is removed so that Ctrl+V and
                // Shift+Insert reach OnPreviewKeyDown and go through PasteItem, which pastes menu
                // items instead of generic designer content.
                var paseCommandBinding = commandBindings.Cast<CommandBinding>().Where(commandBinding => commandBinding.Command.Equals(DocumentCommands.Paste)).FirstOrDefault();
                if (paseCommandBinding != null)
                {
                    commandBindings.Remove(paseCommandBinding);
                }

                // Arrow-key navigation in the selection tool uses the same visible-order walk as
                // this control, so both skip the children of collapsed items.
                menuSelectionTool.SetGetNextSelectedItemCallBack(GetNextSelectItem);
            }

            // Add menu preview view.
            if (Designer != null)
            {
                var menu = Designer.ViewModel.FindOrCreateViewModelForModel(null, (EditorInfo.Document.Envoy.ReferenceDefinition as MenuDefinition).Menu) as MenuViewModel;
                if (menu != null)
                {
                    UIViewModelHelpers.EnsureViewCreated(menu);
                    var menuView = menu.Entry.ProxiedElement as FrameworkElement;
                    menuView.Visibility = Visibility.Visible;
                    _menuGrid.Children.Add(menuView);
                }
            }

            // start it off as not zoomable.
            ZoomEnabled = false;

            // Test support for Overlay Help
            OverlayHelp.SetProviderVisualId(_menuPreviewPanel, OverlayHelpProviderVisualId.PrimaryContent);
            OverlayHelp.SetTitle(_menuPreviewPanel, LocalizedStrings.MenuDocument_PreviewPaneTitle);
            OverlayHelp.SetId(_menuPreviewPanel, "NI.OverlayHelp:Default.MenuPreviewPane");
        }

        /// <summary>
        /// Creates the content for the PanelRibbon for this Document.
        /// </summary>
        /// <param name="context">The context to use when creating command content.</param>
        /// <param name="document">The document for this content.</param>
        /// <seealso cref="NationalInstruments.Shell.DocumentEditControl.CreateCommandContentForDocument(NationalInstruments.Core.ICommandPresentationContext,NationalInstruments.Shell.Document)" />
        /// <exception cref="System.ArgumentNullException">Either context or document are null.</exception>
        /// <exception cref="System.InvalidOperationException">If this EditControl cannot edit the specified document.</exception>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            using (context.AddDocumentToolBarContent())
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    if (DataContext is MenuDefinitionViewModel menuDefinition)
                    {
                        context.Add(new ShellCommandInstance(MenuDocumentCommands.AddMenuItemCommand, menuDefinition));

                        context.Add(new ShellCommandInstance(
                            DocumentCommands.Delete, menuDefinition)
                        {
                            LabelTitle = LocalizedStrings.MenuCommands_Delete,
                            UniqueId = "NI.MenuDocumentCommands:DeleteMenuItemCommand"
                        });

                        context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem));

                        context.Add(new ShellCommandInstance(MenuDocumentCommands.OutdentCommand, menuDefinition));

                        context.Add(new ShellCommandInstance(MenuDocumentCommands.IndentCommand, menuDefinition));

                        context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem));

                        context.Add(new ShellCommandInstance(MenuDocumentCommands.MoveUpCommand, menuDefinition));

                        context.Add(new ShellCommandInstance(MenuDocumentCommands.MoveDownCommand, menuDefinition));
                    }
                }
            }
        }

        /// <summary>
        /// Returns a created instance of the default tool that this document's view model should have.
        /// </summary>
        /// <returns>
        /// A configured tool that implements <see cref="IDesignerToolViewModel"/>.
        /// </returns>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            return new AutoToolViewModel(new Collection<IDesignerToolViewModel>
            {
                new PlacementViewModel(),
                new MenuSelectionToolViewModel(),
            });
        }

        /// <summary>
        /// Determines whether [can paste item].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [can paste item]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanPasteItem()
        {
            return PlatformClipboard.ContainsData(MenuDocumentEditControl.ClipboardDataFormat);
        }

        /// <summary>
        /// Pastes the item.
        /// </summary>
        /// <returns>Returns <c>true</c> if paste succeeds.</returns>
        protected override bool PasteItem()
        {
            return ((MenuDefinitionViewModel)DataContext).PasteMenuItem();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.UIElement.PreviewKeyUp"/> attached event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPreviewKeyUp(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                var menuDefinitonVM = (MenuDefinitionViewModel)DataContext;
                var parent = menuDefinitonVM.SelectedMenuItemViewModel?.Model.Owner;
                var selectedModelIndex = parent?.Components.IndexOf(menuDefinitonVM.SelectedMenuItemViewModel.Model);

                // Support auto-creating a new item after the selected one at the end of its parent.
                if (selectedModelIndex == null || selectedModelIndex == parent.Components.Count() - 1)
                {
                    MenuDocumentCommands.InsertMenuItemAfterSelectedItem(menuDefinitonVM, true);
                }
                else
                {
                    // Support just select the next item when select in middle of its parent
                    var nextSelectedItem = GetNextSelectItem(true, menuDefinitonVM.SelectedMenuItemViewModel);
                    if (nextSelectedItem != null)
                    {
                        nextSelectedItem.IsMenuItemSelected = true;
                    }
                }

                // Marking the key handled keeps Enter from also reaching the tree and other
                // handlers once an item was inserted or selected.
                e.Handled = true;
            }

            base.OnPreviewKeyUp(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.UIElement.PreviewKeyDown" /> attached event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Paste is matched on both Ctrl+V and Shift+Insert, so the handled state comes from
            // PasteItem; a failed paste leaves the key unhandled for later handlers.
            if ((e.Key == Key.V && (e.KeyboardDevice.Modifiers & ModifierKeys.Control) != 0) ||
                (e.Key == Key.Insert && (e.KeyboardDevice.Modifiers & ModifierKeys.Shift) != 0))
            {
                e.Handled = PasteItem();
            }
            else if (!OnProcessMenuCommandShortcut(e) && e.Key == Key.Tab && !e.Handled)
            {
                // Remap Tab to move through the elements in the TreeListViewItem.
                bool isForward = !KeyboardHelpers.IsShiftKeyDown();

                var nextFocusedElement = GetNextFocusElement(isForward);
                nextFocusedElement?.Focus();

                e.Handled = true;
            }

            if (e.Key == Key.Enter)
            {
                // Enter pushes the focused editor's pending text or shortcut into its binding
                // before OnPreviewKeyUp acts on the selection, so the value is saved before a new
                // item is created or the selection moves.
                ForceCommitValue();
            }

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Performs the move, indent and outdent command shortcuts on the menu.
        /// </summary>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data to inspect for shortcuts and handle the keystrokes for commands.</param>
        /// <returns></returns>
        private bool OnProcessMenuCommandShortcut(KeyEventArgs e)
        {
            // Only Ctrl combinations are treated as commands; without Ctrl, or if the key is
            // already handled, arrow keys fall through to normal navigation.
            if (KeyboardHelpers.IsCtrlKeyDown() == false || e.Handled == true)
            {
                return false;
            }

            var vm = (MenuDefinitionViewModel)DataContext;
            switch (e.Key)
            {
                case Key.Up:
                    {
                        // Remap Ctrl+Up to move the selected item up.
                        MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

                        if (MenuDocumentCommands.CanMoveUp(vm))
                        {
                            MenuDocumentCommands.MoveUp(vm);
                        }

                        // The key is consumed even when the command cannot run, so Ctrl+arrow
                        // never falls back to moving the caret or the tree selection.
                        e.Handled = true;
                        break;
                    }

                case Key.Down:
                    {
                        // Remap Ctrl+Down to move the selected item down.
                        MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

                        if (MenuDocumentCommands.CanMoveDown(vm))
                        {
                            MenuDocumentCommands.MoveDown(vm);
                        }

                        e.Handled = true;
                        break;
                    }

                case Key.Left:
                    {
                        // Remap Ctrl+Left to outdent the selected item.
                        MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

                        if (MenuDocumentCommands.CanOutdent(vm))
                        {
                            MenuDocumentCommands.Outdent(vm);
                        }

                        e.Handled = true;
                        break;
                    }

                case Key.Right:
                    {
                        // Remap Ctrl+Right to indent the selected item.
                        MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

                        if (MenuDocumentCommands.CanIndent(vm))
                        {
                            MenuDocumentCommands.Indent(vm);
                        }

                        e.Handled = true;
                        break;
                    }
            }

            return e.Handled;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // If the last user transaction auto-created a new item on Enter,
                // pressing Escape rolls that transaction back.
                var viewModel = (MenuDefinitionViewModel)DataContext;
                // Only a transaction tagged "CreateMenuItemForEnter" is rolled back, so Escape
                // undoes an item auto-created by Enter and leaves every other edit alone.
                if (viewModel.TransactionManager.UndoStackLastUserTransaction.Tags.OfType<BasicTag>().Any(tag => tag.TagName == "CreateMenuItemForEnter"))
                {
                    viewModel.TransactionManager.RollbackLastCommittedUserTransaction();
                }
            }

            base.OnKeyUp(e);
        }

        /// <summary>
        /// Raises the <see cref="E:FrameworkElement.Loaded" /> routed event when a <see cref="TreeViewItem"/> is loaded.
        /// </summary>
        /// <param name="sender">The sender as a data object.</param>
        /// <param name="routedEventArgs">The event data.</param>
        private void TreeListViewItem_OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Attaches the view model to the TreeListViewItem
            var container = sender as TreeListViewItem;
            if (container != null)
            {
                var viewModel = container.DataContext as MenuItemViewModel;
                if (viewModel != null)
                {
                    ViewModelBase.SetViewModel(container, viewModel);
                    DesignerNodeProperties.SetModelElement(container, viewModel.Model);
                }
            }

            // Need to update alternation indexes for all sibling containers
            OnItemVisibilityChanged(sender, routedEventArgs);
        }

        private void OnItemVisibilityChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            // With no alternation there are no row colors to keep in step, so the walk is skipped.
            if (_menuTreeListView.AlternationCount == 0)
            {
                return;
            }

            if (_menuTreeListView.Items.Count > 0)
            {
                int nextAlternationIndex = 0;
                // Only top-level containers that are visible get an index, so collapsed or hidden
                // rows do not break the stripe pattern; with AlternationCount 2 the visible rows
                // get 0, 1, 0, 1.
                foreach (var childItem in _menuTreeListView.Items)
                {
                    if (_menuTreeListView.ItemContainerGenerator.ContainerFromItem(childItem) is TreeListViewItem childNode && childNode.Visibility == Visibility.Visible)
                    {
                        int alternationIndex = nextAlternationIndex++ % _menuTreeListView.AlternationCount;
                        // The alternation index is set by reflection because the tree computes it
                        // per container, not from what is visible.
                        TreeListViewItem.SetAlternationIndexMethod.Invoke(null, new object[] { childNode, alternationIndex });
                        // Children start at the index after their parent's, so a parent with index
                        // 0 gives its first child 1 and the stripes keep alternating down the
                        // expanded rows.
                        childNode.SetAlternationIndexes((alternationIndex + 1) % _menuTreeListView.AlternationCount);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps track of the selected TreeListViewItem and gives it keyboard focus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TreeListViewItem_OnSelected(object sender, RoutedEventArgs e)
        {
            if (sender is TreeListViewItem treeListViewItem && treeListViewItem.IsSelected == true)
            {
                _selectedTreeListViewItem = treeListViewItem;
                // Focus is only taken when it is not already inside the row, so selecting by
                // clicking a text box does not pull focus away from that text box.
                if (_selectedTreeListViewItem.IsKeyboardFocusWithin == false)
                {
                    _selectedTreeListViewItem.Focus();
                }
            }
        }

        /// <summary>
        /// Called when [handle create context menu].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnHandleCreateContextMenu(object sender, MouseButtonEventArgs e)
        {
            var originalSource = PlatformVisual.CastToVisual(e.GetOriginalSource());
            var args = new CreateContextMenuRoutedEventArgs(originalSource, new UIPosition(originalSource, e));
            var menuDefinition = DataContext as MenuDefinitionViewModel;

            if (menuDefinition != null)
            {
                args.AddCommands(new ICommandEx[]
                {
                    new ShellCommandInstance(MenuDocumentCommands.InsertMenuItemCommand, menuDefinition),
                    new ShellCommandInstance(DocumentCommands.Delete, menuDefinition),
                    new ShellCommandInstance(CommandHelpers.SeparatorItem),
                    new ShellCommandInstance(MenuDocumentCommands.MoveUpCommand, menuDefinition),
                    new ShellCommandInstance(MenuDocumentCommands.MoveDownCommand, menuDefinition),
                    new ShellCommandInstance(CommandHelpers.SeparatorItem),
                    new ShellCommandInstance(MenuDocumentCommands.IndentCommand, menuDefinition),
                    new ShellCommandInstance(MenuDocumentCommands.OutdentCommand, menuDefinition),
                });
            }

            // A handler may supply its own menu manager through the event args; otherwise a popup
            // manager is built for the clicked element and current selection.
            var menuManager = args.MenuManager ?? new PopupMenuManager(originalSource, args.Selection);
            menuManager.AddContextMenuCommands(args.CommandVisualFactoryPairs);
            e.Handled = menuManager.DisplayPopup(originalSource, args);
        }

        private void PART_ItemTypeComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var itemTypeCombobox = sender as ShellComboBox;
            var viewModel = DataContext as MenuDefinitionViewModel;
            var menuItemViewModel = itemTypeCombobox?.DataContext as MenuItemViewModel;

            if (menuItemViewModel != null && viewModel != null)
            {
                // Index 0 is "Menu Item" and every other index is "Separator", matching the order
                // of the ComboBoxItems in the cell template.
                Type itemType = itemTypeCombobox.SelectedIndex == 0 ?
                    typeof(UserDefinedMenuItemModel) : typeof(MenuSeparatorModel);

                // The type is switched only when it really changes, so loading the combo box or
                // reselecting the current type does not rebuild the item.
                if (itemType != menuItemViewModel.Model.GetType())
                {
                    menuItemViewModel.SwitchToType(itemType);
                }
            }
        }

        private void PART_ThinTextBoxItemName_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Forces focus on the item name ThinTextBox when created.
            var itemNameThinTextBox = sender as ThinTextBox;
            if (itemNameThinTextBox != null)
            {
                var UserDefinedMenuItemViewModel = itemNameThinTextBox.DataContext as UserDefinedMenuItemViewModel;
                var menuDefinition = DataContext as MenuDefinitionViewModel;

                if (UserDefinedMenuItemViewModel != null
                    && UserDefinedMenuItemViewModel.IsMenuItemSelected && menuDefinition != null && menuDefinition.IsMenuItemNameFocusedOnCreated)
                {
                    // The flag is cleared first so that only the one newly created item grabs
                    // focus; rows that load later through scrolling or expanding leave focus
                    // alone.
                    menuDefinition.IsMenuItemNameFocusedOnCreated = false;
                    itemNameThinTextBox.Focus();
                }
            }
        }

        private void TreeListViewItem_OnKeyDown(object sender, KeyEventArgs e)
        {
            var vm = (MenuDefinitionViewModel)DataContext;

            MenuItemViewModel nextseletedItem = null;
            switch (e.Key)
            {
                case Key.Up:
                    {
                        nextseletedItem = GetNextSelectItem(false, vm.SelectedMenuItemViewModel);
                        break;
                    }

                case Key.Down:
                    {
                        nextseletedItem = GetNextSelectItem(true, vm.SelectedMenuItemViewModel);
                        break;
                    }
            }

            // Keys other than Up and Down, and moves past either end of the list, leave the event
            // unhandled so the tree keeps its default behavior.
            if (nextseletedItem != null)
            {
                nextseletedItem.IsMenuItemSelected = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Gets the next select item.
        /// </summary>
        /// <param name="isForward">if set to <c>true</c> [is forward].</param>
        /// <param name="currentSelectedItemViewModel">The current selected item view model.</param>
        /// <returns></returns>
        private MenuItemViewModel GetNextSelectItem(bool isForward, IElementViewModel currentSelectedItemViewModel)
        {
            var visibleItems = GetAllVisibleMenuItems();
            // An item not in the visible list gives index -1; forward then picks the first visible
            // item and backward picks nothing.
            int index = visibleItems.IndexOf(currentSelectedItemViewModel);
            MenuItemViewModel nextItem = null;
            if (isForward)
            {
                // Moving never wraps: forward from the last visible item or backward from the
                // first returns null.
                if (index < visibleItems.Count - 1)
                {
                    nextItem = visibleItems.ElementAt(index + 1);
                }
            }
            else
            {
                if (index > 0)
                {
                    nextItem = visibleItems.ElementAt(index - 1);
                }
            }

            return nextItem;
        }

        /// <summary>
        /// Gets all the current visible menu items in menu.
        /// </summary>
        /// <returns></returns>
        private List<MenuItemViewModel> GetAllVisibleMenuItems()
        {
            var outType = new List<MenuItemViewModel>();
            var menuItemViewModel = ((MenuDefinitionViewModel)DataContext).MenuViewModel;
            // The result lists items in display order, depth first, with each parent before its
            // children.
            foreach (var item in menuItemViewModel.ChildrenMenuItemViewModels)
            {
                GetVisibleMenuItems(item, outType);
            }

            return outType;
        }

        /// <summary>
        /// Gets all the visible data from menu.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="outItems">The out items.</param>
        private void GetVisibleMenuItems(MenuItemViewModel item, List<MenuItemViewModel> outItems)
        {
            outItems.Add(item);
            // Children are included only under expanded user-defined items, because separators
            // have no children and collapsed children are not on screen.
            if (item is UserDefinedMenuItemViewModel UserDeifineditem && UserDeifineditem.IsExpanded)
            {
                foreach (var subMenu in UserDeifineditem.ChildrenMenuItemViewModels)
                {
                    GetVisibleMenuItems(subMenu, outItems);
                }
            }
        }

        /// <summary>
        /// Gets the next focus element for Tabbing into the TreeListViewItem.
        /// </summary>
        /// <param name="isForward">if set to <c>true</c> [is forward].</param>
        /// <returns></returns>
        private FrameworkElement GetNextFocusElement(bool isForward)
        {
            FrameworkElement nextFocusedElement = null;
            if (_selectedTreeListViewItem != null)
            {
                var focusedElements = GetFocusElementsFromSelectedTreeViewListItem();

                // If none of the row's editors has focus the index stays -1, so Tab forward lands
                // on the first editor and Shift+Tab falls through to the previous item.
                int focusedElementIndex = -1;
                for (int i = 0; i < focusedElements.Count; ++i)
                {
                    if (focusedElements[i] != null && focusedElements[i].IsFocused)
                    {
                        focusedElementIndex = i;
                        break;
                    }
                }

                focusedElementIndex = isForward ? focusedElementIndex + 1 : focusedElementIndex - 1;

                // Stepping past either end of the row's editors moves the selection to the
                // neighboring visible item and enters it at its first editor going forward or its
                // last going backward.
                if (focusedElementIndex > -1 && focusedElementIndex < focusedElements.Count)
                {
                    nextFocusedElement = focusedElements[focusedElementIndex];
                }
                else
                {
                    var menuDefinitionVM = (MenuDefinitionViewModel)DataContext;
                    var nextSeletedItem = GetNextSelectItem(isForward, menuDefinitionVM.SelectedMenuItemViewModel);
                    if (nextSeletedItem != null)
                    {
                        nextSeletedItem.IsMenuItemSelected = true;
                        // This list is read after the selection changes and relies on the Selected
                        // handler having already updated _selectedTreeListViewItem; if the new row
                        // is a separator the list is empty and no editor is focused.
                        var newFocusedElements = GetFocusElementsFromSelectedTreeViewListItem();
                        if (newFocusedElements.Any())
                        {
                            int newFocusedElementIndex = isForward ? 0 : newFocusedElements.Count - 1;
                            nextFocusedElement = newFocusedElements[newFocusedElementIndex];
                        }
                    }
                }
            }

            return nextFocusedElement;
        }

        /// <summary>
        /// Get focusableUIElement from the selected treeviewItem.
        /// </summary>
        internal List<FrameworkElement> GetFocusElementsFromSelectedTreeViewListItem()
        {
            var elements = new List<FrameworkElement>();
            // Only user-defined items have name, tag and shortcut editors; separators and rows
            // whose template has not been applied give an empty list.
            if (((MenuDefinitionViewModel)DataContext).SelectedMenuItemViewModel is UserDefinedMenuItemViewModel && _selectedTreeListViewItem != null && _selectedTreeListViewItem.Template != null)
            {
                var treeListViewHeader = _selectedTreeListViewItem.Template.FindName(@"PART_Header", _selectedTreeListViewItem) as GridViewRowPresenter;
                if (treeListViewHeader != null)
                {
                    var ContentPresenters = treeListViewHeader.FindVisualChildren<ContentPresenter>().ToList();
                    // The first three presenters are taken as the name, tag and shortcut cells in
                    // column order; the type combo box in the fourth column is left out of Tab
                    // order.
                    if (ContentPresenters.Count >= 3)
                    {
                        // An entry can be null when a cell template has not produced the named
                        // part; callers skip null entries when looking for the focused one.
                        elements.Add(treeListViewHeader.Columns[0].CellTemplate.FindName(@"PART_ThinTextBoxItemName", ContentPresenters[0]) as FrameworkElement);
                        elements.Add(treeListViewHeader.Columns[1].CellTemplate.FindName(@"PART_ThinTextBoxItemTag", ContentPresenters[1]) as FrameworkElement);
                        elements.Add(treeListViewHeader.Columns[2].CellTemplate.FindName(@"PART_ShortcutEditor", ContentPresenters[2]) as FrameworkElement);
                    }
                }
            }

            return elements;
        }

        /// <summary>
        /// Forces to update the binding.
        /// There is funky with some UIElements where the binding
        /// does not update presumeably from the FrameworkElement currently losing focus.
        /// We need to force it to Update.
        /// </summary>
        private void ForceCommitValue()
        {
            var textboxElement = Keyboard.FocusedElement as ThinTextBox;
            var shortcutEditor = Keyboard.FocusedElement as ShortcutEditor;
            // Only one of the two editor types can have focus; a shortcut editor commits its
            // Shortcut binding and a thin text box commits its Text binding.
            if (shortcutEditor != null)
            {
                var binding = shortcutEditor.GetBindingExpression(ShortcutEditor.ShortcutProperty);
                if (binding != null)
                {
                    binding.UpdateSource();
                }

                return;
            }

            if (textboxElement != null)
            {
                var bindingExpression = textboxElement.GetBindingExpression(TextBox.TextProperty);
                if (bindingExpression != null)
                {
                    bindingExpression.UpdateSource();
                }
            }
        }
    }
}
