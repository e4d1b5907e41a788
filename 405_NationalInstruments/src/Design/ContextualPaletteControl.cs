using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Design.StyleResources;
using NationalInstruments.Restricted.Design.ContextPalette;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.Core;
using NationalInstruments.CorePermissions;
using NationalInstruments.UsageDataLogging.Helpers;

namespace NationalInstruments.Design
{
    /// <summary>
    /// This is the base Control for the context menu.
    /// It contains palette controls: 'PART_ContextPaletteControl', 'PART_RightClickPaletteControl' and 'PART_Favorites'.
    /// It is a child of the 'ContextualPaletteWindow', which is just a generic control with no specific context.
    /// It contains ContextualPaletteControlViewModel.
    /// </summary>
    public class ContextualPaletteControl : Control, IInteractiveTransactionOwner
    {
        private bool IsClosedByMouseClickOrMove { get; set; }

        /// <summary>
        /// ViewModel getter.
        /// </summary>
        public ContextualPaletteControlViewModel ViewModel => DataContext as ContextualPaletteControlViewModel;

        private IContextPaletteContentProvider ContentProvider { get; }

        /// <summary>
        /// The Popup that owns this content will have it's VerticalOffset adjusted, using this property.
        /// We need to offset the popup, so it does not cover the Text editing window.
        /// </summary>
        public double VerticalOffset { get; set; }

        /// <summary>
        /// This is the position of the Popup. We save it, since the Popup can be open, closed or moved,
        /// and we need to remember the right position for it.
        /// </summary>
        public UIPosition Position { get; }

        private DocumentEditControl DocumentEditControl => DragAndDrop.DocumentEditControl;

        internal PaletteDragAndDrop DragAndDrop { get; }

        /// <summary>
        /// This is child control of the parent
        /// </summary>
        private ContextPaletteControl PaletteControl { get; set; }

        /// <summary>
        /// This is child control of the parent
        /// </summary>
        private ContextPaletteControl FavoritesControl { get; set; }

        /// <summary>
        /// This is child control of the parent
        /// </summary>
        private ContextPaletteControl RightClickControl { get; set; }

        /// <summary>
        /// This will initialize Context Palette Control (Popup control used for searching for functions)
        /// This is used on Block Diagram in two cases:
        /// 1. When we right click on empty canvas then context menu pops up where user can search and select new function to be placed.
        /// 2. While we are dragging a function/VI/subvi, if we press CTRL + Spacebar, the contextual menu will pop up where we can search and select new function to replace the current function
        /// </summary>
        /// <param name="visualViewModel">VisualViewModel - this view model can be Diagram's ViewModel -> when we right click on empty canvas
        /// and we search and select the function, we drop it on the same location where we right click on block diagram. Also, this view model can be function'sviewmodel - this is applicable when we start dragging the function and
        /// press CTRL+Spacebar, we replace the function that is being dragged and we drop new function on that location</param>
        /// <param name="position">ContextMenu position, used for positioning of the Popup.</param>
        public ContextualPaletteControl(ElementViewModel visualViewModel,
            IContextPaletteContentProvider contentProvider,
            IDocumentContextPaletteProvider provider,
            DocumentEditControl documentEditControl,
            UIPosition position)
        {
            DragAndDrop = new PaletteDragAndDrop { DocumentEditControl = documentEditControl };
            ContextualPaletteControlViewModel vm = new ContextualPaletteControlViewModel(
                visualViewModel,
                contentProvider,
                provider,
                documentEditControl
                );
            DataContext = vm;

            // By using the DefaultStyleKey we can take advantage that XAML virtualizes the search location
            // for styles and is able to find the right style automatically, withouth having the need
            // to explicitly use a keyed style or the configuration files to find the style.
            DefaultStyleKey = typeof(ContextualPaletteControl);
            ContentProvider = contentProvider;

            IsClosedByMouseClickOrMove = false;
            // The position is converted into EditPanel coordinates once, so the drop location
            // stays the same even if the popup is moved or reopened.
            if (position != UIPosition.InvalidPosition)
            {
                var convertedPosition = position.GetPosition(DocumentEditControl.Designer.EditPanel);
                Position = new UIPosition(DocumentEditControl.Designer.EditPanel, convertedPosition);
            }
            else
            {
                Position = UIPosition.InvalidPosition;
            }

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Override OnApplyTemplate
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PaletteControl = GetTemplateChild("PART_ContextPaletteControl") as ContextPaletteControl;
            RightClickControl = GetTemplateChild("PART_RightClickPaletteControl") as ContextPaletteControl;
            FavoritesControl = GetTemplateChild("PART_Favorites") as ContextPaletteControl;
            SetMouseEvents(PaletteControl);
            SetMouseEvents(FavoritesControl);
            SetMouseEvents(RightClickControl);
        }

        private void ControlOnLoaded(object sender, RoutedEventArgs arg)
        {
            var control = (ContextPaletteControl)sender;
            var scrollViewer = control.ContextPaletteContent;
            scrollViewer.PreviewMouseLeftButtonUp += PaletteButtonOnClick;
            scrollViewer.PreviewMouseLeftButtonDown += PaletteButtonOnPreviewMouseDown;
            // This handler removes itself, so each child wires its scroll viewer only once, even
            // if it is loaded again.
            control.Loaded -= ControlOnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs args)
        {
            // These handlers are attached on Loaded and removed on Unloaded so that the document
            // control never keeps a closed palette alive.
            DocumentEditControl.PreviewMouseLeftButtonDown += DocumentEditControlOnPreviewMouseLeftButtonDown;
            DocumentEditControl.IsVisibleChanged += DocumentEditControlOnVisibilityChanged;
            PreviewMouseMove += MenuPaletteOnPreviewMouseMove;
            // Focus is taken once loaded so that Escape reaches OnKeyDown.
            Focus();
        }

        private void OnUnloaded(object sender, RoutedEventArgs args)
        {
            DocumentEditControl.PreviewMouseLeftButtonDown -= DocumentEditControlOnPreviewMouseLeftButtonDown;
            DocumentEditControl.IsVisibleChanged -= DocumentEditControlOnVisibilityChanged;
            PreviewMouseMove -= MenuPaletteOnPreviewMouseMove;
            // Children whose template or content never appeared are skipped, because nothing was
            // attached to them.
            foreach (var child in new[] { PaletteControl, FavoritesControl, RightClickControl }.Where(c => c != null && c.ContextPaletteContent != null))
            {
                child.ContextPaletteContent.PreviewMouseLeftButtonUp -= PaletteButtonOnClick;
                child.ContextPaletteContent.PreviewMouseLeftButtonDown -= PaletteButtonOnPreviewMouseDown;
            }

            // Cleanup runs on every unload. Reopening the same instance would load again with a
            // view model that has already been cleaned up.
            ViewModel.Cleanup();
        }

        private void DocumentEditControlOnVisibilityChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // Hiding the document, for example by switching tabs, also closes the popup.
            if (!DocumentEditControl.IsVisible)
            {
                Close();
            }
        }

        private void DocumentEditControlOnPreviewMouseLeftButtonDown(
            object sender,
            MouseButtonEventArgs mouseButtonEventArgs)
        {
            // A press on the document that is outside this palette closes it. A press inside it is
            // left to the palette buttons.
            if (!IsMouseOver)
            {
                Close();
            }
        }

        private void PaletteButtonOnClick(object sender, RoutedEventArgs e)
        {
            // Close() sets this flag. Once a click or drag has closed the popup, a later mouse-up
            // must not drop a second node.
            if (IsClosedByMouseClickOrMove)
            {
                return;
            }

            var source = PlatformVisual.CastToVisual(e.OriginalSource);
            if (source.IsEmpty)
            {
                return;
            }

            var button = source.FindSelfOrAncestorOfType<Button>();
            if (DragAndDrop != null && button != null)
            {
                var vm = button.DataContext as IPaletteItemViewModel;
                var dropTask = DropNodeAsync(vm, false);
                // A task that has not completed yet is treated as a success, so the popup closes
                // right away instead of waiting. Only a completed task that returned false keeps
                // the popup open and leaves the click unhandled.
                if ((dropTask.IsCompleted && dropTask.Result) || !dropTask.IsCompleted)
                {
                    Close();
                    e.Handled = true;
                }
            }
        }

        private void PaletteButtonOnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var source = PlatformVisual.CastToVisual(e.OriginalSource);
            if (source.IsEmpty)
            {
                return;
            }

            var button = source.FindSelfOrAncestorOfType<Button>();

            if (DragAndDrop != null && button != null)
            {
                var vm = button.DataContext as IPaletteItemViewModel;
                if (vm != null)
                {
                    DragAndDrop.MouseDown(
                        button,
                        vm.IsLeaf,
                        new UIPosition(button, e));
                }
            }
        }

        private void MenuPaletteOnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragAndDrop != null && DragAndDrop.Button != null)
            {
                var palItem = DragAndDrop.Button.DataContext as IPaletteItemViewModel;
                if (palItem != null && PlatformMouse.UserStartedDrag(e) && !IsClosedByMouseClickOrMove)
                {
                    // Close runs before the drop starts so the popup is gone when the drag begins.
                    // The flag it sets also stops later move events from starting another drop.
                    Close();
                    // For BD (and FP) we should begin transaction and leave it open, so if user starts to drag 
                    // opened context menu will close and then when the mouse is released transaction should
                    // be ended. In this approach we can disable auto-wiring if user press Ctrl button before 
                    // releasing mouse button. If user just press Ctrl before starting drag, we will not disable 
                    // auto-wiring and will perform it, because mouse is not released yet.
                    var dropNodeTask = DropNodeAsync(palItem, true);

                    // As with a click, a task that is still running counts as a success, so the
                    // move is marked handled. Close() has already run above, so the popup shuts
                    // whatever the outcome.
                    if ((dropNodeTask.IsCompleted && dropNodeTask.Result) || !dropNodeTask.IsCompleted)
                    {
                        e.Handled = true;
                    }
                }
            }
            else if (!PlatformVisual.CastToVisual(e.OriginalSource).IsEmpty)
            {
                // Focuses if not focused to mouse over to not lose focus for mouse wheel scroll
                var popBtn = PlatformVisual.CastToVisual(e.OriginalSource)
                           .FindSelfOrAncestorOfType<PaletteItemButton>();
                if ((popBtn != null) && (!popBtn.IsFocused))
                {
                    KeyboardHelpers.Focus(popBtn);
                }
            }
        }

        /// <summary>
        /// Press 'ESC' to close.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Escape is ignored when a child has already handled it, for example a search box
            // clearing its text.
            if (!e.Handled && e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Drops Node to the Editor.
        /// Two cases:
        /// 1. The ContextMenu is opend with a Right-Mouse-Click, and we have no items being dragged, 
        /// we simply add an item, and close the window.
        /// 2. We have an item being dragged. The current item being dragged (from the source palette) is CANCELED
        /// and replace with a new item, picked from the ContextMenu popup.
        /// </summary>
        internal async Task<bool> DropNodeAsync(IPaletteItemViewModel vm, bool drag)
        {
            // The element source is recorded before the item is checked, so even a null or
            // non-leaf item is logged, with empty parts in the label.
            if (Core.CoreEventSource.Log.IsUsageLoggingEnabled())
            {
                SetContextPaletteElementsSource(vm);
            }

            if (vm != null && vm.IsLeaf)
            {
                DesignerEditControl designer = DocumentEditControl.Designer;

                if (vm.HandleDragging)
                {
                    // Also add a transaction.
                    designer.ViewModel.BeginInteractiveTransaction("Drop and drag node", this, InteractiveOperationKind.Create);
                    await vm.StartDraggingAsync(true, Position);
                    var documentUsage = UsageDataLoggingUtilities.GetDocumentUsageLogInfo(designer.EditSite?.ActiveDocument?.Envoy);
                    var parameters = new CommandActionLogParams("RightClick", vm.UniqueId, vm.Name, "ContextMenu", new Collection<string>(), string.Empty, documentUsage);
                    Core.CoreEventSource.Log.RecordCommandAction(parameters);
                    if (drag)
                    {
                        StartDragOfSelectedElement();
                    }
                    else
                    {
                        designer.ViewModel.TransactionManager.EndInteractiveTransaction(this, false);
                        PlacementViewModel.GetPlacementTool(designer.ViewModel)?.FinishSelectedItemPlacement();
                    }
                    return true;
                }

                // Dropping this into an existing target
                if (ContentProvider?.DropTarget != null)
                {
                    // The node dragged from context menu persists if you move the window
                    // around. Better to not do that.
                    designer.ViewModel.BeginInteractiveTransaction(
                        "Drag Node",
                        this,
                        InteractiveOperationKind.Create)
                        .AddTag(new BasicTag(CoreBatchRule.DoNotAutoDeleteBorderNodesTag));
                    if (await ContentProvider.DropTarget.DropElementAsync(vm, Position))
                    {
                        if (drag)
                        {
                            StartDragOfSelectedElement();
                        }
                        else
                        {
                            designer.ViewModel.TransactionManager.EndInteractiveTransaction(this, false);
                            PlacementViewModel.GetPlacementTool(designer.ViewModel)?.FinishSelectedItemPlacement();
                        }
                        return true;
                    }
                    // The drop target refused the item. The transaction is closed here so the
                    // canvas fallback below does not run inside it.
                    designer.ViewModel.TransactionManager.EndInteractiveTransaction(this, false);
                }

                // Fall back to dragging onto the canvas.
                if (!vm.HandleDragging)
                {
                    DragAndDrop.ClickOnLeaf(vm, true);
                }
                else
                {
                    await vm.StartDraggingAsync(true, Position);
                }

                return true;
            }

            // The item is null or not a leaf, for example a category. Nothing is placed, and
            // callers keep the popup open when the task has finished with false.
            return false;
        }

        /// <summary>
        /// This method records the source of the selected palette element for usage logging,
        /// labelled with the context palette type and the id of the item's parent.
        /// </summary>
        /// <param name="vm">Selected palette item</param>
        private void SetContextPaletteElementsSource(IPaletteItemViewModel vm)
        {
            string typeInfo = GetContextPaletteTypeInfo();

            // For example, a target type info of "BD" and a parent id of "Math" gives
            // "ContextPalette-BD: Math". With no drop target the type part is empty.
            string label = FormattableString.Invariant($"ContextPalette-{typeInfo}: {vm?.Parent?.ElementId ?? string.Empty}");
            DesignerPalette.SetSelectedPaletteElementsSource(new PaletteElementSourceInfo(label, vm?.ElementId));
        }

        /// <summary>
        /// This method Gets Context Palette type info from ContentProvider
        /// </summary>
        private string GetContextPaletteTypeInfo()
        {
            IContextPaletteDropTarget target = ContentProvider?.DropTarget;
            if (target == null)
            {
                return string.Empty;
            }
            return target.PaletteType.GetContextPaletteTypeInfo();
        }

        private void Close()
        {
            IsClosedByMouseClickOrMove = true;
            // A popup parent is checked first, then a ContextMenu ancestor. If there is neither,
            // only the flag changes.
            var popup = LogicalTreeHelper.GetParent(this) as Popup;
            if (popup != null)
            {
                popup.IsOpen = false;
                return;
            }
            var contextMenu = VisualTreeWalker.FindAncestorOfType<ContextMenu>(this);
            if (contextMenu != null)
            {
                contextMenu.IsOpen = false;
                return;
            }
        }

        private void StartDragOfSelectedElement()
        {
            DesignerEditControl designer = DocumentEditControl.Designer;
            // Get the selection tool.
            var tool = SelectionToolViewModel.GetSelectionTool(designer);

            // Get the first element of Selected Element
            Element selected = tool.SelectedElements.FirstOrDefault();
            if (selected == null)
            {
                return;
            }

            var selectedViewModel = designer.ViewModel.TryGetViewModelForModel(selected);
            if (selectedViewModel == null)
            {
                return;
            }

            // Compute Center
            SMPoint center;
            Diagram parent;
            var viewElement = selected as IViewElement;
            if (viewElement != null)
            {
                // If the parent is not a Diagram, parent is null and no drag begins.
                parent = viewElement.GetParent() as Diagram;
                if (parent == null)
                {
                    return;
                }
                center = viewElement.Bounds.Center;
            }
            else
            {
                return;
            }

            UIPosition clickPosition;
            var parentVisual = designer.ViewModel.TryGetVisualForModel(parent);
            // The nested diagram is a special case
            // The data storage unit of translation like this is zoom level 100%.
            // It needs to know the translate point before change the zoom level.
            if (parent is NestedDiagram)
            {
                clickPosition = new UIPosition(parentVisual, center);
            }
            else
            {
                clickPosition = parentVisual.TranslateToUIPosition(center);
            }
            tool.SetClickPosition(clickPosition);
            tool.SetFinishDragCallback(
                    delegate (bool canceling)
                    {
                        // The transaction is ended only if this control still owns it. If another
                        // owner took it over, or the drag was cancelled, false is returned and
                        // nothing is ended here.
                        if (!canceling && ReferenceEquals(designer.ViewModel.TransactionManager.InteractiveTransactionOwner, this))
                        {
                            designer.ViewModel.TransactionManager.EndInteractiveTransaction(this, false);
                            PlacementViewModel.GetPlacementTool(designer.ViewModel)?.FinishSelectedItemPlacement();
                            return true;
                        }
                        return false;
                    });

            // Only elements owned directly by a diagram start a drag. For other elements the click
            // position and callback are set but no drag begins, so the open transaction is left to
            // other code.
            if (selected.Owner is Diagram)
            {
                // Begin Drag.
                tool.InitiateDrag(selectedViewModel);
            }
        }

        private string GetPaletteItemPathString(IPaletteItemViewModel paletteItem)
        {
            string str = string.Empty;

            while (paletteItem != null)
            {
                // For example, Math with child Add gives "Math.Add." with a trailing dot. The root
                // comes first because each parent's name is put in front.
                str = paletteItem.Name + "." + str;
                paletteItem = paletteItem.Parent;
            }

            return str;
        }

        private void SetMouseEvents(ContextPaletteControl control)
        {
            if (control != null)
            {
                if (control.ContextPaletteContent != null)
                {
                    var scrollViewer = control.ContextPaletteContent;
                    // The handlers are removed before they are added so that applying the template
                    // more than once never attaches them twice.
                    scrollViewer.PreviewMouseLeftButtonUp -= PaletteButtonOnClick;
                    scrollViewer.PreviewMouseLeftButtonDown -= PaletteButtonOnPreviewMouseDown;
                    scrollViewer.PreviewMouseLeftButtonUp += PaletteButtonOnClick;
                    scrollViewer.PreviewMouseLeftButtonDown += PaletteButtonOnPreviewMouseDown;
                    return;
                }
                // The content scroll viewer does not exist until the child control loads.
                // ControlOnLoaded attaches the handlers then and unhooks itself.
                control.Loaded -= ControlOnLoaded;
                control.Loaded += ControlOnLoaded;
            }
        }

        /// <summary>
        /// This method is implementation of IInteractiveTransactionOwner interface
        /// When TransactionManager closes transaction, it calls CompleteTransaction method which is implemented here
        /// </summary>
        /// <param name="cancel">Cancel parameter</param>
        public void CompleteTransaction(bool cancel)
        {
        }

        /// <summary>
        /// Method from IInteractiveTransactionOwner
        /// </summary>
        /// <param name="newTransaction">Instance of new transaction</param>
        /// <returns>TransactionTransferPolicy</returns>
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Allow a nested transaction if it's either the PlacementViewModel (created on drop)
            // or SelectionToolViewModel (used when dragging an element from the palette).
            if (newTransaction is PlacementViewModel || newTransaction is SelectionToolViewModel)
            {
                return TransactionTransferPolicy.Nest;
            }
            else
            {
                return TransactionTransferPolicy.CancelCurrent;
            }
        }
    }
}
