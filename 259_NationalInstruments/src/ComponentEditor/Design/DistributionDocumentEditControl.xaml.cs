/*
 * Hosts the editor for a distribution document. Initialize builds one header and one body visual
 * for each exported group factory, in order of weight, and wires up delete, the anchor-link panel,
 * scroll forwarding and the switching of configuration panes. Selection works in one of two modes,
 * chosen by the UX-improvements feature toggle. With the toggle on, the selection is the
 * _selectedItems list, which NotifySelectionChanged replaces and then announces on the Designer.
 * With the toggle off, a SelectionToolViewModel owns the selection, and list-view item IsSelected
 * state is mirrored to and from it by HandleSelectionChanged and
 * DistributionListView_OnSelectionChanged. IsProcessingSelectionChanged, set by a SelectionChange
 * scope, stops re-entrant selection notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Edit control that displays and edits the content of a distribution document.
    /// </summary>
    public sealed partial class DistributionDocumentEditControl : DocumentEditControl
    {
        /// <summary>
        /// The unique Id.
        /// </summary>
        public const string UniqueId = "NI.ComponentEditor..DistributionDocumentEditor";

        /// <summary>
        /// The Palette Identifier.
        /// </summary>
        public const string PaletteIdentifier = "DistributionEditor";

        /// <summary>
        /// Data format used for clipboard operations in Distribution Editor.
        /// </summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(
            NationalInstruments.Core.DragDrop.NIDataFormatPrefix + DistributionDocument.PaletteName,
            LocalizedStrings.DistributionDocument_DistributionClipboardFormatDisplayName);

        /// <summary>
        /// Holds the selection only when the UX-improvements toggle is on. NotifySelectionChanged
        /// replaces it with a new list rather than changing it in place.
        /// </summary>
        private List<DistributionItemViewModel> _selectedItems;

        /// <summary>
        /// Null when Document is not a DistributionDocument, which is why OnUnloaded uses a
        /// null-conditional call.
        /// </summary>
        private DistributionDocument DistributionDocument => Document as DistributionDocument;

        /// <summary>
        /// True only while a SelectionChange scope is open in RaiseSelectionChangeEvent.
        /// NotifySelectionChanged returns early while it is set.
        /// </summary>
        private bool IsProcessingSelectionChanged { get; set; }

        /// <summary>
        /// Gets the currently selected UI elements.
        /// </summary>
        public IReadOnlyList<DistributionItemViewModel> SelectedItems
        {
            // With the toggle on, returns the stored list itself. With it off, builds a new list
            // on every read from the selection tool's items that are DistributionItemViewModel, or
            // an empty list when no selection tool is found on the Designer. Callers never receive
            // null in either mode.
            get
            {
                if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
                {
                    return _selectedItems;
                }
                else
                {
                    return SelectionToolViewModel.GetSelectionTool(Designer)?.SelectedItems
                        .OfType<DistributionItemViewModel>().ToList() ?? new List<DistributionItemViewModel>();
                }
            }
        }

        /// <summary>
        /// All UI elements which can be selected using the selection tool.
        /// </summary>
        private readonly IList<Selector> _allSelectorsInDocument = new List<Selector>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionDocumentEditControl"/> class.
        /// </summary>
        public DistributionDocumentEditControl()
        {
            InitializeComponent();

            // Set before anything can read SelectedItems, so the toggle-on path never returns
            // null.
            _selectedItems = new List<DistributionItemViewModel>();

            if (!ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                // The routed selection-changed handler is registered only in selection-tool mode;
                // the toggle-on path publishes selection itself through NotifySelectionChanged.
                AddSelectionChangedHandler(Designer, HandleSelectionChanged);
            }
        }

        /// <summary>
        /// Mirrors the selection tool's selection onto list-view items. Items outside the new
        /// selection are deselected, items in it are selected, and then the configuration pane is
        /// switched. Events that are not SelectionGroupChangedEventArgs are ignored.
        /// </summary>
        private void HandleSelectionChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            // This manages visuals selected using SelectionTool only.
            if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                return;
            }

            // The pattern fails when SelectedItems is null, so a null selection leaves the list
            // views as they are.
            if (routedEventArgs is SelectionGroupChangedEventArgs args
                && args.SelectedItems?.ToList() is List<IViewModel> viewModels)
            {
                var listViewItems = GetListViewItemsFromViewModels(viewModels);
                // Deselecting first, with the new items excluded, keeps items that stay selected
                // from being turned off and then on again, which would fire two extra
                // SelectionChanged events.
                DeselectAllListViewItemsExcept(listViewItems);
                SelectListViewItems(listViewItems);

                SwitchConfigPaneTabOnSelectionChanged();
            }
        }

        /// <summary>
        /// Maps each view model to its view as a ListViewItem. Entries for which AsType yields null
        /// are dropped, so the result can be shorter than the input.
        /// </summary>
        private IReadOnlyList<ListViewItem> GetListViewItemsFromViewModels(
            IEnumerable<IViewModel> viewModels)
        {
            return viewModels.Select(x => x.View.AsType<ListViewItem>())
                .Where(x => x != null)
                .ToList();
        }

        /// <summary>
        /// Gathers the selected DistributionItemViewModel entries of every registered ListView,
        /// maps them to their containers, removes the excluded ones and clears the rest. Example:
        /// list A has {a1, a2} selected and the excluded set is {a2}; only a1 is cleared. Selectors
        /// that are not ListView are skipped by OfType, which the assert flags.
        /// </summary>
        private void DeselectAllListViewItemsExcept(IEnumerable<ListViewItem> excludedItems)
        {
            Log.Assert(
                0xDB29B302u,
                _allSelectorsInDocument.All(s => s is ListView),
                "This document currently only supports Selector content of type ListView");

            var viewModelsToDeselect = _allSelectorsInDocument
                .OfType<ListView>().SelectMany(list => list.SelectedItems.OfType<DistributionItemViewModel>());

            var itemsToDeselect = GetListViewItemsFromViewModels(viewModelsToDeselect)
                .Except(excludedItems);

            DeselectListViewItems(itemsToDeselect);
        }

        private void DeselectListViewItems(IEnumerable<ListViewItem> items)
        {
            // Only items whose state actually changes are touched. Setting IsSelected on a
            // ListViewItem raises the ListView's SelectionChanged, which is forwarded to the
            // selection tool.
            foreach (var selectedItem in items.Where(x => x.IsSelected))
            {
                selectedItem.IsSelected = false;
            }
        }

        private void SelectListViewItems(IEnumerable<ListViewItem> items)
        {
            // As in DeselectListViewItems, already-selected items are skipped so that no redundant
            // SelectionChanged events reach the selection tool.
            foreach (var selectedItem in items.Where(x => !x.IsSelected))
            {
                selectedItem.IsSelected = true;
            }
        }

        /// <inheritdoc cref="DocumentEditControl.Initialize"/>
        protected override void Initialize()
        {
            base.Initialize();

            // The view model is bound before CreateGroups, because group creation looks up group
            // view models through ViewModel.DistributionViewModel.
            DataContext = ViewModel;
            var distributionViewModel = ViewModel.DistributionViewModel;
            // The distribution view model and its model element are attached to Designer.EditPanel
            // so that designer lookups from that panel resolve to this document.
            ViewModelBase.SetViewModel(Designer.EditPanel, distributionViewModel);
            DesignerNodeProperties.SetModelElement(Designer.EditPanel, (Element)distributionViewModel.Model);
            distributionViewModel.BindToView(Designer.EditPanel);

            CreateGroups();

            if (ComponentEditorFeatureToggles.IsDistributionDocumentAnchorPanelEnabled)
            {
                CreateAnchorLinkPanel();
            }

            // If the blank area of the visual does not scroll, we cannot listen for scroll events on that visual (e.g. Grid).
            // That is why we need to the visual tree for the scrollviewer without owning component.
            PART_LayoutRoot.FindVisualChild<ScrollViewer>().CanContentScroll = false;

            if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                // The Delete command is bound on this control, so HandleDelete receives this
                // control as sender. The Delete key is bound on the Designer, and both exist only
                // in toggle-on mode.
                CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.Delete, HandleDelete, CanDelete));
                CommandExtensions.GetInputBindings(Designer).Add(new KeyBinding(DocumentCommands.Delete, new KeyGesture(Key.Delete)));
            }

            // Loaded can fire more than once if the control is unloaded and shown again. Each
            // time, the current selection is re-published so the configuration pane matches it.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            RaiseSelectionChangeEvent();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Clears any alert the document is showing when the editor leaves the visual tree.
            DistributionDocument?.RemoveExistingAlert();
        }

        /// <inheritdoc cref="DocumentEditControl.OnCleanup"/>
        protected override void OnCleanup()
        {
            // NOTE: we need to clears the selection relative to the Group as, when tearing down the application,
            // the Selection Tool ViewModel gets removed before the distribution group ViewModel.
            // Removing distribution group ViewModel causes a visual error but it is not critical.
            foreach (var groupViewModel in ViewModel.DistributionViewModel?.GroupViewModels ?? Enumerable.Empty<DistributionGroupViewModel>())
            {
                // Each group view model cleans up before the anchor panel and the base class.
                groupViewModel.OnCleanup();
            }

            // Called whether or not CreateAnchorLinkPanel ran in Initialize.
            ViewModel.AnchorLinkPanelViewModel.OnCleanup(EditSite);

            base.OnCleanup();
        }

        private void CreateGroups()
        {
            // Only the first group shows a separator
            bool firstGroup = true;
            // Factories are ordered by ascending Weight, and OrderBy keeps export order for equal
            // weights. Example: weights 10, 20 and 5 give the order 5, 10, 20, and the factory
            // with weight 5 gets the first-group layout.
            foreach (DistributionGroupFactory groupFactory in Host.GetSharedExportedValues<DistributionGroupFactory>().OrderBy(x => x.Weight))
            {
                // Each factory's GroupId selects the group view model that drives that group's
                // header and body.
                DistributionGroupViewModel groupViewModel = ViewModel.DistributionViewModel.GetGroupViewModel(groupFactory.GroupId);

                PlatformVisual body = CreateGroupBody(groupFactory, groupViewModel);
                Control header = CreateGroupHeader(groupFactory, groupViewModel);
                AddGroupToView(body, header, firstGroup);

                firstGroup = false;
            }
        }

        private PlatformVisual CreateGroupBody(DistributionGroupFactory groupFactory, DistributionGroupViewModel groupViewModel)
        {
            // The factory builds the body visual, and its DataContext is set before AttachToVisual
            // so the group view model sees a bound visual.
            PlatformVisual body = groupFactory.CreateItemsVisual(EditSite);
            body.DataContext = groupViewModel;

            if (!ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                // In selection-tool mode, only bodies that are a Selector take part in selection.
                // Other bodies are never registered, so DeselectAllListViewItemsExcept never
                // clears them.
                if (body.AsType<Selector>() is Selector list)
                {
                    _allSelectorsInDocument.Add(list);
                    list.SelectionChanged += DistributionListView_OnSelectionChanged;
                    // A preview handler runs before the list handles the click, so the selection
                    // can be reset before the list applies the clicked item.
                    list.PreviewMouseLeftButtonDown += MemberListPreviewMouseLeftButtonDown;
                }
            }

            groupViewModel.AttachToVisual(body);

            return body;
        }

        private Control CreateGroupHeader(DistributionGroupFactory groupFactory, DistributionGroupViewModel groupViewModel)
        {
            Control header = groupFactory.CreateHeader(groupViewModel);
            header.DataContext = groupViewModel;
            return header;
        }

        /// <summary>
        /// With the toggle on, header and body are stacked inside a Border. The first group has no
        /// top border, a 40 top margin on the border and no stack margin. Each later group gets a
        /// 2-pixel top border line, a 20 top margin on the border and a 40 top margin on the stack.
        /// With the toggle off, a plain vertical stack is used, with a top margin of -1 for the
        /// first group and 20 for later ones.
        /// </summary>
        private void AddGroupToView(PlatformVisual body, Control header, bool firstGroup)
        {
            if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                var box = new StackPanel
                {
                    Margin = firstGroup ? new SMThickness(0) : new SMThickness(0, 40, 0, 0),
                };

                box.Children.Add(header);
                box.Children.Add(body);

                _listContainer.Children.Add(new Border
                {
                    Background = PlatformBrushes.Transparent,
                    BorderBrush = PlatformBrushes.NIGrayCool81Brush,
                    BorderThickness = firstGroup ? new Thickness(0) : new Thickness(0, 2, 0, 0),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    Margin = firstGroup ? new Thickness(30, 40, 30, 20) : new Thickness(30, 20, 30, 20),
                    Child = box,
                });
            }
            else
            {
                var box = new StackPanel
                {
                    Orientation = Orientation.Vertical
                };

                box.Margin = firstGroup ? new SMThickness(0, -1, 0, 0) : new SMThickness(0, 20, 0, 0);
                box.Children.Add(header);
                box.Children.Add(body);

                _listContainer.Children.Add(box);
            }
        }

        private void CreateAnchorLinkPanel()
        {
            // The panel view model is initialized with the panel before the panel enters the
            // container.
            var anchorLinkPanel = new DistributionAnchorLinkPanel();
            ViewModel.AnchorLinkPanelViewModel.Initialize(EditSite, anchorLinkPanel);

            _anchorLinksContainer.Children.Add(anchorLinkPanel);
            // Mouse-wheel input over the anchor panel is redirected to the document's scroll
            // viewer.
            _anchorLinksContainer.MouseWheel += OnAnchorLinkPanelMouseWheel;
            // LayoutUpdated fires after every layout pass, so the scroll columns follow the
            // designer's scrollbars as their visibility changes.
            Designer.ScrollViewer.LayoutUpdated += OnScrollViewerLayoutUpdated;
        }

        private void OnScrollViewerLayoutUpdated(object sender, EventArgs e)
        {
            // Each scroll column is 19 pixels while the matching scrollbar is visible and
            // collapses to 0 otherwise, recomputed on every layout pass.
            VerticalScrollColumn.Width = Designer.ScrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible
                ? new GridLength(19, GridUnitType.Pixel)
                : new GridLength(0);

            HorizontalScrollColumn.Height = Designer.ScrollViewer.ComputedHorizontalScrollBarVisibility == Visibility.Visible
                ? new GridLength(19, GridUnitType.Pixel)
                : new GridLength(0);
        }

        private void OnAnchorLinkPanelMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marking the original event handled stops it from bubbling further, so only the
            // forwarded copy takes effect.
            e.Handled = true;
            ForwardScrollEventToDesignerScrollViewer(e);
        }

        private void ForwardScrollEventToDesignerScrollViewer(MouseWheelEventArgs e)
        {
            // A new args object is built with the same device, timestamp and delta. RoutedEvent
            // must be set before RaiseEvent, which rejects args that have none.
            var forwardedEvent = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            forwardedEvent.RoutedEvent = MouseWheelEvent;
            Designer.ScrollViewer.RaiseEvent(forwardedEvent);
        }

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Shell.Document document)
        {
            base.CreateCommandContentForDocument(context, document);
            // Each group adds its own commands after the base content and before the zoom control.
            foreach (var viewModel in ViewModel.DistributionViewModel.GroupViewModels)
            {
                viewModel.CreateCommandContentForDocument(context, document);
            }
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                // The zoom control is placed in the right-hand group of the document toolbar; the
                // using blocks close each content scope.
                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    context.Add(DocumentCommands.Zoom, ZoomControlFactory.ForToolBar);
                }
            }
        }

        /// <inheritdoc />
        public override DesignerEditControl Designer => _designer;

        /// <summary>
        /// Gets the view model.
        /// </summary>
        internal DistributionEditorViewModel ViewModel => (DistributionEditorViewModel)base.ViewModel;

        /// <inheritdoc />
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            Collection<IDesignerToolViewModel> tools = new Collection<IDesignerToolViewModel>
            {
                new PlacementViewModel(),
                new TextToolViewModel()
            };
            // With the toggle on, no selection tool is created, so the selection exists only in
            // _selectedItems.
            if (!ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                tools.Add(new SelectionToolViewModel());
            }
            return new AutoToolViewModel(tools);
        }

        /// <inheritdoc />
        public override string GetDragOverErrorMessage(IDataObject dataObject)
        {
            string errorMessage = base.GetDragOverErrorMessage(dataObject);

            // A null or empty message from the base is replaced with the generic "cannot be
            // placed" text, so this override never returns an empty message.
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = LocalizedStrings.DistributionDocument_ItemCannotBePlaced;
            }

            return errorMessage;
        }

        /// <summary>
        /// Inserts commands into the lower part of the context menu to be displayed when the context menu is requested.
        /// </summary>
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                // The remove entry is added only in toggle-on mode, when the context is
                // menu-creation args, when no Delete entry is already present, and when something
                // is selected. Multiple-selection menus are allowed so the entry applies to the
                // whole selection.
                if (context is CreateContextMenuRoutedEventArgs args
                    && !HasDeleteCommand(args)
                    && SelectedItems.Any())
                {
                    var shellCommandInstance = new ShellCommandInstance(DocumentCommands.Delete) { LabelTitle = LocalizedStrings.Commands_RemoveDistributionContent };
                    args.Add(shellCommandInstance);
                    args.AllowMultipleSelectionContextMenu = true;
                }
            }
        }

        private void CanDelete(object sender, CanExecuteRoutedEventArgs args)
        {
            // Delete is disabled when there is no view model or when any document permission lacks
            // Modify.
            args.CanExecute = ViewModel != null && !ViewModel.DocumentPermissions.AnyLackPermission(EnvoyPermissions.Modify);
        }

        private static void HandleDelete(object sender, ExecutedRoutedEventArgs args)
        {
            // ToList copies the selection before deleting, so deletions that change the selection
            // do not affect the loop.
            if (sender is DistributionDocumentEditControl distributionDocumentEditControl
                && distributionDocumentEditControl.SelectedItems?.ToList() is List<DistributionItemViewModel> selectedItems
                && selectedItems.Any())
            {
                // All deletions share one user transaction named "Delete" and a single
                // DeleteContext holding every selected item, and the transaction commits once at
                // the end.
                using (var transaction =
                       distributionDocumentEditControl.ViewModel.DistributionViewModel.TransactionManager.BeginTransaction(
                           "Delete", TransactionPurpose.User))
                {
                    var context = new DeleteContext(selectedItems);

                    foreach (var item in selectedItems)
                    {
                        item.Delete(context);
                    }

                    transaction.Commit();
                }
            }
        }

        private static bool HasDeleteCommand(CreateContextMenuRoutedEventArgs args)
        {
            return args.CurrentCommands.Any(c => c.AreEqual(DocumentCommands.Delete));
        }

        /// <inheritdoc />
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            // A click whose original source has the editor or a group view model as its
            // DataContext counts as a click on blank area.
            if (IsBlankArea(e.OriginalSource as FrameworkElement))
            {
                HandleMouseDownOnBlankArea();
            }
        }

        internal static bool IsBlankArea(FrameworkElement element)
        {
            // A null element makes both checks false, so a missing source is not treated as blank
            // area.
            return element?.DataContext is DistributionEditorViewModel || element?.DataContext is DistributionGroupViewModel;
        }

        internal void HandleMouseDownOnBlankArea()
        {
            DeselectAll();
            // The document pane is shown directly here, not through the scheduled switch.
            ShowDocumentConfigPane();
        }

        internal void DeselectAll()
        {
            // With the toggle on, an empty selection goes through the normal notification path.
            // With it off, list items are cleared and then the selection tool itself, and nothing
            // happens when no selection tool is found.
            if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                NotifySelectionChanged(Enumerable.Empty<DistributionItemViewModel>());
            }
            else
            {
                var selectionTool = SelectionToolViewModel.GetSelectionTool(Designer);
                if (selectionTool != null)
                {
                    DeselectAllListViewItemsExcept(Enumerable.Empty<ListViewItem>());
                    selectionTool.DeselectAll();
                }
            }
        }

        internal void NotifySelectionChanged(IEnumerable<DistributionItemViewModel> selectedItems)
        {
            // We need to prevent recursive notifications.
            // When clicking on an item in the Distribution Document, we set a selection chain:
            // document -> designer -> property grid.
            // Property grid eventually triggers another selection chain: property grid -> designer -> document.
            // The aim of this flag is to break this recursion by not replying to selection notification
            // sent from the property grid.
            if (IsProcessingSelectionChanged)
            {
                return;
            }

            // The new selection is copied so that a lazy sequence is evaluated only once.
            List<DistributionItemViewModel> selectedViewModels = selectedItems.ToList();
            // An unchanged selection is ignored. Example: current {a, b} and new {b, a} give
            // counts of 2 and 2 with an intersection of 2, so the method returns. New {a, c} gives
            // an intersection of 1, so the selection updates. If the current list holds a
            // duplicate, such as {a, a}, Intersect gives 1 against a count of 2, and the selection
            // is updated again.
            if (SelectedItems.Count == selectedViewModels.Count
                && SelectedItems.Intersect(selectedViewModels).Count() == SelectedItems.Count)
            {
                return;
            }

            // Stored before raising the event so that handlers reading SelectedItems see the new
            // selection.
            _selectedItems = selectedViewModels;

            RaiseSelectionChangeEvent();
        }

        private void RaiseSelectionChangeEvent()
        {
            // Any NotifySelectionChanged call made synchronously by handlers inside this scope is
            // dropped.
            using (BeginSelectionChange())
            {
                // The event is raised on the Designer with this control as source and the current
                // SelectedItems.
                Designer.RaiseEvent(new SelectionGroupChangedEventArgs(this, SelectedItems));

                SwitchConfigPaneTabOnSelectionChanged();
            }
        }

        private SelectionChange BeginSelectionChange()
        {
            return new SelectionChange(this);
        }

        internal bool ShouldClearSelection(SelectionGroupChangedEventArgs args, IEnumerable<DistributionItemViewModel> currentSelectedItems)
        {
            // Returns true when the args carry no DistributionItemViewModel, or when none of them
            // is in currentSelectedItems. Example: args {c} with current {a, b} gives true, and
            // args {a, c} gives false. Null args count as empty and give true.
            var itemsToSelect = GetSelectedItems(args);
            return !itemsToSelect.Any() || !itemsToSelect.Intersect(currentSelectedItems).Any();
        }

        private IEnumerable<DistributionItemViewModel> GetSelectedItems(SelectionGroupChangedEventArgs args)
        {
            return args?.SelectedItems?.OfType<DistributionItemViewModel>()
                   ?? Enumerable.Empty<DistributionItemViewModel>();
        }

        private void SwitchConfigPaneTabOnSelectionChanged()
        {
            // The switch runs as a very-high-priority UI activity that is not awaited.
            // SelectedItems is read when the activity runs, not when it is scheduled, so the pane
            // reflects the selection at that moment.
            AsyncHelpers.IgnoreAwait2(
                Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync(
                    AsyncTaskPriority.VeryHigh,
                    "Switch configuration pane on selection changed.",
                    () =>
                    {
                        if (SelectedItems.Any())
                        {
                            ShowItemConfigPane();
                        }
                        else
                        {
                            ShowDocumentConfigPane();
                        }
                    }));
        }

        private void ShowItemConfigPane()
        {
            ShowConfigPane(SelectionConfigurationPaneWindowType.WindowId);
        }

        private void ShowDocumentConfigPane()
        {
            ShowConfigPane(DocumentConfigurationPaneWindowType.WindowId);
        }

        private void ShowConfigPane(string toolWindowId)
        {
            // Nothing is shown when the check fails, when the tool window is not found, or when it
            // has no edit site.
            if (ShouldShowConfigPane(toolWindowId))
            {
                var toolWindow = EditSite.FindToolWindow(toolWindowId);
                if (toolWindow != null)
                {
                    ToolWindowEditSite.GetEditSite(toolWindow)?.Show();
                }
            }
        }

        private bool ShouldShowConfigPane(string toolWindowId)
        {
            // No edit site never switches panes (405's shell has no dock site whose layout can be locked).
            if (EditSite == null)
            {
                return false;
            }

            // The pinned state checked is always that of the document configuration pane,
            // whichever toolWindowId is requested.
            var documentConfigPane = ToolWindowEditSite.GetEditSite(EditSite, DocumentConfigurationPaneWindowType.WindowId);
            // Only switches when the document configuration pane exists and is pinned (405's pane has no selected window of several).
            return documentConfigPane != null
                   && documentConfigPane.Pinned;
        }

        private DistributionItemViewModel GetViewModelFromSender(object sender)
        {
            DistributionItemViewModel viewModel = null;
            // An empty visual gives null, and so does a DataContext of any other type. Elements
            // inside an item's template inherit the item's DataContext, so a click on them
            // resolves to the item.
            PlatformVisual pv = PlatformVisual.CastToVisual(sender);
            if (!pv.IsEmpty)
            {
                viewModel = pv.DataContext as DistributionItemViewModel;
            }

            return viewModel;
        }

        private void MemberListPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Without the command key, a click replaces the selection. With it held, the clicked
            // item is added to the existing selection.
            if (!KeyboardHelpers.IsCommandKeyDown())
            {
                DeselectAll();
            }

            DistributionItemViewModel viewModel = GetViewModelFromSender(e.OriginalSource);
            if (viewModel != null)
            {
                SelectViewModelAndCaptureMouse(viewModel);
            }
        }

        private void SelectViewModelAndCaptureMouse(DistributionItemViewModel viewModel)
        {
            // The selection tool is found from the item's view model rather than from the
            // Designer, and the item is selected only when a tool is found.
            SelectionToolViewModel selectionTool = SelectionToolViewModel.GetSelectionTool(viewModel);
            if (selectionTool != null)
            {
                var listViewItems = GetListViewItemsFromViewModels(EnumerableHelper.ToEnumerable(viewModel));
                SelectListViewItems(listViewItems);

                // The mouse is captured to the selection tool's view, so the tool receives the
                // rest of the mouse gesture that began on the list.
                PlatformMouse.Capture(selectionTool.View.AsFrameworkElement, true);
            }
        }

        private void DistributionListView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Items the ListView removed and added are passed to the selection tool, keeping it in
            // step with clicks handled by the list itself.
            var viewModelsToDeselect = e.RemovedItems.OfType<DistributionItemViewModel>();
            var viewModelsToSelect = e.AddedItems.OfType<DistributionItemViewModel>();
            SelectAndDeselectItemsWithTheSelectionTool(viewModelsToDeselect, viewModelsToSelect);
        }

        private void SelectAndDeselectItemsWithTheSelectionTool(
            IEnumerable<DistributionItemViewModel> viewModelsToDeselect,
            IEnumerable<DistributionItemViewModel> viewModelsToSelect)
        {
            SelectionToolViewModel selectionTool = SelectionToolViewModel.GetSelectionTool(Designer);
            if (selectionTool != null)
            {
                // Newly added items are selected in the tool before removed items are deselected.
                SelectItemsWithSelectionTool(viewModelsToSelect, selectionTool);
                DeselectItemsWithSelectionTool(viewModelsToDeselect, selectionTool);
            }
        }

        private static void SelectItemsWithSelectionTool(
            IEnumerable<DistributionItemViewModel> viewModelsToSelect,
            SelectionToolViewModel selectionTool)
        {
            foreach (DistributionItemViewModel viewModel in viewModelsToSelect)
            {
                selectionTool.SelectItem(viewModel, false);
            }
        }

        private static void DeselectItemsWithSelectionTool(
            IEnumerable<DistributionItemViewModel> viewModelsToDeselect,
            SelectionToolViewModel selectionTool)
        {
            foreach (DistributionItemViewModel viewModel in viewModelsToDeselect)
            {
                selectionTool.DeselectItem(viewModel);
            }
        }

        /// <summary>
        /// Sets the re-entrancy flag when constructed and clears it on Dispose. Used in a using
        /// block, it clears the flag even if raising the selection event throws.
        /// </summary>
        private sealed class SelectionChange : IDisposable
        {
            private readonly DistributionDocumentEditControl _editControl;

            public SelectionChange(DistributionDocumentEditControl editControl)
            {
                _editControl = editControl;
                _editControl.IsProcessingSelectionChanged = true;
            }

            public void Dispose()
            {
                _editControl.IsProcessingSelectionChanged = false;
            }
        }
    }
}
