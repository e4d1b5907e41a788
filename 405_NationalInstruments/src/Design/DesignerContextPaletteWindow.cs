using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Design.ContextPalette;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Design
{
    /// <summary>
    /// A popup which is the base control for the palette window control
    /// </summary>
    public class DesignerContextPaletteWindow : Control, IInteractiveTransactionOwner
    {
        /// <summary>
        /// The named part for the right click palette
        /// </summary>
        public const string RightClickPaletteControlName = "RightClickPaletteControl";

        /// <summary>
        /// The named part for the favorites palette
        /// </summary>
        public const string FavoritesPaletteControlName = "Favorites";

        /// <summary>
        /// The named part for the Context palette
        /// </summary>
        public const string ContextPaletteControlName = "ContextPaletteControl";

        /// <summary>
        /// False until Close runs, then true for the rest of this instance's life.
        /// PaletteButtonOnClick and MenuPaletteOnPreviewMouseMove check it to avoid a second drop.
        /// </summary>
        private bool IsClosedByMouseClickOrMove { get; set; }

        /// <summary>
        /// Gets the ViewModel for this popup. Will be null if the data context is null or
        /// not the type DesignerContextPaletteViewModel
        /// </summary>
        public DesignerContextPaletteViewModel ViewModel
        {
            get { return DataContext as DesignerContextPaletteViewModel; }
        }

        private IContextPaletteContentProvider ContentProvider { get; }

        /// <summary>
        /// Gets or sets the offset in device independent units
        /// to position the popup vertically below the toolbar.
        /// Positive values move the popup away from the edge of the screen.
        /// Negative values move the popup towards the edge of the screen.
        /// </summary>
        public double VerticalOffset { get; set; }

        /// <summary>
        /// Gets the position where the context palette is triggered from
        /// </summary>
        public UIPosition Position { get; }

        private DocumentEditControl DocumentEditControl
        {
            get
            {
                return DragAndDrop.DocumentEditControl;
            }
        }

        internal ContextPaletteDragAndDrop DragAndDrop { get; }

        /// <summary>
        /// Gets or sets the palette control for this popup.
        /// Null if no palette control is found in the Popup's default template.
        /// </summary>
        private ContextPaletteControl PaletteControl { get; set; }

        /// <summary>
        /// Gets or sets the favorite palette control for this popup.
        /// Null if no palette control is found in the Popup's default template.
        /// </summary>
        private ContextPaletteControl FavoritesControl { get; set; }

        /// <summary>
        /// Gets or sets the right click palette control for this popup.
        /// Null if no palette control is found in the Popup's default template.
        /// </summary>
        private ContextPaletteControl RightClickControl { get; set; }

        /// <summary>
        /// Created the popup view and viewmodel
        /// </summary>
        /// <param name="visualViewModel">The view model to determine the context to get data for the palette</param>
        /// <param name="contentProvider">The content provider for the context paltette to access the viewmodel</param>
        /// <param name="provider">The document palette provider</param>
        /// <param name="documentEditControl">the document edit control</param>
        /// <param name="position">The position of the context palette</param>
        public DesignerContextPaletteWindow(ElementViewModel visualViewModel, IContextPaletteContentProvider contentProvider, IDocumentContextPaletteProvider provider, DocumentEditControl documentEditControl, UIPosition position)
        {
            // The control is not loaded or templated yet at this point. Focus is handled again
            // through keyboard focus on items during mouse moves.
            Focus();

            // This must be set before Position is computed below. The DocumentEditControl property
            // reads it from DragAndDrop.
            DragAndDrop = new ContextPaletteDragAndDrop() { DocumentEditControl = documentEditControl };

            var viewModel = new DesignerContextPaletteViewModel(visualViewModel, contentProvider, provider, documentEditControl);
            DataContext = viewModel;
            DefaultStyleKey = typeof(DesignerContextPaletteWindow);

            ContentProvider = contentProvider;
            IsClosedByMouseClickOrMove = false;

            // The trigger point is converted to EditPanel coordinates so that later drops use one
            // fixed coordinate space. InvalidPosition passes through unchanged.
            if (position != UIPosition.InvalidPosition)
            {
                var editPosition = position.GetPosition(DocumentEditControl.Designer.EditPanel);
                Position = new UIPosition(DocumentEditControl.Designer.EditPanel, editPosition);
            }
            else
            {
                Position = UIPosition.InvalidPosition;
            }

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        #region Overrides

        /// <summary>
        /// Gets called when when the ApplyTemplate method is invoked. Sets the mouse events to each context palette control
        /// based on what is available from the Popup's  default template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PaletteControl = GetTemplateChild(ContextPaletteControlName) as ContextPaletteControl;
            RightClickControl = GetTemplateChild(RightClickPaletteControlName) as ContextPaletteControl;
            FavoritesControl = GetTemplateChild(FavoritesPaletteControlName) as ContextPaletteControl;

            SetMouseEvents(PaletteControl);
            SetMouseEvents(FavoritesControl);
            SetMouseEvents(RightClickControl);
        }

        #endregion Overrides

        #region MethodsEventHandlers

        /// <summary>
        /// Gets called when the context palette control is loaded. Sets mouse events after control is loaded. 
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="arg">Contains infomation about the event.</param>
        private void ControlOnLoaded(object sender, RoutedEventArgs arg)
        {
            var control = (ContextPaletteControl)sender;
            var scrollView = control.ContextPaletteContent;
            scrollView.PreviewMouseLeftButtonUp += PaletteButtonOnClick;
            scrollView.PreviewMouseLeftButtonDown += PaletteButtonOnPreviewMouseDown;
            // One-shot hook: the handler detaches itself so a later reload does not add the mouse
            // handlers again.
            control.Loaded -= ControlOnLoaded;
        }

        /// <summary>
        /// Gets called when the context palette window is loaded. Sets some mouse events and visibility change
        /// handler after the window/popup is loaded 
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="args">Contains infomation about the event. </param>
        private void OnLoaded(object sender, RoutedEventArgs args)
        {
            // These hooks are attached on load and removed in OnUnloaded, so the editor control
            // does not keep handlers for a closed palette.
            DocumentEditControl.PreviewMouseLeftButtonDown += DocumentEditControlOnPreviewMouseLeftButtonDown;
            DocumentEditControl.IsVisibleChanged += DocumentEditControlOnVisibilityChanged;
            PreviewMouseMove += MenuPaletteOnPreviewMouseMove;
        }

        /// <summary>
        /// When the popup is closed it removes mouse events, clears and cleans up view model references
        /// that may need to be cleaned up. 
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="args">Contains infomation about the event.</param>
        private void OnUnloaded(object sender, RoutedEventArgs args)
        {
            DocumentEditControl.PreviewMouseLeftButtonDown -= DocumentEditControlOnPreviewMouseLeftButtonDown;
            DocumentEditControl.IsVisibleChanged -= DocumentEditControlOnVisibilityChanged;
            PreviewMouseMove -= MenuPaletteOnPreviewMouseMove;

            // Template parts may be missing, or their content may never have loaded, so nulls are
            // filtered out before unhooking.
            foreach (var control in new[] { PaletteControl, FavoritesControl, RightClickControl }.Where(c => c != null && c.ContextPaletteContent != null))
            {
                control.ContextPaletteContent.PreviewMouseLeftButtonUp -= PaletteButtonOnClick;
                control.ContextPaletteContent.PreviewMouseLeftButtonDown -= PaletteButtonOnPreviewMouseDown;
            }

            // The view model is cleaned up on unload. This window does not use it again after the
            // handlers above are removed.
            ViewModel.Cleanup();
        }

        /// <summary>
        /// Closes the window if the document edit control that spawned it becomes invisible in a different tab
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="args">Contains infomation about the event.</param>
        private void DocumentEditControlOnVisibilityChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // Hiding the editor, for example by switching tabs, closes the palette instead of
            // leaving it over another document.
            if (!DocumentEditControl.IsVisible)
            {
                Close();
            }
        }

        /// <summary>
        /// Mouse event that gets called when the mouse is not over the context palette window and is clicked on the 
        /// document. Closes the window when this happens
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="mouseButtonEventArgs">Contains infomation about the event.</param>
        private void DocumentEditControlOnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // IsMouseOver is false only for presses outside this palette, so presses on the
            // palette itself leave it open.
            if (!IsMouseOver)
            {
                Close();
            }
        }

        /// <summary>
        /// Mouse event that gets called when the palette button is clicked on the context palette
        /// drops node from the dragAndDrop event and closes the context palette window.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Contains infomation about the event.</param>
        private void PaletteButtonOnClick(object sender, RoutedEventArgs e)
        {
            // the palette was not clicked through a move event
            if (!IsClosedByMouseClickOrMove)
            {
                var source = PlatformVisual.CastToVisual(e.OriginalSource);
                if (source.IsEmpty)
                {
                    return;
                }

                var button = VisualTreeWalker.FindSelfOrAncestorOfType<Button>(source);
                if (DragAndDrop != null && button != null)
                {
                    var vm = button.DataContext as IPaletteItemViewModel;
                    var task = DropNodeAsync(vm, false);
                    // The palette closes when the drop succeeded or is still pending at an await.
                    // It stays open, with the click unhandled, only when the drop finished
                    // synchronously and returned false, for example for a non-leaf item.
                    if (task.IsCompleted && task.Result || !task.IsCompleted)
                    {
                        Close();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Preview Mouse event that gets called when the palette button is clicked on the context palette
        /// triggers mouse down event on the dragAndDrop component
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Contains infomation about the event.</param>
        private void PaletteButtonOnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var source = PlatformVisual.CastToVisual(e.OriginalSource);
            if (source.IsEmpty)
            {
                return;
            }

            var button = VisualTreeWalker.FindSelfOrAncestorOfType<Button>(source);
            if (DragAndDrop != null && button != null)
            {
                var vm = button.DataContext as IPaletteItemViewModel;
                if (vm != null)
                {
                    // The press is recorded here so that a later mouse move can tell a drag from a
                    // click.
                    DragAndDrop.MouseDown(button, vm.IsLeaf, new UIPosition(button, e));
                }
            }
        }

        /// <summary>
        /// Mouse Preview event that handles tooltips. When a palette button is dragged it  drops
        /// node from the dragAndDrop event and closes the context palette window. When focus changes 
        /// to the buttons it will display tooltips
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Contains infomation about the event.</param>
        private void MenuPaletteOnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // DragAndDrop.Button is the button recorded by PaletteButtonOnPreviewMouseDown. While
            // it is set, a move can turn into a drag. Otherwise the move only moves focus to the
            // hovered item.
            if (DragAndDrop != null && DragAndDrop.Button != null)
            {
                var vm = DragAndDrop.Button.DataContext as IPaletteItemViewModel;
                if (vm != null && PlatformMouse.UserStartedDrag(e))
                {
                    if (!IsClosedByMouseClickOrMove)
                    {
                        // Close runs before the drop starts. It sets IsClosedByMouseClickOrMove,
                        // so later mouse moves during the same drag skip this branch and cannot
                        // start a second drop.
                        Close();
                        var task = DropNodeAsync(vm, true);
                        if (task.IsCompleted && task.Result || !task.IsCompleted)
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
            else
            {
                var originalSource = PlatformVisual.CastToVisual(e.OriginalSource);
                if (originalSource.IsEmpty)
                {
                    return;
                }

                var target = VisualTreeWalker.FindSelfOrAncestorOfType<PaletteItemButton>(originalSource);
                // Focus follows the mouse, so the hovered item shows its tooltip and keyboard
                // focus.
                if (target != null && !target.IsFocused)
                {
                    KeyboardHelpers.Focus(target);
                }
            }
        }

        /// <summary>
        /// Called when a key is pressed. Closes the window and handles the key being pressed.
        /// Currently only supports escape key press to close the context palette
        /// </summary>
        /// <param name="e">Contains infomation about the event.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Only an Escape that the base class did not already handle closes the palette.
            if (!e.Handled && e.Key == Key.Escape)
            {
                Close();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks if it the leaf is being dragged and calls SourceModel to drop the node
        /// </summary>
        /// <param name="vm">Conatains the viewmodel of the leaf from the palette</param>
        /// <param name="drag">if true it is dragging it away from the palette</param>
        /// <returns>True if a node is dropped</returns>
        internal async Task<bool> DropNodeAsync(IPaletteItemViewModel vm, bool drag)
        {
            // Check if enabled as it creates a build in structured log.
            if (CoreEventSource.Log.IsUsageLoggingEnabled())
            {
                // The logged source is built from the item's parent path, so a top-level item logs
                // as "ContextPalette:". Both parts tolerate a null vm.
                DesignerPalette.SetSelectedPaletteElementsSource(new PaletteElementSourceInfo("ContextPalette:" + GetPaletteItemPathString(vm?.Parent), vm?.Name));
            }

            if (vm != null && vm.IsLeaf)
            {
                var designer = DocumentEditControl.Designer;

                if (vm.HandleDragging)
                {
                    // This window owns the interactive transaction. NewTransactionStarting lets
                    // the placement and selection tools nest inside it, so the whole placement is
                    // one undoable edit.
                    designer.ViewModel.BeginInteractiveTransaction("Drop and drag node", this, InteractiveOperationKind.Create);
                    await vm.StartDraggingAsync(true, Position);
                    // Logs to build in structured event.
                    CoreEventSource.Log.RecordCommandAction("RightClick", vm.UniqueId, vm.Name, "ContextMenu", new Collection<string>(), string.Empty);

                    // When dragging, the transaction stays open and is ended by the finish-drag
                    // callback that StartDragOfSelectedElement registers. Otherwise it is ended at
                    // once.
                    if (drag)
                    {
                        StartDragOfSelectedElement();
                    }
                    else
                    {
                        // Nested (undoable) transaction committed immediately.
                        designer.ViewModel.TransactionManager.EndInteractiveTransaction(this, false);

                        var product = PlacementViewModel.GetPlacementTool(designer.ViewModel);
                        product?.FinishSelectedItemPlacement();
                    }

                    return true;
                }

                if (ContentProvider != null && ContentProvider.DropTarget != null)
                {
                    var transaction = designer.ViewModel.BeginInteractiveTransaction("Drag Node", this, InteractiveOperationKind.Create);

                    // The tag keeps border nodes from being auto-deleted while the dropped element
                    // is placed.
                    transaction.AddTag(new BasicTag(CoreBatchRule.DoNotAutoDeleteBorderNodesTag));

                    // Whether the drop returns true or false, the interactive transaction begun
                    // above is ended on every path. On success it is ended here or by the drag
                    // callback. On failure it is ended in the else branch.
                    if (await ContentProvider.DropTarget.DropElementAsync(vm, Position))
                    {
                        if (drag)
                        {
                            StartDragOfSelectedElement();
                        }
                        else
                        {
                            var selectionTool = SelectionToolViewModel.GetSelectionTool(designer);
                            var selectedItem = selectionTool.SelectedItems.FirstOrDefault();
                            if (selectedItem != null)
                            {
                                var newInstance = selectedItem.Model as Node;

                                // Auto-layout runs only for terminal palettes, only when the new
                                // selection is a Node, and only when readiness allows
                                // InitializedFromDefaults.
                                if (ViewModel.PaletteTypes.Contains(ContextPaletteType.Terminal)
                                    && newInstance != null
                                    && CodeReadinessSupport.AllowReadiness(CodeReadiness.InitializedFromDefaults))
                                {
                                    AdjustDiagramForAddedNodes(newInstance);
                                }
                            }

                            designer.ViewModel.TransactionManager.EndInteractiveTransaction(this, false);

                            var product = PlacementViewModel.GetPlacementTool(designer.ViewModel);
                            product?.FinishSelectedItemPlacement();
                        }

                        return true;
                    }
                    else
                    {
                        // After a failed drop, control falls through to the leaf click or dragging
                        // path below, and the method still returns true.
                        designer.ViewModel.TransactionManager.EndInteractiveTransaction(this, false);
                    }
                }
                
                // This is reached when there is no content provider or drop target, or when
                // DropElementAsync returned false.
                if (!vm.HandleDragging)
                {
                    DragAndDrop.ClickOnLeaf(vm);
                }
                else
                {
                    await vm.StartDraggingAsync(true, Position);
                }

                return true;
            }

            // Only a null or non-leaf item returns false. The click handler then keeps the palette
            // open.
            return false;
        }

        /// <summary>
        /// Helper method to close the popup window
        /// </summary>
        private void Close()
        {
            // This flag is set before anything else. Clicks and moves that arrive while the popup
            // or menu is closing are then ignored by the palette handlers. Nothing resets it, so a
            // window drops at most once.
            IsClosedByMouseClickOrMove = true;

            // The window may be hosted in a Popup or a ContextMenu. The Popup parent is checked
            // first, and with neither host nothing closes.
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

        #endregion MethodsEventHandlers

        #region Helpers

        /// <summary>
        /// Helper method to adjust diagram when new noes are added
        /// </summary>
        /// <param name="node">The node to auto adjust</param>
        private void AdjustDiagramForAddedNodes(Node node)
        {
            // A node that is not on a diagram has no root to lay out, so it is skipped.
            if (node == null || node.Diagram == null)
            {
                return;
            }

            var transactionManager = DocumentEditControl.Designer.ViewModel.TransactionManager;
            var autoLayoutManager = DocumentEditControl.Host.GetSharedExportedValue<AutoLayoutManager>();
            var root = node.Diagram.FindRootDiagram();

            // The NonUser transaction is opened while the interactive "Drag Node" transaction is
            // still open, before it is ended.
            using (var transaction = transactionManager.BeginTransaction("adjust diagram", TransactionPurpose.NonUser))
            {
                autoLayoutManager.AdjustDiagramForChange(
                    root,
                    new Collection<Wireable>() { node },
                    null,
                    null,
                    false);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Drag using selected element
        /// </summary>
        private void StartDragOfSelectedElement()
        {
            var designer = DocumentEditControl.Designer;
            var selectionTool = SelectionToolViewModel.GetSelectionTool(designer);

            var selectedElement = selectionTool.SelectedElements.FirstOrDefault();
            if (selectedElement == null)
            {
                return;
            }

            var elementVM = designer.ViewModel.TryGetViewModelForModel(selectedElement);
            if (elementVM == null)
            {
                return;
            }

            SMPoint model;
            Diagram diagram;

            // Only IViewElement selections have bounds to drag from. For anything else no drag
            // starts and no finish callback is registered.
            if (selectedElement is IViewElement)
            {
                diagram = IViewElementHelper.GetParent((IViewElement)selectedElement) as Diagram;
                model = ((IViewElement)selectedElement).Bounds.Center;
            }
            else
            {
                return;
            }

            UIPosition clickPosition;
            var visual = designer.ViewModel.TryGetVisualForModel(diagram);
            // Nested diagrams take the model centre as is. Other diagrams need the centre
            // translated to a UI position first.
            if (diagram is NestedDiagram)
            {
                clickPosition = new UIPosition(visual, model);
            }
            else
            {
                clickPosition = DesignerSurfaceProperties.TranslateToUIPosition(visual, model);
            }

            selectionTool.SetClickPosition(clickPosition);
            selectionTool.SetFinishDragCallback((canceling) =>
            {
                // The transaction is ended only if the drag was not cancelled and this window
                // still owns the interactive transaction. Otherwise the callback returns false and
                // the transaction is left alone.
                if (!canceling && designer.ViewModel.TransactionManager.InteractiveTransactionOwner == this)
                {
                    // Nested (undoable) transaction committed immediately.
                    designer.ViewModel.TransactionManager.EndInteractiveTransaction(this, false);

                    var product = PlacementViewModel.GetPlacementTool(designer.ViewModel);
                    product?.FinishSelectedItemPlacement();
                    return true;
                }

                return false;
            });

            // The drag starts only when the element sits directly on a diagram. The click position
            // and callback are set before this check either way.
            if (selectedElement.Owner is Diagram)
            {
                selectionTool.InitiateDrag(elementVM);
            }
        }

        /// <summary>
        /// Gets the path of the palette item to log in structured logs.
        /// </summary>
        /// <returns>The path of the palette item</returns>
        private string GetPaletteItemPathString(IPaletteItemViewModel paletteItem)
        {
            string pathString = string.Empty;
            while (paletteItem != null)
            {
                // Each name is prepended with a trailing dot. Item "B" under parent "A" gives
                // "A.B.", and a null item gives an empty string.
                pathString = $"{paletteItem.Name}.{pathString}";
                paletteItem = paletteItem.Parent;
            }

            return pathString;
        }

        /// <summary>
        /// Sets mouse events on the control
        /// </summary>
        /// <param name="control">The control to set the mouse events on</param>
        private void SetMouseEvents(ContextPaletteControl control)
        {
            if (control != null)
            {
                if (control.ContextPaletteContent != null)
                {
                    var scrollView = control.ContextPaletteContent;
                    // Removing before adding keeps the handlers from being attached twice when the
                    // template is applied more than once.
                    scrollView.PreviewMouseLeftButtonUp -= PaletteButtonOnClick;
                    scrollView.PreviewMouseLeftButtonDown -= PaletteButtonOnPreviewMouseDown;
                    scrollView.PreviewMouseLeftButtonUp += PaletteButtonOnClick;
                    scrollView.PreviewMouseLeftButtonDown += PaletteButtonOnPreviewMouseDown;
                    return;
                }

                // ContextPaletteContent is not available until the control loads, so hooking is
                // deferred to ControlOnLoaded. The remove-then-add keeps that handler single.
                control.Loaded -= ControlOnLoaded;
                control.Loaded += ControlOnLoaded;
            }
        }
        #endregion Helpers

        #region IInteractiveTransactionOwner

        /// <summary>
        /// Does Nothing
        /// </summary>
        /// <param name="cancel">Not used</param>
        public void CompleteTransaction(bool cancel)
        {
            // Nothing to clean up.
        }

        /// <summary>
        /// Called when a new transaction starts
        /// </summary>
        /// <param name="newTransaction">The new transaction</param>
        /// <returns>A transaction transfer policy Nest if PlacementViewmodel or Selection View model, otherwise cancel</returns>
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Placement and selection tools nest under this owner so the drop stays part of one
            // edit. Any other new owner cancels this one.
            if ((newTransaction is PlacementViewModel) || (newTransaction is SelectionToolViewModel))
            {
                return TransactionTransferPolicy.Nest;
            }

            return TransactionTransferPolicy.CancelCurrent;
        }

        #endregion
    }
}
