/*
 * Hosts a designer for a distribution document and keeps its list views and the designer's
 * selection tool in step, in both directions. Initialize binds the distribution view model to the
 * edit panel. It then builds one header and one list visual per exported group factory, in
 * ascending weight order. A designer selection change marks the first distribution item's list
 * item selected and switches the pinned configuration pane between item and document tabs. A list
 * selection change deselects removed and selects added elements in the selection tool, then clears
 * the other lists. Clicking blank area deselects everything and shows the document pane, and
 * OnCleanup releases each group view model before the base cleanup.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework.SystemManagement.Design;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interaction logic for DistributionDocumentEditControl.xaml
    /// </summary>
    public sealed partial class DistributionDocumentEditControl
    {
        /// <summary>
        /// Unique identifier of the distribution editor
        /// </summary>
        public const string UniqueId = "NI.ComponentEditor..DistributionDocumentEditor";
        /// <summary>
        /// Identifier in our palette designer
        /// </summary>
        public const string PaletteIdentifier = "DistributionEditor";
        /// <summary>
        /// Construct a new instance. This is used by our package dll to construct an instance.
        /// </summary>
        public DistributionDocumentEditControl()
        {
            InitializeComponent();
            // Registered once in the constructor, so designer selection changes reach
            // HandleSelectionChanged for the whole life of the control.
            AddSelectionChangedHandler(Designer, HandleSelectionChanged);
        }

        private void HandleSelectionChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            // Only SelectionGroupChangedEventArgs carry selected items; any other routed args
            // leave selectedItems null and the handler does nothing.
            var selectionGroupChangedEventArgs = routedEventArgs as SelectionGroupChangedEventArgs;
            var selectedItems = selectionGroupChangedEventArgs?.SelectedItems?.ToList();

            if (selectedItems != null)
            {
                // Only the first distribution item is marked in its list; setting IsSelected on a
                // ListViewItem raises its list's SelectionChanged, which feeds
                // DistributionListView_OnSelectionChanged.
                var firstSelectedDistributionItem = selectedItems.OfType<DistributionItemViewModel>().FirstOrDefault();
                var firstSelectedListItem = firstSelectedDistributionItem?.View.AsType<ListViewItem>();
                if (firstSelectedListItem != null)
                    firstSelectedListItem.IsSelected = true;
                // Runs even when no distribution item is selected, so an empty selection can still
                // bring up the document pane.
                SwitchConfigPaneTabOnSelectionChanged(selectedItems);
            }
        }

        /// <summary>
        /// Does visual element setup after we are constructed and before we are entered.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // The control itself binds to the editor view model, while the edit panel is given the
            // nested distribution view model and its model element before BindToView.
            DataContext = ViewModel;

            var distributionViewModel = ViewModel.DistributionViewModel;
            ViewModelBase.SetViewModel(Designer.EditPanel, distributionViewModel);
            DesignerNodeProperties.SetModelElement(Designer.EditPanel, distributionViewModel.Model);
            distributionViewModel.BindToView(Designer.EditPanel);
            // Must follow the binding above, because CreateGroups asks DistributionViewModel for
            // each group's view model.
            CreateGroups();

            var scrollviewer = VisualTreeWalker.FindVisualChild<ScrollViewer>(PART_LayoutRoot);
            // With CanContentScroll false the scroll viewer scrolls by pixels rather than by whole
            // items.
            scrollviewer.CanContentScroll = false;
        }

        /// <inheritdoc />
        protected override void OnCleanup()
        {
            var distributionGroupModels = ViewModel.DistributionViewModel?.GroupViewModels;

            // The empty fallback covers a distribution view model or group collection that is
            // null.
            foreach (var distributionGroupModel in distributionGroupModels ?? Enumerable.Empty<DistributionGroupViewModel>())
                distributionGroupModel.OnCleanup();

            base.OnCleanup();
        }

        private void CreateGroups()
        {
            // Only the first header gets a top margin of -1; every later header gets 20 to space
            // the groups apart. For example, factories with weights 2, 1 and 3 are laid out as 1,
            // 2, 3, and only the weight-1 header uses -1.
            Thickness addThickness = new Thickness(0, -1, 0, 0);
            var distributionGroupFactories = Host.GetSharedExportedValues<DistributionGroupFactory>();
            var orderedDistributionGroupFactories = distributionGroupFactories.OrderBy(x => x.Weight);
            foreach (var distributionGroupFactory in orderedDistributionGroupFactories)
            {
                var viewModel = ViewModel.DistributionViewModel.GetGroupViewModel(distributionGroupFactory.GroupId);
                var groupVisual = distributionGroupFactory.CreateItemsVisual();
                groupVisual.DataContext = viewModel;
                // Only visuals that are selectors get the selection and mouse handlers; other
                // visuals are still bound and added but never sync selection.
                if (groupVisual.AsType<Selector>() is Selector selector)
                {
                    selector.SelectionChanged += DistributionListView_OnSelectionChanged;
                    selector.PreviewMouseLeftButtonDown += MemberListPreviewMouseLeftButtonDown;
                }
                viewModel.AttachToVisual(groupVisual);
                var groupHeader = distributionGroupFactory.CreateHeader(EditSite, viewModel);
                groupHeader.DataContext = viewModel;
                groupHeader.Margin = addThickness;
                // Header then list for each factory, so _listContainer alternates header and list
                // in weight order; the selection handler later finds the lists among these
                // children by type.
                _listContainer.Children.Add(groupHeader);
                _listContainer.Children.Add(groupVisual);
                addThickness = new Thickness(0, 20, 0, 0);
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            // In order to support command bindings on the command surface when this editor is the active document
            // each group view-model creates its command content as well.
            foreach (var distributionGroupViewModel in ViewModel.DistributionViewModel.GroupViewModels)
                distributionGroupViewModel.CreateCommandContentForDocument(context, document);
        }

        /// <inheritdoc />
        public override DesignerEditControl Designer => _designer;

        /// <summary>
        /// Type safe reference to the view model
        /// </summary>
        public DistributionEditorViewModel ViewModel => (DistributionEditorViewModel)base.ViewModel;

        /// <summary>
        /// Creates the set of tools used in the designer.
        /// </summary>
        /// <returns>Default <see cref="IDesignerToolViewModel"/> to be used in <see cref="Designer"/></returns>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            return new AutoToolViewModel(new Collection<IDesignerToolViewModel>
                {
                    new PlacementViewModel(),
                    new TextToolViewModel(),
                    new SelectionToolViewModel()
                });
        }

        /// <inheritdoc />
        public override string GetDragOverErrorMessage(IDataObject dataObject)
        {
            var result = base.GetDragOverErrorMessage(dataObject);
            // A message from the base wins; the generic cannot-be-placed message is used only when
            // the base returns null or empty.
            if (string.IsNullOrEmpty(result))
                result = LocalizedStrings.DistributionDocument_ItemCannotBePlaced;
            return result;
        }

        /// <inheritdoc />
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            // Only clicks that no child content handled count as a click on blank area.
            if (!e.Handled)
                HandleMouseDownOnBlankArea();
        }

        internal void HandleMouseDownOnBlankArea()
        {
            DeselectAllItems();
            ShowDocumentConfigPane();
        }

        private void DeselectAllItems()
        {
            var selectionTool = SelectionToolViewModel.GetSelectionTool(Designer);
            if (selectionTool != null)
            {
                // Collected before DeselectAll so these list items can still be found and cleared
                // afterwards.
                var selectedListViewItems = GetSelectedListViewItems(selectionTool);
                selectionTool.DeselectAll(true);
                // Since the selection tool may not deselect anything, we manually deselect all list items.
                foreach (var selectedListViewItem in selectedListViewItems)
                    selectedListViewItem.IsSelected = false;
            }
        }

        internal IReadOnlyList<ListViewItem> GetSelectedListViewItems(SelectionToolViewModel selectionTool)
        {
            return GetSelectedListViewItems(
                selectionTool.SelectedItems.OfType<DistributionItemViewModel>());
        }

        private IReadOnlyList<ListViewItem> GetSelectedListViewItems(IEnumerable<IViewModel> selectedItems)
        {
            // Keeps only view models whose view is a ListViewItem that is currently selected.
            return selectedItems.Select(i => i.View.AsType<ListViewItem>()).Where(i => i != null && i.IsSelected).ToList();
        }

        private void SwitchConfigPaneTabOnSelectionChanged(IReadOnlyList<IViewModel> selectedItems)
        {
            var selectedDistributionItems = selectedItems.OfType<DistributionItemViewModel>().ToList();
            // Any distribution item selected shows the item pane; a selection of only other items
            // changes nothing; an empty selection shows the document pane.
            if (selectedDistributionItems.Any())
                ShowItemConfigPane(selectedDistributionItems);
            else if (!selectedItems.Any())
                ShowDocumentConfigPane();
        }

        private void ShowItemConfigPane(IReadOnlyList<DistributionItemViewModel> selectedItemViewModels)
        {
            if (ShowConfigPane(SelectionConfigurationPaneWindowType.WindowId))
            {
                var selectedItems = GetSelectedListViewItems(selectedItemViewModels);
                // Focus goes to the last selected list item, if any is still selected.
                selectedItems.LastOrDefault()?.Focus();
            }
        }

        private void ShowDocumentConfigPane()
        {
            if (ShowConfigPane(DocumentConfigurationPaneWindowType.WindowId))
                Focus();
        }

        private bool ShowConfigPane(Guid toolWindowId)
        {
            // True only when ShouldShowConfigPane agrees and ShowToolWindow returns a window;
            // callers use a false result to skip the focus change.
            return ShouldShowConfigPane(toolWindowId)
                && EditSite.ShowToolWindow(toolWindowId, true) != null;
        }

        private bool ShouldShowConfigPane(Guid toolWindowId)
        {
            // Both panes hinge on the document configuration pane's edit site, which must exist,
            // be pinned and not already show the requested tab; asking for the tab already shown
            // returns false.
            var documentConfigurationPaneEditSite = ToolWindowEditSite.GetEditSite(EditSite, DocumentConfigurationPaneWindowType.WindowId);
            return documentConfigurationPaneEditSite != null
                    && documentConfigurationPaneEditSite.Pinned
                    && documentConfigurationPaneEditSite.SelectedToolWindow != toolWindowId;
        }

        DistributionItemViewModel GetViewModelFromSender(object sender)
        {
            DistributionItemViewModel viewModelFromSender = null;
            // A sender that is not a visual, or whose data context is not a distribution item,
            // yields null.
            var parentVisual = PlatformVisual.CastToVisual(sender);
            if (!parentVisual.IsEmpty)
            {
                viewModelFromSender = parentVisual.DataContext as DistributionItemViewModel;
            }
            return viewModelFromSender;
        }

        private void SelectItem(DistributionItemViewModel viewModel)
        {
            var listViewItem = viewModel?.View.AsType<ListViewItem>();
            if (listViewItem != null)
                listViewItem.IsSelected = true;
        }

        private void MemberListPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var viewModelFromSender = GetViewModelFromSender(sender);
            if (viewModelFromSender != null)
            {
                var selectionTool = SelectionToolViewModel.GetSelectionTool(viewModelFromSender);
                if (selectionTool != null)
                {
                    // The item is selected in its list before the mouse is captured, and capture
                    // goes to the selection tool's view so later mouse input reaches that tool.
                    SelectItem(viewModelFromSender);
                    PlatformMouse.Capture(selectionTool.View.AsFrameworkElement, true);
                }
            }
        }

        private void DistributionListView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectionTool = SelectionToolViewModel.GetSelectionTool(Designer);

            if (selectionTool != null)
            {
                // Removed items are deselected in the selection tool before added ones are
                // selected.
                foreach (var removedItem in e.RemovedItems.OfType<DistributionItemViewModel>())
                    selectionTool.DeselectItem(removedItem.Element);
            }
            var selectedItems = e.AddedItems.OfType<DistributionItemViewModel>();

            if (selectionTool != null)
                foreach (var selectedItem in selectedItems)
                    selectionTool.SelectItem(selectedItem.Element, false);

            // WPF gives a mouseup selection change to listviews with selectionmode="Multiple",
            // which causes the multiple selection row to become highlighted. We disable that
            // selection when more than one listbox has a selected element.
            if (selectedItems.Any())
            {
                // Clearing SelectedItem on the other lists raises their own SelectionChanged with
                // removed items, which in turn deselects those elements in the selection tool.
                foreach (var selector in _listContainer.Children.OfType<Selector>().Where(x => x != sender))
                    selector.SelectedItem = null;
            }
        }

        /// <summary>
        /// Clipboard format used for clipboard operations involving distribution items.
        /// </summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(NationalInstruments.Core.DragDrop.NIDataFormatPrefix + DistributionDocument.PaletteName, LocalizedStrings.DistributionDocument_DistributionClipboardFormatDisplayName);
    }
}
