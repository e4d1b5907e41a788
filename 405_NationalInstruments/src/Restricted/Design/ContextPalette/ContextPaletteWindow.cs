/*
 * Hosts the context palette popup that places nodes on a diagram, either by clicking a palette
 * button or by dragging from it. The constructor creates the ContextPaletteViewModel and works out
 * the popup height from escape mode and favorites. OnApplyTemplate finds the three palette
 * controls and routes their mouse events to a shared ContextPaletteDragAndDrop helper. Clicks and
 * drags end in DropNodeAsync, which opens an async transaction owned by this window. That
 * transaction is ended at once, or later by the selection tool's finish-drag callback. Close shuts
 * the parent Popup or ContextMenu and sets a flag that keeps later mouse events from dropping a
 * second node.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.UsageDataLogging;

#pragma warning disable 1591 // Allow undocumented code

namespace NationalInstruments.Restricted.Design.ContextPalette
{
    /// <summary>
    /// This class provides a popup window that allows to drag and drop nodes
    /// onto the diagram or click to place them at a given position.
    /// </summary>
    public class ContextPaletteWindow : Control, IAsyncTransactionCreator, IPaletteControl
    {
        private ContextPaletteDragAndDrop _dragAndDrop;
		/// <summary>
		/// Set only by Close; once true, button clicks and drag moves no longer start a drop, so
		/// one popup places at most one node through those handlers.
		/// </summary>
		private bool IsClosedByMouseClickOrMove { get; set; }

        public ContextPaletteViewModel ViewModel => DataContext as ContextPaletteViewModel;

        private IContextPaletteContentProvider ContentProvider { get; set; }
        public double VerticalOffset { get; set; }
        public UIPosition Position { get; private set; }

        /// <summary>
        /// The edit control is stored on the drag-and-drop helper instead of a field, so the window
        /// and the helper share one instance.
        /// </summary>
        private DocumentEditControl DocumentEditControl
        {
            get { return DragAndDrop.DocumentEditControl; }
            set
            {
                if (DragAndDrop.DocumentEditControl != value)
                {
	                DragAndDrop.DocumentEditControl = value;
                }
            }
        }

        internal ContextPaletteDragAndDrop DragAndDrop
        {
			get
			{
	            // Created lazily on first access, so the property never returns null.
	            if (_dragAndDrop == null)
	            {
		            _dragAndDrop = new ContextPaletteDragAndDrop();
	            }
				return _dragAndDrop;
            }
        }

        private ContextPaletteControl PaletteControl { get; set; }
        private ContextPaletteControl FavoritesControl { get; set; }
        private ContextPaletteControl RightClickControl { get; set; }
	    public int IconSize => 40;
	    public double HighlightStrokeThickness => 2;
	    public Thickness IconMargin => new Thickness(1, 1, 1, 1);

	    public ContextPaletteWindow(
		    ElementViewModel visualViewModel,
		    IContextPaletteContentProvider contentProvider,
		    IDocumentContextPaletteProvider provider,
		    DocumentEditControl dec,
		    UIPosition position)
        {
			Focus();
            // Must be assigned before the position conversion below, which reads
            // DocumentEditControl.Designer.
            DocumentEditControl = dec;
            ContextPaletteViewModel viewModel = new ContextPaletteViewModel(visualViewModel, contentProvider, provider, dec);
            DataContext = viewModel;
            DefaultStyleKey = typeof(ContextPaletteWindow);
            ContentProvider = contentProvider;
            // At this point the template is not applied and PaletteControl is null, so outside
            // escape mode this gives MinimizedHeight (100).
            Height = CalculateHeight();
            IsClosedByMouseClickOrMove = false;
            // A valid position is converted into the designer's EditPanel coordinates.
            // DropNodeAsync uses it as the place to drop or drag from.
            if (position != UIPosition.InvalidPosition)
            {
                var convertedPosition = position.GetPosition(DocumentEditControl.Designer.EditPanel);
                Position = new UIPosition(DocumentEditControl.Designer.EditPanel, convertedPosition);
            }
            else
            {
                Position = UIPosition.InvalidPosition;
            }

            // update height if viewmodel properties change
            PropertyChangedEventHandler viewModelPropertyChanged = (_, args) =>
            {
                if (args.PropertyName == ContextPaletteViewModel.IsEscapeModeProperty)
                {
                    Height = CalculateHeight();
                }
            };
            ViewModel.PropertyChanged += viewModelPropertyChanged;

            // update height when the favorites collection changes
            EventHandler<NotifyCollectionChangedEventArgs> favoritesPropertyChanged = (_, args) =>
            {
                // Favorites count toward the height only in escape mode, because CalculateHeight
                // adds the favorites height only there.
                if (ViewModel.IsEscapeMode)
                {
                    Height = CalculateHeight();
                }
            };
            // Uses the weak event manager, so the favorites collection holds no strong reference
            // to this window.
            CollectionChangedEventManager.AddHandler(ViewModel.Favorites, favoritesPropertyChanged);

            // update the height if the context palette view model changes (i.e. if we go back to the main palette)
            PropertyChangedEventHandler contextViewModelPropertyChanged = (_, args) =>
            {
                // Navigating the context page changes Current. The height can then switch between
                // 100 and 200 depending on whether the palette control is at its root.
                if (args.PropertyName == "Current")
                {
                    Height = CalculateHeight();
                }
            };
            ViewModel.ContextViewModel.PropertyChanged += contextViewModelPropertyChanged;

            // unregister on unload
            Unloaded += (_, __) =>
            {
                ViewModel.PropertyChanged -= viewModelPropertyChanged;
                CollectionChangedEventManager.RemoveHandler(ViewModel.Favorites, favoritesPropertyChanged);
                ViewModel.ContextViewModel.PropertyChanged -= contextViewModelPropertyChanged;
            };
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PaletteControl = GetTemplateChild("ContextPaletteControl") as ContextPaletteControl;
            RightClickControl = GetTemplateChild("RightClickPaletteControl") as ContextPaletteControl;
            FavoritesControl = GetTemplateChild("Favorites") as ContextPaletteControl;

            // If a control's content already exists, the mouse handlers are hooked at once;
            // otherwise hooking waits for the control's Loaded event, when the content is expected
            // to exist.
            Action<ContextPaletteControl> registerMouseEvents = (control) =>
            {
                if (control != null)
                {
                    if (control.ContextPaletteContent != null)
                    {
                        control.ContextPaletteContent.PreviewMouseLeftButtonUp += PaletteButtonOnClick;
                        control.ContextPaletteContent.PreviewMouseLeftButtonDown += PaletteButtonOnPreviewMouseDown;
                        return;
                    }

                    control.Loaded += (_, __) =>
                    {
                        control.ContextPaletteContent.PreviewMouseLeftButtonUp += PaletteButtonOnClick;
                        control.ContextPaletteContent.PreviewMouseLeftButtonDown += PaletteButtonOnPreviewMouseDown;
                    };
                }
            };

            registerMouseEvents(PaletteControl);
            registerMouseEvents(FavoritesControl);
            registerMouseEvents(RightClickControl);

            // A mouse-down anywhere on the document edit control and the edit control becoming
            // hidden are both routes that close the popup.
            DocumentEditControl.PreviewMouseLeftButtonDown += DocumentEditControlOnPreviewMouseLeftButtonDown;
            DocumentEditControl.IsVisibleChanged += DocumentEditControlOnVisibilityChanged;
            PreviewMouseMove += MenuPaletteOnPreviewMouseMove;
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs args)
        {
            DocumentEditControl.PreviewMouseLeftButtonDown -= DocumentEditControlOnPreviewMouseLeftButtonDown;
            DocumentEditControl.IsVisibleChanged -= DocumentEditControlOnVisibilityChanged;
            PreviewMouseMove -= MenuPaletteOnPreviewMouseMove;

            // Handlers are removed only from controls whose content exists at unload time.
            foreach (var control in new[] {PaletteControl, FavoritesControl, RightClickControl}.Where(
                c => c != null && c.ContextPaletteContent != null))
            {
                control.ContextPaletteContent.PreviewMouseLeftButtonUp -= PaletteButtonOnClick;
                control.ContextPaletteContent.PreviewMouseLeftButtonDown -= PaletteButtonOnPreviewMouseDown;
            }
        }

        private void DocumentEditControlOnVisibilityChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            if (!DocumentEditControl.IsVisible)
            {
                Close();
            }
        }

        private void DocumentEditControlOnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // IsMouseOver filters out presses inside the popup, so only clicks elsewhere on the
            // document close it.
            if (!IsMouseOver)
            {
                Close();
	        }
        }

        /// <summary>
        /// Runs on mouse-up. A drop that finished synchronously with true, or one still running,
        /// closes the popup and handles the event. A drop that finished with false, such as on a
        /// branch item, leaves the popup open so the user can navigate.
        /// </summary>
        private void PaletteButtonOnClick(object sender, RoutedEventArgs e)
        {
            if (!IsClosedByMouseClickOrMove)
            {
                Button button = (e.OriginalSource as FrameworkElement).FindSelfOrAncestorOfType<Button>();
                if (DragAndDrop != null && (button) != null)
                {
                    IPaletteItemViewModel vm = button.DataContext as IPaletteItemViewModel;
                    var task = DropNodeAsync(vm,false);
                    if (task.IsCompleted && task.Result)
                    {
                        Close();
                        e.Handled = true;
                    }
                    else if (!task.IsCompleted)
                    {
                        Close();
                        e.Handled = true;
                    }
                }
            }
        }

        private void PaletteButtonOnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Button button = (e.OriginalSource as FrameworkElement).FindSelfOrAncestorOfType<Button>();
            if (DragAndDrop != null && (button) != null)
            {
                IPaletteItemViewModel vm = button.DataContext as IPaletteItemViewModel;
                if (vm != null)
                {
                    // Records the pressed button, whether it is a leaf and the press position, so
                    // a later mouse move can decide whether a drag started.
                    DragAndDrop.MouseDown(button, vm.IsLeaf, new UIPosition(button, e));
                }
            }
        }

        private void MenuPaletteOnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (DragAndDrop != null && DragAndDrop.Button != null)
            {
                IPaletteItemViewModel vm = DragAndDrop.Button.DataContext as IPaletteItemViewModel;
                // A drag drops at most once: the flag check and the Close call that sets it come
                // before the drop starts.
                if (DragAndDrop.MouseMove(vm, PlatformMouse.UserStartedDrag(e), false)
                    && !IsClosedByMouseClickOrMove)
                {
                    // Unlike the click path, the popup is closed before the drop so it is gone
                    // while the user drags the new node.
                    Close();
                    var task = DropNodeAsync(vm,true);
                    if (task.IsCompleted && task.Result)
                    {
                        e.Handled = true;
                    } 
                    else if (!task.IsCompleted)
                    {
                        e.Handled = true;
                    }
                }
            }
            else
            {
                // Mouse moved without the mouse button being pressed, e.g. user
                // clicked the left mouse button and is dragging the mouse.
                // Find out if the mouse is over one of the buttons. If it is the
                // case, give focus to the button.
                PaletteItemButton paletteItemButton = (e.OriginalSource as FrameworkElement).FindSelfOrAncestorOfType<PaletteItemButton>();
                if (paletteItemButton != null && !paletteItemButton.IsFocused)
                {
                    KeyboardHelpers.Focus(paletteItemButton);
                }
            }
        }

        /// <summary>
        /// Returns false only when vm is null or not a leaf, and true for every leaf. Leaves
        /// handled by themselves, leaves dropped through the drop target, and the fallback to
        /// ClickOnLeaf all return true. With drag true, the placed node is carried on into a
        /// selection-tool drag.
        /// </summary>
        internal async Task<bool> DropNodeAsync(IPaletteItemViewModel vm, bool drag)
        {
			var usageLogger = DocumentEditControl.Host.GetSharedExportedValueOrDefault<IUsageDataLogging>();
			if (usageLogger != null && usageLogger.IsEnabled)
			{
				// The source string is "ContextPalette:" followed by the parent's path. For
				// example, a parent B under a root A gives "ContextPalette:A.B.".
				DesignerPalette.SetSelectedPaletteElementsSource(new PaletteElementSourceInfo("ContextPalette:" + GetPaletteItemPathString(vm?.Parent), vm?.Name));
			}

            if (vm != null && vm.IsLeaf)
            {
                var designControl = DocumentEditControl.Designer;
                if (vm.HandleDragging)
                {
	                // The transaction is owned by this window. On the drag path it stays open, and
	                // the finish-drag callback in StartDragOfSelectedElement ends it.
	                designControl.ViewModel.BeginAsyncTransaction("Drop and drag node", this, InteractiveOperationKind.Create);
					await vm.StartDraggingAsync(true, Position);
                    if (usageLogger != null)
                    {
						usageLogger.RecordCommandAction("RightClick", vm.UniqueId, vm.Name, "ContextMenu", new System.Collections.ObjectModel.Collection<string>(), string.Empty);
                    }
                    if (drag)
                    {
                        StartDragOfSelectedElement();    
                    }
                    else
                    {
                        designControl.ViewModel.TransactionManager.EndAsyncTransaction(this, false);
                        var placementTool = PlacementViewModel.GetPlacementTool(designControl.ViewModel);
                        if (placementTool != null)
                        {
                            placementTool.FinishSelectedItemPlacement();
                        }
                    }
                    return true;
                }
                else if (ContentProvider != null && ContentProvider.DropTarget != null)
                {
                    // The async transaction carries DoNotAutoDeleteBorderNodesTag while the drop
                    // target places the element.
                    var tag = new BasicTag(CoreBatchRule.DoNotAutoDeleteBorderNodesTag);
                    TagCollectionHelpers.AddTag(designControl.ViewModel.BeginAsyncTransaction("Drag Node", this, InteractiveOperationKind.Create), tag);
                    if (await ContentProvider.DropTarget.DropElementAsync(vm, Position))
                    {
                        if (drag)
                        {
                            StartDragOfSelectedElement();
                        }
                        else
                        {
                            IElementViewModel selectedElement = SelectionToolViewModel.GetSelectionTool(designControl)
                                .SelectedItems.FirstOrDefault();
                            if (selectedElement != null)
                            {
                                Node node = selectedElement.Model as Node;
                                // Auto layout runs only for a Terminal palette whose selected
                                // element is a Node, and only when the readiness check allows it.
                                if (ViewModel.PaletteTypes.Contains(ContextPaletteType.Terminal) && 
                                    node != null &&
                                    CodeReadinessSupport.AllowReadiness(CodeReadiness.CaveHuman))
                                {
                                    AdjustDiagramForAddedNodes(node);
                                }
                            }
                            designControl.ViewModel.TransactionManager.EndAsyncTransaction(this, false);
                            PlacementViewModel placementTool = PlacementViewModel.GetPlacementTool(designControl.ViewModel);
                            if (placementTool != null)
                            {
                                placementTool.FinishSelectedItemPlacement();
                            }
                        }
                        return true;
                    }
                    else
                    {
                        // A failed drop still ends the transaction, and then execution falls
                        // through to the ClickOnLeaf fallback below.
                        designControl.ViewModel.TransactionManager.EndAsyncTransaction(this, false);
                    }
                }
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
            return false;
        }

        /// <summary>
        /// Calculates the height of the popup based on the palette that is being
        /// displayed.
        /// </summary>
        private double CalculateHeight()
        {
			// If the favorites control is visible, we increase the height of the popup
			// so that all items don't have to be wrapped.
	        FavoritesHeightConverter favoritesHeightConverter = new FavoritesHeightConverter();
			// Example: in escape mode with 5 favorites the height is 200 plus the converter's
			// value for 5. Outside escape mode it is 200 when the palette control exists and is
			// not at its root, and 100 otherwise.
			int itemCount = ViewModel.Favorites.Count();
	        double favoritesPopupHeight = favoritesHeightConverter.Converter(itemCount);
            double expandedPopupHeight = ContextPaletteViewModel.MaximizedHeight;
            double priorityPopupHeight = (PaletteControl != null && PaletteControl.ViewModel != null && !PaletteControl.ViewModel.IsAtRoot)
                ? ContextPaletteViewModel.MaximizedHeight
                : ContextPaletteViewModel.MinimizedHeight;
            return ViewModel.IsEscapeMode ? (expandedPopupHeight + favoritesPopupHeight) : priorityPopupHeight ;
        }

        /// <summary>
        /// Closes the popup.
        /// </summary>
        private void Close()
        {
            // The flag is set first, so a mouse handler still running after this call does not
            // start another drop.
            IsClosedByMouseClickOrMove = true;

            // A parent Popup takes priority; the ContextMenu ancestor is tried only when there is
            // no Popup. When neither exists, the flag is set but nothing closes.
            Popup parentPopup = LogicalTreeHelper.GetParent(this) as Popup;
            if (parentPopup != null)
            {
                parentPopup.IsOpen = false;
                return;
            }

            ContextMenu parentContextMenu = this.FindAncestorOfType<ContextMenu>();
            if (parentContextMenu != null)
            {
                parentContextMenu.IsOpen = false;
            }
        }

        private void AdjustDiagramForAddedNodes(Node node)
        {
            if (node == null || node.Diagram == null)
            {
                return;
            }

            var transactionManager = DocumentEditControl.Designer.ViewModel.TransactionManager;

            var layoutManager = DocumentEditControl.Host.GetSharedExportedValue<AutoLayoutManager>();

            var diagram = node.Diagram.FindRootDiagram();

            // Since this transaction may need to be committed before the transaction for the drop action,
            // use a new transaction to auto layout the border nodes instead of using the global transaction.

            using (IActiveTransaction transaction = transactionManager.BeginTransaction("adjust diagram", TransactionPurpose.NonUser))
            {
                
                // Only the dropped node is passed as changed, and layout is adjusted on the root
                // diagram that contains it.
                layoutManager.AdjustDiagramForChange(diagram, new Collection<Wireable>(){node}, null, null, false);

                transaction.Commit();
            }
        }
        
        /// <summary>
        /// Executes drag of the selected element onto the diagram.
        /// </summary>
        private void StartDragOfSelectedElement()
        {
			DesignerEditControl designControl = DocumentEditControl.Designer;
			SelectionToolViewModel selectionTool = SelectionToolViewModel.GetSelectionTool(designControl);
            // Only the first selected element is used, and the method returns without dragging if
            // it is not a Node or has no view model.
            Element element = selectionTool.SelectedElements.FirstOrDefault();
            if (element == null || !(element is Node))
            {
                return;
            }
            IElementViewModel elementVm = designControl.ViewModel.TryGetViewModelForModel(element);
            if (elementVm == null)
            {
                return;
            }
            Node selectedNode = element as Node;
            PlatformVisual diagramVisual = designControl.ViewModel.TryGetVisualForModel(selectedNode.Diagram);
            UIPosition finalPosition;
            // Nested diagrams use the node's bounds center directly in the diagram visual. Other
            // diagrams translate it through DesignerSurfaceProperties.
            if ((selectedNode.Diagram as NestedDiagram) != null)
            {
                finalPosition = new UIPosition(diagramVisual, selectedNode.Bounds.Center);
            }
            else
            {
                finalPosition = DesignerSurfaceProperties.TranslateToUIPosition(diagramVisual, selectedNode.Bounds.Center);
            }
            selectionTool.SetClickPosition(finalPosition);
			selectionTool.SetFinishDragCallback((bool canceling) =>
			{
				// The transaction is ended only on a completed, non-cancelled drag, and only while
				// this window still owns the active transaction. True is returned only in that
				// case.
				if (!canceling && designControl.ViewModel.TransactionManager.ActiveTransactionOwner == this)
				{
					designControl.ViewModel.TransactionManager.EndAsyncTransaction(this, false);
					PlacementViewModel placementTool = PlacementViewModel.GetPlacementTool(designControl.ViewModel);
					if (placementTool != null)
					{
						placementTool.FinishSelectedItemPlacement();
					}
					return true;
				}
				return false;
			});

            // The click position and callback are set up even when the node's owner is not a
            // Diagram, but a drag starts only when it is.
            if (selectedNode.Owner is Diagram)
            {
                selectionTool.InitiateDrag(elementVm);    
            }
        }

        /// <summary>
        /// Gets the name of every node (from the parent to the palette item itself).
        /// </summary>
        /// <param name="paletteItem">The palette item</param>
        /// <returns>The name of every node (from the parent to the palette item itself)</returns>
        private string GetPaletteItemPathString(IPaletteItemViewModel paletteItem)
        {
            string paletteItemPath = string.Empty;
	        while (paletteItem != null)
            {
                // Each step puts the current name in front of what has been built so far. For
                // example, C under B under A gives "A.B.C.", with a trailing dot, and a null item
                // gives an empty string.
                paletteItemPath = $"{paletteItem.Name}.{paletteItemPath}";
                paletteItem = paletteItem.Parent;
            }
            return paletteItemPath;
        }

        public void CompleteTransaction(bool cancel)
        {

        }

        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // if a new transactions want to transfer to this one, allow it
            if (newTransaction is PlacementViewModel || newTransaction is SelectionToolViewModel)
            {
                return TransactionTransferPolicy.Nest;
            }

            // when a new one wants to start, do not allow it 
            return TransactionTransferPolicy.CancelCurrent;
        }
    }
}
