using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragDropEffects = System.Windows.DragDropEffects;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using NationalInstruments.Design;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Design
{
    internal class SelectionTool : DesignerTool
    {
        /// <summary>
        /// Key in the placement merge data naming the child element to select after a drop.
        /// </summary>
        public static readonly string SelectChildTag = "SelectChild";

        /// <summary>
        /// Set from the handled result of a preview left or right button press. It is cleared by
        /// the next preview left button up that reaches the check below, or by the mouse leaving.
        /// While set, that left button up is marked handled if nothing holds capture.
        /// </summary>
        private bool _consumeLeftButtonUp;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionTool"/> class.
        /// </summary>
        /// <param name="viewModel">The view model of the tool.</param>
        public SelectionTool(SelectionToolViewModel viewModel)
            : base(viewModel)
        {
            // Lets cursors set by child elements take effect over this tool's arrow cursor.
            ForceCursor = false;
        }

        /// <summary>
        /// Not called by the constructor, so the tool gets no input, placement or context menu
        /// events until this runs.
        /// </summary>
        internal void Initialize()
        {
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
            Cursor = PlatformCursor.Arrow;
            AutomationProperties.SetName(this, "SelectionTool");
            InitializeHandlers();
            DocumentEditControl.AddNewObjectAddedHandler(this, OnPlacementRelease);
            ContextMenuSupport.AddPreviewCreateContextMenuHandler(this, OnPreviewCreateContextMenu);
        }

        public new SelectionToolViewModel ViewModel
        {
            get
            {
                return (SelectionToolViewModel)base.ViewModel;
            }
        }

        private void HandleDrop(object sender, DragEventArgs e)
        {
            // A drop that arrives with no drag under way is ignored and left unhandled.
            if (ViewModel.Dragging)
            {
                ViewModel.FinishDrag(e.DragPosition);
            }
        }

        private void HandleDragOver(object sender, DragEventArgs e)
        {
            e.Effects = ViewModel.ProcessDragOver(e.DragPosition);
            // Left unhandled when no effect is possible, so other drop targets can still accept
            // the data.
            if (e.Effects != DragDropEffects.None)
            {
                e.Handled = true;
            }
        }

        private void HandleDragLeave(object sender, DragEventArgs e)
        {
            UIPosition position = e.DragPosition;
            ViewModel.ProcessDragLeave(PlatformVisual.CastToVisual(e.GetOriginalSource()), position);
        }

        private void HandleKeyboardStateChange(object sender, DragEventArgs e)
        {
            e.Effects = ViewModel.ProcessKeyboardStateChange(PlatformVisual.CastToVisual(e.GetOriginalSource()), e.KeyStates, e.Data, e.DragPosition);
            e.Handled = e.Effects != DragDropEffects.None;
        }

        /// <summary>
        /// Handles the Loaded event of the FrameworkElement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Null when there is no adorner layer above this element. The adorners are then not
            // shown, but the view model handlers are still registered.
            var adornerLayer = AdornerLayer.GetAdornerLayer(this);
            if (adornerLayer != null)
            {
                // Loaded can fire more than once, so each adorner is added only if it is not
                // already present.
                if (!adornerLayer.Contains(ViewModel.SelectionAdorner))
                {
                    adornerLayer.Add(ViewModel.SelectionAdorner);
                }

                // Add the movement adorner only if we can enable movement handle.
                if (Designer.IsMoveHandleSupported() && !adornerLayer.Contains(ViewModel.MovementAdorner))
                {
                    adornerLayer.Add(ViewModel.MovementAdorner);
                    // Placed by its Weight among the other adorners.
                    Designer.AdornerManager.SetAdornerZOrder(ViewModel.MovementAdorner, ViewModel.MovementAdorner.Weight);
                }
            }

            // Paired with UnregisterEventHandlers on Unloaded.
            ViewModel.RegisterEventHandlers();
        }

        /// <summary>
        /// Handles the Unloaded event of the FrameworkElement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            ViewModel.UnregisterEventHandlers();
        }

        /// <summary>
        /// Handle the PlacementRelease routed event.
        /// </summary>
        /// <param name="sender">Object that triggered the routed event.</param>
        /// <param name="e">The event data.</param>
        private void OnPlacementRelease(object sender, RoutedEventArgs e)
        {
            var placementReleaseArgs = e as PlacementReleaseEventArgs;
            if (Designer != null && placementReleaseArgs != null && placementReleaseArgs.Status == PlacementStatus.Placed)
            {
                // Deferred query. Followers that have a leader are dropped, so only leaders, or
                // stand-alone items, get selected.
                var addedViewModels = placementReleaseArgs.NewItems
                    .OfType<IViewElementViewModel>()
                    .Where(elementViewModel => (elementViewModel.Element as IFollowerModel)?.Leader == null);
                string childNameToSelect;
                // When the tag is absent the name is not filled in, the block below is skipped,
                // and the newly added items are selected as they are.
                placementReleaseArgs.MergeData.TryGetValue(SelectChildTag, out childNameToSelect);

                // If we are dragging an VI file that has multiple children and we only want to select a single one,
                // we should pass in the name of the model. This way we can highlight the correct model.
                if (!string.IsNullOrEmpty(childNameToSelect))
                {
                    var childDelegateViewModels = new List<IViewElementViewModel>();
                    foreach (var elementViewModel in addedViewModels)
                    {
                        // Matches the XML local name case-insensitively, so "Foo" selects elements
                        // named "foo". Followers are again excluded. If nothing matches, the
                        // selection becomes empty.
                        var toModelViewModels = elementViewModel.Element
                            .GetDescendantsBreadthFirst()
                            .Where(element => string.Compare(element.XmlElementName.LocalName, childNameToSelect, StringComparison.OrdinalIgnoreCase) == 0 && (element as IFollowerModel)?.Leader == null)
                            .Select(element => Designer.FindOrCreateViewModelForModel(null, element));
                        // OfType drops any created view model that is not a view element view
                        // model.
                        childDelegateViewModels.AddRange(toModelViewModels.OfType<IViewElementViewModel>());
                    }

                    addedViewModels = childDelegateViewModels;
                }

                ViewModel.SelectItems(addedViewModels);
            }
        }

        private void OnPreviewCreateContextMenu(object sender, RoutedEventArgs e)
        {
            var createContextMenuArgs = e as CreateContextMenuRoutedEventArgs;
            if (Designer != null && createContextMenuArgs != null)
            {
                var hoverElement = Designer.GetCurrentHitTest(createContextMenuArgs.Position)?.ClosestSelectable;

                // Right-clicking an element outside the selection builds the menu for that element
                // alone. Otherwise the whole selection is mapped to its selection targets.
                if (hoverElement != null && !createContextMenuArgs.Selection.Contains(hoverElement))
                {
                    createContextMenuArgs.ViewModelSource = hoverElement.GetSelectionTarget();
                }
                else
                {
                    var selection = createContextMenuArgs.Selection
                        .Select(viewModel => viewModel is IElementViewModel selectedElement ? selectedElement.GetSelectionTarget() : viewModel)
                        .ToList();
                    createContextMenuArgs.Selection = selection;
                }

                // Runs on both branches, so a source already set on the args is also redirected to
                // its selection target.
                if (createContextMenuArgs.ViewModelSource is IElementViewModel elementViewModel)
                {
                    createContextMenuArgs.ViewModelSource = elementViewModel.GetSelectionTarget();
                }
            }
        }

        private void HandleDragEnter(object sender, DragEventArgs e)
        {
            e.Handled = ViewModel.ProcessDragEnter(e.DragPosition, e.Data);
        }

        private void InitializeHandlers()
        {
            PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            MouseLeftButtonDown += OnMouseLeftButtonDown;
            PreviewMouseRightButtonDown += OnPreviewMouseRightButtonDown;
            MouseRightButtonDown += OnMouseRightButtonDown;
            PreviewMouseMove += OnPreviewMouseMove;
            MouseMove += OnMouseMove;
            PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
            MouseLeftButtonUp += OnMouseLeftButtonUp;
            PreviewMouseRightButtonUp += OnPreviewMouseRightButtonUp;
            MouseRightButtonUp += OnMouseRightButtonUp;
            MouseLeave += OnMouseLeave;
            KeyUp += OnKeyUp;
            KeyDown += OnKeyDown;
            PreviewGiveFeedback += OnPreviewGiveFeedback;
            LostMouseCapture += OnLostMouseCapture;
            MouseWheel += OnMouseWheel;

            DragDrop.AddDragEnterHandler(this, HandleDragEnter);
            DragDrop.AddDragLeaveHandler(this, HandleDragLeave);
            DragDrop.AddDragOverHandler(this, HandleDragOver);
            DragDrop.AddKeyboardStateChangeHandler(this, HandleKeyboardStateChange);
            DragDrop.AddDropHandler(this, HandleDrop);
            DragDrop.SetAllowDrop(this, true);
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs mouseWheelEventArgs)
        {
            // Any wheel turn clears the hover. A later mouse move sets it again.
            ViewModel.ClearHoverSelect();
        }

        private void OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var position = new UIPosition(this, e.GetPosition(this));

            // Only give the selection tool a right mouse click if the mouse is captured by this visual or no one is capturing it.
            // Capturing the mouse is how some tools establish next level in.
            if (Mouse.Captured != null && Mouse.Captured != this)
            {
                return;
            }

            e.Handled = ViewModel.ProcessPreviewRightMouseButtonDown(position);
            // A handled right press also arms the flag, so the next uncaptured left button up is
            // consumed as well.
            _consumeLeftButtonUp = e.Handled;
        }

        private void OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var position = new UIPosition(this, e.GetPosition(this));

            // Only give the selection tool a right mouse click if the mouse is captured by this visual or no one is capturing it.
            // Capturing the mouse is how some tools establish next level in.
            if (Mouse.Captured != null && Mouse.Captured != this)
            {
                return;
            }

            e.Handled = ViewModel.ProcessRightMouseButtonDown(position);

            // Manage the designer focus
            bool isSelectionEmpty = !ViewModel.SelectedItems.Any();

            // Make sure the designer has focus, if the selection is empty.
            if (isSelectionEmpty)
            {
                ViewModel.Designer.Focus();
            }
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var position = new UIPosition(this, e.GetPosition(this));

            // Only give the selection tool a left mouse click if the mouse is captured by this visual or no one is capturing it.
            // Capturing the mouse is how some tools establish next level in.
            if (Mouse.Captured != null && Mouse.Captured != this)
            {
                return;
            }

            // if ctrl key is down, double click is not respected, so we should return.
            if (e.ClickCount > 1 && KeyboardHelpers.IsOptionKeyDown())
            {
                return;
            }

            // Preview and bubbling input events share one Handled flag in WPF, so when this call
            // handles the press, OnMouseLeftButtonDown never runs and its double-click step is
            // skipped.
            e.Handled = ViewModel.ProcessLeftMouseButtonDown(position, true);
            _consumeLeftButtonUp = e.Handled;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var position = new UIPosition(this, e.GetPosition(this));

            // Only give the selection tool a left mouse click if the mouse is captured by this visual or no one is capturing it.
            // Capturing the mouse is how some tools establish next level in.
            if (Mouse.Captured != null && Mouse.Captured != this)
            {
                return;
            }

            e.Handled = ViewModel.ProcessLeftMouseButtonDown(position, false);

            // Manage the designer focus
            bool isSelectionEmpty = !ViewModel.SelectedItems.Any();

            // Make sure the designer has focus, if the selection is empty.
            if (isSelectionEmpty)
            {
                ViewModel.Designer.Focus();
            }

            // Exactly two. A third click in the same sequence is not treated as a double click.
            if (e.ClickCount == 2)
            {
                ViewModel.ProcessLeftMouseDoubleClick(position);
            }
        }

        /// <summary>
        /// Hover is processed only with no drag-and-drop, no capture by anyone, and the left button
        /// up.
        /// </summary>
        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Do not process hovering while a drag and drop is happening.
            if (DragDrop.InDragDrop)
            {
                return;
            }

            // Do not hover if the mouse is captured.
            if (Mouse.Captured != null)
            {
                return;
            }

            // If the left mouse is down, then don't process movement messages.
            if (PlatformMouse.MouseLeftButtonState != PlatformMouseButtonState.Up)
            {
                return;
            }

            ViewModel.ProcessPreviewMouseMove(new UIPosition(this, e));
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // if we are dragging, then don't check if there is current mouse capture, we need move to happen.
            if (ViewModel.DragMode == DragMode.None)
            {
                if (Mouse.Captured != null && Mouse.Captured != this)
                {
                    return;
                }
            }

            ViewModel.ProcessMouseMove(new UIPosition(this, e));
        }

        private void OnPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Not marked handled, so the right button up still reaches OnMouseRightButtonUp, which
            // finishes the queued selection.
            ViewModel.ProcessPreviewMouseButtonUp(new UIPosition(this, e), DesignerSelectionMode.AlternateButtonHardSelect);
        }

        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ViewModel.FinishQueuedSelection();
        }

        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // With no drag and another element holding capture, only the queued selection is
            // finished. The consume flag is left as it is and waits for a later left button up or
            // a mouse leave.
            if (ViewModel.DragMode == DragMode.None && Mouse.Captured != null && Mouse.Captured != this)
            {
                ViewModel.FinishQueuedSelection();
                return;
            }

            e.Handled = ViewModel.ProcessPreviewMouseButtonUp(new UIPosition(this, e), DesignerSelectionMode.ButtonClickSelect);

            // in some cases, we get a button up event without a button down event, we need to check for this so that
            // we don't interfere with other code that is depending on a given button up event.
            if (_consumeLeftButtonUp)
            {
                _consumeLeftButtonUp = false;

                // If the mouse is not captured, then mark the event as handled so no-one else will properly handle it
                if (Mouse.Captured == null)
                {
                    // This overrides whatever the view model returned, so a release following a
                    // handled press is always handled when the mouse is free.
                    e.Handled = true;
                }
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ViewModel.ProcessMouseLeftButtonUp(new UIPosition(this, e));
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            ViewModel.ProcessMouseLeave(new UIPosition(this, e));
            // Cleared here so that a press which ends outside the tool does not swallow an
            // unrelated left button up later.
            _consumeLeftButtonUp = false;
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Apps)
            {
                // Only open the context menu if it is not already open
                if (this.ContextMenu == null || !this.ContextMenu.IsOpen)
                {
                    // With an empty selection the menu key does nothing, and the event stays
                    // unhandled.
                    if (ViewModel.SelectedItems.Any())
                    {
                        // The menu is built for the view of the first selected item only.
                        e.Handled = ContextMenuSupport.CreateContextMenu(e, ViewModel.SelectedItems.First().View);
                    }
                }
            }

            // Process modifier keys
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl
                || e.Key == Key.LeftShift || e.Key == Key.RightShift
                || e.Key == Key.LeftAlt || e.Key == Key.RightAlt
                || e.Key == Key.System)
            {
                // Releasing a modifier replays hover and move at the current pointer position,
                // preview first, so modifier-dependent feedback updates without the mouse moving.
                ViewModel.ProcessPreviewMouseMove(UIPosition.GetCurrentMousePosition(this));
                ViewModel.ProcessMouseMove(UIPosition.GetCurrentMousePosition(this));
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // WPF reports F10 as Key.System, so it is read from SystemKey. Modifiers must be
            // exactly Shift: Ctrl+Shift+F10 does not open the menu.
            if (e.SystemKey == Key.F10 && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                // Only open the context menu if it is not already open
                if (this.ContextMenu == null || !this.ContextMenu.IsOpen)
                {
                    if (ViewModel.SelectedItems.Any())
                    {
                        e.Handled = ContextMenuSupport.CreateContextMenu(e, ViewModel.SelectedItems.First().View);
                    }
                }
            }
            else if (KeyboardHelpers.IsCtrlKeyDown() || KeyboardHelpers.IsShiftKeyDown() || KeyboardHelpers.IsAltKeyDown())
            {
                ViewModel.UpdateCursor(UIPosition.GetCurrentMousePosition(this));
            }

            // Process modifier keys
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl
                || e.Key == Key.LeftShift || e.Key == Key.RightShift
                || e.Key == Key.LeftAlt || e.Key == Key.RightAlt
                || e.Key == Key.System)
            {
                // only send preview mouse move if we are not in  a build wire operation, otherwise we will erase the build wire origin
                if (!ViewModel.TransactionManager.InInteractiveWiringOperation())
                {
                    var position = new UIPosition(this, PlatformMouse.GetPosition(this));

                    ViewModel.ProcessPreviewMouseMove(position);
                }
            }
        }

        /// <summary>
        /// Handles the PreviewGiveFeedback event of this control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="GiveFeedbackEventArgs"/> instance containing the event data.</param>
        private void OnPreviewGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // only update the cursor for feedback that originates from this control.
            if (e.GetOriginalSource() != this)
            {
                return;
            }

            PlatformMouse.SetOverrideCursorForEffects(e.Effects, PlacementViewModel.DefaultPlacementCursor);
            // Turned off because an override cursor has just been set, and the default drag
            // cursors would replace it.
            e.UseDefaultCursors = false;
            e.Handled = true;
        }

        /// <summary>
        /// Handles the LostMouseCapture event of this control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            // don't process lost mouse capture events that don't belong to this control.
            if (e.GetOriginalSource() != this)
            {
                return;
            }

            ViewModel.ProcessLostMouseCapture(new UIPosition(this, e));
        }
    }
}
