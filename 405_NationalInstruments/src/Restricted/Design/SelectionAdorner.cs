/*
 * Draws selection decorations over selected designer elements and turns mouse and keyboard input
 * on those decorations into selection-tool actions such as selecting, dragging, copying,
 * double-clicking and context menus. Each selected view model maps to one SelectionInfo. A
 * standard info supplies two rectangles sized from the element's bounds plus zoom-scaled margins,
 * and a custom info supplies a visual the item provides itself. Those visuals become the adorner's
 * visual children while the item has a view, with the info stored in each visual's Tag so hit
 * tests can walk back up to it. Layout-updated checks and completed transactions on the watched
 * transaction manager trigger re-arranging. While a move is frozen, the cached rendering is
 * shifted by a translate transform instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Design;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using DragDrop = NationalInstruments.Core.DragDrop;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.Restricted.Design
{
    /// <summary>
    /// An adorner used to decorate items which are selected in the SelectionTool
    /// </summary>
    internal class SelectionAdorner : Adorner, ISoftSelectionAdorner, IWeakEventListener
    {
        /// <summary>
        /// Children hosted by the adorner; each one is a visual taken from some
        /// SelectionInfo.Visuals by AddOrRemoveSelectionInfo, and this collection backs
        /// VisualChildrenCount and GetVisualChild.
        /// </summary>
        private VisualCollection _visualChildren;
        /// <summary>
        /// One SelectionInfo per selected view model; entries are added only in AddToSelection and
        /// removed only in RemoveFromSelection, which also disposes the info.
        /// </summary>
        private Dictionary<IElementViewModel, SelectionInfo> _selectedItems;
        private SelectionToolViewModel _owningTool;
        /// <summary>
        /// Cached element whose coordinate space all selection bounds are measured in; filled on
        /// demand by ElementForSelectedTransform.
        /// </summary>
        private PlatformVisual _elementForSelectedTransform;

        /// <summary>
        /// Translate transform applied to the whole adorner; it sits at (0,0) except while frozen,
        /// when FreezeDelta moves it by the mouse offset.
        /// </summary>
        private PlatformTransform _renderTransform;
        /// <summary>
        /// Info last found under the pointer; it picks the drag target and the cursor, and is
        /// cleared when its item leaves the selection.
        /// </summary>
        private SelectionInfo _mouseOverInfo;
        /// <summary>
        /// At most one transaction manager is listened to at a time; RegisterAtomicActionComplete
        /// swaps it when the definition's manager changes.
        /// </summary>
        private ITransactionManager _watchedTransactionManager;
        private LayoutUpdatedBehavior _layoutUpdatedBehavior;
        /// <summary>
        /// Pointer position, in the parent's coordinates, recorded when Freeze began; FreezeDelta
        /// subtracts it from the current position.
        /// </summary>
        private SMPoint _startFreezePosition;
        /// <summary>
        /// Visual holding mouse capture after a press on a selection visual, or NullVisual;
        /// ProcessMouseMove uses it to tell that a press is in progress before starting a drag.
        /// </summary>
        private PlatformVisual _captured;

        /// <summary>
        /// Called from the constructor before the layout behavior is attached; the default cursor
        /// is the move cursor until ProcessMouseMove decides otherwise.
        /// </summary>
        private void PlatformInitialize()
        {
            _renderTransform = PlatformTransform.CreateTranslateTransform(0, 0);
            // The same transform object is handed back from GetDesiredTransform, so changing its X
            // and Y moves the adorner without a new layout pass.
            this.RenderTransform = (Transform)_renderTransform;
            this.MouseEnter += OnMouseEnter;
            this.MouseLeftButtonDown += OnMouseLeftButtonDown;
            this.MouseLeftButtonUp += OnMouseLeftButtonUp;
            this.MouseRightButtonDown += OnMouseRightButtonDown;
            this.MouseRightButtonUp += OnMouseRightButtonUp;
            this.MouseLeave += OnMouseLeave;
            this.MouseMove += OnMouseMove;
            // Key events are hooked because pressing or releasing Ctrl or Shift changes which
            // cursor ProcessMouseMove picks.
            this.KeyDown += OnKeyDown;
            this.KeyUp += OnKeyUp;
            this.Cursor = DragDrop.MoveCursor;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        /// <summary>
        /// The transform passed in by the adorner layer is discarded, so only our own translation
        /// positions the adorner.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            return (GeneralTransform)_renderTransform;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // While frozen, infos are not arranged; the bitmap-cached rendering is shifted by the
            // render transform instead.
            if (!Frozen)
            {
                foreach (var kvp in _selectedItems)
                {
                    // Each info lays out its own visuals: standard infos size their rectangles
                    // around the element, custom infos stretch their visual over the whole final
                    // size.
                    kvp.Value.Arrange((SMSize)finalSize);
                }
            }
            return finalSize;
        }

       
        #region Handling of event forwarding

        private void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            DesignerUIHelpers.PlatformRecordMouseEvent(this, e);
            ProcessMouseLeave(new UIPosition(this, e));
        }

        private void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            DesignerUIHelpers.PlatformRecordMouseEvent(this, e);
            ProcessMouseEnter(new UIPosition(this, e));
        }

        private void OnMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DesignerUIHelpers.PlatformRecordMouseEvent(this, e);
            var position = new UIPosition(this, e);
            var visual = VisualTreeWalker.GetVisualAtPosition(this, position);
            // The right button selects in alternate-button hard-select mode and, unlike the left
            // button, skips the double-click check.
            ProcessMouseButtonDown(position, visual, DesignerSelectionMode.AlternateButtonHardSelect);
        }

        private void OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DesignerUIHelpers.PlatformRecordMouseEvent(this, e);
            var position = new UIPosition(this, e);
            var visual = VisualTreeWalker.GetVisualAtPosition(this, position);
            ProcessLeftMouseButtonDown(position, visual, DesignerSelectionMode.ButtonClickSelect);
        }

        private void OnMouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Button-up positions are taken relative to the tool's view, not the adorner, because
            // they go to the tool's preview handler.
            var position = new UIPosition(Tool.View, e);
            ProcessMouseRightButtonUp(position);
        }

        private void OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var position = new UIPosition(Tool.View, e);
            ProcessMouseLeftButtonUp(position);
        }

        private void OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var position = new UIPosition(this, e);
            ProcessMouseMove(position);
        }

        private void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Key events carry no pointer position, so the current one is read to rerun the cursor
            // logic in ProcessMouseMove.
            var currentMousePosition = UIPosition.GetCurrentMousePosition(this);
            ProcessMouseMove(currentMousePosition);
        }

        private void OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var currentMousePosition = UIPosition.GetCurrentMousePosition(this);
            ProcessMouseMove(currentMousePosition);
        }

        #endregion

        /// <summary>
        /// Adorns the tool's view; the dictionary and visual collection are created before the
        /// layout-updated handler is attached, since that handler walks the dictionary.
        /// </summary>
        public SelectionAdorner(SelectionToolViewModel tool) : base(tool.View)
        {
            _owningTool = tool;
            _visualChildren = new VisualCollection(this);
            _selectedItems = new Dictionary<IElementViewModel, SelectionInfo>();
            PlatformInitialize();
            _layoutUpdatedBehavior = new LayoutUpdatedBehavior(this);
            _layoutUpdatedBehavior.LayoutUpdated += new EventHandler(OnLayoutUpdated);
            ContextMenuSupport.AddCreateContextMenuHandler(this, HandleCreateContextMenu);
        }

        /// <summary>
        /// Finds the info under the context-menu position through the Tag walk in
        /// GetInfoFromSource, then re-raises the same event on the item's own view with the view
        /// model as source, so the item's menu is built as if it had been right-clicked directly.
        /// </summary>
        private void HandleCreateContextMenu(object sender, RoutedEventArgs routedEventArgs)
        {
            var createCMEventArgs = (CreateContextMenuRoutedEventArgs)routedEventArgs;
            PlatformVisual visual = (PlatformVisual)VisualTreeWalker.GetVisualAtPosition(this, createCMEventArgs.Position);
            var info = GetInfoFromSource(visual);
            if (info != null)
            {
                // A hit info whose item has no view leaves the event unhandled and routing
                // continues normally.
                if (!info.View.IsEmpty)
                {
                    createCMEventArgs.ViewModelSource = info.ViewModel;
                    info.View.RaiseEvent(routedEventArgs);
                    // Marking it handled stops routing at the adorner once the item's view has
                    // received the event.
                    routedEventArgs.Handled = true;
                }
            }
        }

        public SelectionToolViewModel Tool
        {
            get
            {
                return _owningTool;
            }
        }

        /// <summary>
        /// Resolved on first use; if the decorator lookup also yields NullVisual, the lookup is
        /// tried again on the next call.
        /// </summary>
        public PlatformVisual ElementForSelectedTransform
        {
            get
            {
                if (_elementForSelectedTransform == PlatformVisual.NullVisual)
                {
                    _elementForSelectedTransform = AdornerHelper.GetDecorator(this);
                }
                return _elementForSelectedTransform;
            }
        }

        /// <summary>
        /// Adds an item to be decorated by the Adorner
        /// </summary>
        public void AddToSelection(IElementViewModel selectedItem, bool soft)
        {
            // An item already selected only has its soft flag updated; no second info or
            // ViewChanged subscription is created.
            SelectionInfo existingInfo = null;
            _selectedItems.TryGetValue(selectedItem, out existingInfo);
            if (existingInfo != null)
            {
                // this will refresh visuals
                existingInfo.SoftSelection = soft;
                return;
            }
            else if (selectedItem.GetParentPanel() == PlatformVisual.NullVisual)
            {
                // can't select the node if it doesn't have a parent.
                return;
            }
            else if (selectedItem.View != PlatformVisual.NullVisual)
            {
                // Verify the size of the visual as
                // infinite visuals will cause the adorner to not render.
                var visualRect = (SMRect)PlatformSupport.GetVisualRect((FrameworkElement)selectedItem.View, (FrameworkElement)selectedItem.GetParentPanel());
                // Rejects the item when its bounds in the parent panel are infinite in either
                // direction, so no info is created for it.
                if (float.IsInfinity(visualRect.Width) || float.IsInfinity(visualRect.Height))
                {
                    return;
                }
            }

            // Registration moves to the definition's current transaction manager whenever it
            // differs from the one being watched.
            RegisterAtomicActionComplete();
            // Items that opt out of the standard adorner supply their own visual through
            // GetSelectionVisual; all others get the padding and selection rectangles.
            SelectionInfo toAdd = null;
            if (!((ISelectableItem)selectedItem).ShowStandardSelectionAdorner)
            {
                var visual = ((ISelectableItem)selectedItem).GetSelectionVisual();
                toAdd = new CustomSelectionInfo(selectedItem, this) { Visual = visual };
            }
            else
            {
                toAdd = new StandardSelectionInfo(selectedItem, this);
            }
            // Subscribed for each newly added item and unsubscribed in RemoveFromSelection, so a
            // view appearing or disappearing later adds or removes the info's visuals.
            selectedItem.ViewChanged += HandleSelectedViewModelViewChanged;
            _selectedItems.Add(selectedItem, toAdd);
            // Set after Add because a new info starts soft: passing false fires
            // OnSoftSelectedChanged and restyles the rectangles, while passing true changes
            // nothing.
            toAdd.SoftSelection = soft;

            // With no view yet, the visuals are added later when ViewChanged reports a non-null
            // view.
            if (selectedItem.View != PlatformVisual.NullVisual)
            {
                AddOrRemoveSelectionInfo(selectedItem, selectedItem.View);
            }
            // otherwise we listen to new view event.
        }

        /// <summary>
        /// Does nothing for items not in the dictionary. A non-null view adds each of the info's
        /// visuals as children, and NullVisual removes them; measure and arrange are invalidated in
        /// both cases.
        /// </summary>
        private void AddOrRemoveSelectionInfo(IElementViewModel item, PlatformVisual view)
        {
            SelectionInfo info = null;
            if (item == null || !_selectedItems.TryGetValue(item, out info))
            {
                return;
            }

            if (view != PlatformVisual.NullVisual)
            {
                foreach (PlatformVisual visual in info.Visuals)
                {
                    // The Contains check keeps a visual from being added twice when ViewChanged
                    // fires repeatedly with a view.
                    if (visual != PlatformVisual.NullVisual && !_visualChildren.Contains(visual))
                    {
                        var element = visual;
                        // The Tag is what GetInfoFromSource reads to map a hit visual back to its
                        // info.
                        element.Tag = info;
                        _visualChildren.Add(visual);
                    }
                }
            }
            else
            {
                foreach (PlatformVisual visual in info.Visuals)
                {
                    if (_visualChildren.Contains(visual))
                    {
                        _visualChildren.Remove(visual);
                    }
                }
            }
            this.InvalidateMeasure();
            this.InvalidateArrange();
        }

        private void HandleSelectedViewModelViewChanged(object sender, ViewChangedArgs e)
        {
            // The view model and view come from the event arguments, so the change is applied to
            // whichever selected item raised it.
            AddOrRemoveSelectionInfo(e.ViewModel, e.View);
        }

        private void RegisterAtomicActionComplete()
        {
            if (Tool.Designer != null)
            {
                // Once the Designer is initialized and when defintions are changed
                // the transacation manager changes. So to keep the selection updated,
                // we start listening to the new transacation manager.
                var transactionManager = Tool.Designer.Definition?.TransactionManager;
                // A missing definition or manager, or the same manager as before, leaves the
                // current registration untouched.
                if (transactionManager != null && transactionManager != _watchedTransactionManager)
                {
                    if (_watchedTransactionManager != null)
                    {
                        // The old listener is removed before the new one is added, so completions
                        // from only one manager reach ReceiveWeakEvent.
                        AtomicActionCompleteEventManager.RemoveListener(_watchedTransactionManager, this);
                    }
                    _watchedTransactionManager = transactionManager;
                    AtomicActionCompleteEventManager.AddListener(_watchedTransactionManager, this);
                }
            }
        }

        /// <summary>
        /// Removes an item from the set of decorated items
        /// </summary>
        public void RemoveFromSelection(IElementViewModel selectedItem)
        {
            if (selectedItem == null)
            {
                return;
            }
            SelectionInfo info = null;
            _selectedItems.TryGetValue(selectedItem, out info);
            if (info != null)
            {
                // Unsubscribing first keeps a late ViewChanged from adding the visuals back after
                // they are removed below.
                selectedItem.ViewChanged -= HandleSelectedViewModelViewChanged;
                AddOrRemoveSelectionInfo(selectedItem, PlatformVisual.NullVisual);
                // Dispose is called before the entry leaves the dictionary; the info is not used
                // again afterwards.
                info.Dispose();
                _selectedItems.Remove(selectedItem);
                // clear mouse info if this was the selected item.
                if (_mouseOverInfo != null && _mouseOverInfo.ViewModel == selectedItem)
                {
                    // The removed item's info stops showing hover, and the reference is dropped so
                    // a later mouse move cannot start a drag on it.
                    _mouseOverInfo.MouseOver = false;
                    _mouseOverInfo = null;
                }
            }
        }

        /// <summary>
        /// Clears the current selection.
        /// </summary>
        /// <param name="exceptChild">If non-null, the child specified will not be removed from the selection</param>
        public void ClearSelection(IElementViewModel exceptChild)
        {
            // Iterates over a copy of the keys because RemoveFromSelection changes the dictionary;
            // a null or unselected exceptChild means every item is removed.
            foreach (IElementViewModel childVm in new List<IElementViewModel>(_selectedItems.Keys))
            {
                if (childVm != exceptChild)
                {
                    RemoveFromSelection(childVm);
                }
            }
        }

        /// <summary>
        /// Clears the current selection.
        /// </summary>
        public void ClearSelection()
        {
            ClearSelection(null);
        }

        /// <summary>
        /// Does nothing for an item that is not selected.
        /// </summary>
        internal void UpdateSoftSelectionForItem(IElementViewModel child, bool isSoftSelected)
        {
            SelectionInfo info = null;
            _selectedItems.TryGetValue(child, out info);
            if (info != null)
            {
                info.SoftSelection = isSoftSelected;
            }
        }

        public bool ElementIsSelected(IElementViewModel item)
        {
            return _selectedItems.ContainsKey(item);
        }

        /// <summary>
        /// Only takes effect when FreezeDuringMovement is set on the designer's edit panel; Frozen
        /// then stops ArrangeOverride and CheckForLayoutChanged from doing layout work.
        /// </summary>
        internal void Freeze(UIPosition startPosition)
        {
            if (DesignerSurfaceProperties.GetFreezeDuringMovement(_owningTool.Designer.EditPanel))
            {
                // Measured against Parent, the same reference FreezeDelta uses, so the difference
                // between the two is the drag offset.
                _startFreezePosition = startPosition.GetPosition(Parent);

                Frozen = true;

                // Any panels inside will need to get their rendering cached.
                CacheMode = new BitmapCache();
            }
        }

        /// <summary>
        /// Checks the same edit-panel property as Freeze, resets the translation to zero, drops the
        /// bitmap cache, then invalidates every info and re-arranges so the real layout catches up.
        /// </summary>
        internal void Unfreeze()
        {
            if (DesignerSurfaceProperties.GetFreezeDuringMovement(_owningTool.Designer.EditPanel))
            {
                Frozen = false;

                // Return the rendering transform to it's staring point.
                var generalTransformAsTranslateTransform = _renderTransform.AsGeneralTransform as TranslateTransform;
                generalTransformAsTranslateTransform.X = 0;
                generalTransformAsTranslateTransform.Y = 0;

                // Undo the caching we did.
                CacheMode = null;

                Invalidate();
            }
        }

        /// <devdoc>
        /// Called with where the user has the mouse now during the freeze operation - this will be used to update the translation of the rendering.
        /// </devdoc>
        internal void FreezeDelta(UIPosition newPosition)
        {
            // Example: a freeze started at (100,50) and a pointer now at (130,45) give a
            // translation of (30,-5); when not frozen the call does nothing.
            if (Frozen)
            {
                var controlPosition = newPosition.GetPosition(Parent);

                var generalTransformAsTranslateTransform = _renderTransform.AsGeneralTransform as TranslateTransform;
                generalTransformAsTranslateTransform.X = controlPosition.X - _startFreezePosition.X;
                generalTransformAsTranslateTransform.Y = controlPosition.Y - _startFreezePosition.Y;
            }
        }

        /// <summary>
        /// Are any of the items selected actively being frozen?
        /// </summary>
        internal bool Frozen
        {
            get;
            private set;
        }


        /// <summary>
        /// Forces the DecoratorAdorner to recompute and reposition all the child items
        /// </summary>
        protected void Invalidate()
        {
            // Each info invalidates itself first; standard infos do nothing here and custom infos
            // repaint their visual, then a new arrange repositions everything.
            foreach (var item in _selectedItems.Values)
            {
                item.Invalidate();
            }
            this.InvalidateArrange();
        }

        // CAR 214747 - Don't let the margin exceed the max length of the control. Help out AdornerRenderer
        // a bit by reducing sizes an order of magnitude or two.
        internal static SMRect ConstrainToReasonableRect(SMRect boundingRect)
        {
            // Width and height are capped at ten times the container maximum size, while Left and
            // Top are unchanged; a rect 20 times the maximum wide comes back 10 times as wide, and
            // smaller rects pass through as they are.
            boundingRect.Width = Math.Min(boundingRect.Width, StockDiagramGeometries.ContainerMaximumSize.Width * 10);
            boundingRect.Height = Math.Min(boundingRect.Height, StockDiagramGeometries.ContainerMaximumSize.Height * 10);
            return boundingRect;
        }

        /// <summary>
        /// Gets the number of decorated children we have
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return _visualChildren.Count;
            }
        }

        /// <summary>
        /// Used to update visuals to hard selection based on new ghosting rules.
        /// New wire and port connection visuals start off in soft selection. We don't want to display
        /// the turquoise standard dotted line soft selection unless there is an issue with the compiled
        /// code, like a broken wire.
        /// </summary>
        public void UpdateToHardSelection()
        {
            // Every soft info becomes hard; for custom infos this also calls UpdateToHardSelection
            // on their visual when it implements ISoftSelectionAdorner.
            foreach (KeyValuePair<IElementViewModel, SelectionInfo> kvp in _selectedItems)
            {
                if (kvp.Value.SoftSelection)
                {
                    kvp.Value.SoftSelection = false;
                }
            }
        }

        /// <summary>
        /// Pass 0 asks the transaction manager for another pass, pass 1 re-arranges if the adorner
        /// is visible, and later passes do nothing. True is returned for this manager type even
        /// when the arguments are not of the expected type.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(AtomicActionCompleteEventManager))
            {
                var atomicEventArgs = e as AtomicActionCompleteEventArgs;
                if (atomicEventArgs != null)
                {
                    if (atomicEventArgs.Pass < 1)
                    {
                        atomicEventArgs.NeedsAnotherPass = true;
                    }
                    else if (atomicEventArgs.Pass == 1 && Visibility == Visibility.Visible)
                    {
                        InvalidateArrange();
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stops at the first info that reports a change, then re-arranges and invalidates every
        /// info, not only the one that changed.
        /// </summary>
        private void CheckForAnyLayoutChanged()
        {
            bool needsArrange = false;
            foreach (var info in _selectedItems.Values)
            {
                if (info.CheckForLayoutChanged())
                {
                    needsArrange = true;
                    break;
                }
            }
            if (needsArrange)
            {
                InvalidateArrange();
                foreach (var info in _selectedItems.Values)
                {
                    info.Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns null for an item that is not selected.
        /// </summary>
        internal SelectionInfo GetSelectionFromSelectedElement(IElementViewModel viewModel)
        {
            if (!_selectedItems.ContainsKey(viewModel))
            {
                return null;
            }
            return _selectedItems[viewModel];
        }

        /// <summary>
        /// Walks from the hit visual up through its parents, stopping at NullVisual or at the
        /// adorner itself, and returns the first SelectionInfo found in a Tag; a NullVisual source
        /// yields null.
        /// </summary>
        private SelectionInfo GetInfoFromSource(PlatformVisual source)
        {
            // walk up and look for panel info
            for (var element = source;
                element != PlatformVisual.NullVisual && element != this;
                element = element.GetParent())
            {
                SelectionInfo info = element.Tag as SelectionInfo;
                if (info != null)
                {
                    return info;
                }
            }
            return null;
        }

        internal void ProcessMouseEnter(UIPosition position)
        {
            PlatformVisual visual = VisualTreeWalker.GetVisualAtPosition(this, position);
            // A hit with no info keeps the previous hover info, as UpdateMouseOverInfo ignores
            // null.
            UpdateMouseOverInfo(GetInfoFromSource(visual));
        }

        internal void ProcessMouseLeave(UIPosition position)
        {
            // Only the hover flag is cleared; the reference stays, so a drag detected on a later
            // move still knows which item was pressed.
            if (_mouseOverInfo != null)
            {
                _mouseOverInfo.MouseOver = false;
            }
        }

        /// <summary>
        /// A null info leaves the current hover info and its flag unchanged.
        /// </summary>
        private void UpdateMouseOverInfo(SelectionInfo info)
        {
            if (info != null)
            {
                _mouseOverInfo = info;
                _mouseOverInfo.MouseOver = true;
            }
        }

        /// <summary>
        /// The cast requires the position to carry mouse-button event arguments; a second click on
        /// a hit item whose view is an input element runs the shell double-click command after
        /// normal selection.
        /// </summary>
        internal IElementViewModel ProcessLeftMouseButtonDown(UIPosition position, PlatformVisual source, DesignerSelectionMode mode)
        {
            var result = ProcessMouseButtonDown(position, source, mode);
            if (((System.Windows.Input.MouseButtonEventArgs)position.EventArgs).ClickCount == 2 && result != null)
            {
                var inputElement = result.View.AsType<IInputElement>();
                if (inputElement != null)
                {
                    ShellCommands.ExecuteDoubleClick(result, inputElement);
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the view model of the hit selection info, or null when the press did not land on
        /// one, in which case nothing is selected or captured.
        /// </summary>
        internal IElementViewModel ProcessMouseButtonDown(UIPosition position, PlatformVisual source, DesignerSelectionMode mode)
        {
            var info = GetInfoFromSource(source);
            if (info != null)
            {
                UpdateMouseOverInfo(info);
                Tool.SetClickPosition(position);
                // A shift-click on a hard-selected item is not deselected right away; the tool is
                // told to deselect it later so a drag can still start from it.
                if (!info.SoftSelection && KeyboardHelpers.IsShiftKeyDown())
                {
                    // Clicking a selected item while also holding down the shift key should deselect it but
                    // only after any potential drag and drop is handled.
                    Tool.DelayDeselectItem = info.ViewModel;
                }
                else
                {
                    // Clicking with soft selection generally ends up in hard selecting the element.
                    // But the exception is if the item can be extended.
                    bool isSoftSelect = info.SoftSelection && !Tool.ShouldExtendSelection(info.ViewModel);
                    Tool.SelectItem(info.ViewModel.Element, isSoftSelect, mode, position);
                }
                
                // Sometimes this visual doesn't have a way to capture the mouse.
                if (source.CaptureMouse())
                {
                    // Capture falls back to the adorner itself when the hit visual cannot take it;
                    // if both fail, _captured stays as it was.
                    _captured = source;
                }
                else if (this.CaptureMouse())
                {
                    _captured = this;
                }

                Tool.FocusPanel(true);
                return info.ViewModel;
            }

            return null;
        }

        /// <summary>
        /// The tool's preview handler runs first; then, if capture is inside the adorner, the
        /// release is re-raised on every adorner of the tool so they all see it, and capture is
        /// released last.
        /// </summary>
        internal void ProcessMouseLeftButtonUp(UIPosition position)
        {
            Tool.ProcessPreviewMouseButtonUp(position, DesignerSelectionMode.ButtonClickSelect);

            if (this.IsMouseCaptureWithin)
            {
                foreach (Adorner adorner in Tool.AdornerManager.GetAdorners(Tool))
                {
                    adorner.RaiseEvent((RoutedEventArgs)position.EventArgs);
                }
            }

            ClearCapture();
        }

        internal void ProcessMouseRightButtonUp(UIPosition position)
        {
            Tool.ProcessPreviewMouseButtonUp(position, DesignerSelectionMode.AlternateButtonHardSelect);
            ClearCapture();
        }

        internal void ProcessMouseMove(UIPosition position)
        {
            // A drag starts only while a press still holds capture, and capture is cleared before
            // starting, so one press starts at most one drag.
            if (PlatformMouse.UserStartedDrag(position, true))
            {
                // if we've started dragging, we are no longer capturing.
                if (_captured != PlatformVisual.NullVisual)
                {
                    ClearCapture();
                    if (_mouseOverInfo != null && _mouseOverInfo.ViewModel != null)
                    {
                        LogSelectionToolMoveUsageEvent.LogMoveUserAction(position, Tool);
                        Tool.InitiateDrag(_mouseOverInfo.ViewModel);
                    }
                }
            }

            // Copy starts from the hovered item's own CanCopy; Shift with a non-copyable item, or
            // hovering a selected item, replaces it with the tool's CanCopy.
            var canCopy = false;
            if (_mouseOverInfo != null && _mouseOverInfo.ViewModel != null)
            {
                canCopy = _mouseOverInfo.ViewModel.CanCopy;
            }
            if ((!canCopy && KeyboardHelpers.IsShiftKeyDown()) || (_mouseOverInfo != null && Tool.IsItemSelected(_mouseOverInfo.ViewModel)))
            {
                canCopy = Tool.CanCopy();
            }

            // Mouse icon.
            if (KeyboardHelpers.IsCtrlKeyDown() & canCopy)
            {
                // Example: Ctrl held over a selected item whose tool reports CanCopy true shows
                // the copy cursor; without Ctrl a movable hovered item shows the move cursor.
                this.Cursor = DragDrop.CopyCursor;
            }
            else if (_mouseOverInfo != null && _mouseOverInfo.ViewModel.Moveable)
            {
                this.Cursor = DragDrop.MoveCursor;
            }
            else
            {
                // Used when no item is hovered or the hovered item cannot be moved.
                this.Cursor = (System.Windows.Input.Cursor)PlatformCursor.Arrow;
            }
        }

        /// <summary>
        /// Releases capture only when something holds it and resets the field, so repeated calls
        /// are harmless.
        /// </summary>
        private void ClearCapture()
        {
            if (_captured != PlatformVisual.NullVisual)
            {
                _captured.ReleaseMouseCapture();
                _captured = PlatformVisual.NullVisual;
            }
        }

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            // A collapsed adorner skips the per-item bounds checks.
            if (this.Visibility == Visibility.Collapsed)
            {
                // helps perf in fuse chart
                return;
            }
            CheckForAnyLayoutChanged();
        }

        internal void RefreshStrokes()
        {
            // Standard infos restyle their rectangle strokes and custom infos repaint their
            // visual.
            foreach (SelectionInfo info in _selectedItems.Values)
            {
                info.InvalidateBrush();
            }
        }

        /// <summary>
        /// This is the SelectionInfo for items that use the standard selection rectangles.
        /// </summary>
        class StandardSelectionInfo : SelectionInfo
        {
            /// <summary>
            /// _selectionRect draws the visible outline; _paddingRect has a transparent stroke,
            /// which still takes hits, so it widens the area where clicks reach this info.
            /// </summary>
            Rectangle _selectionRect;
            Rectangle _paddingRect;
            /// <summary>
            /// Margins cached at the last Arrange; comparing them later catches zoom or margin
            /// changes that leave the element's bounds unchanged.
            /// </summary>
            SMThickness _lastSelectionMargin = SMThickness.Empty;
            SMThickness _lastPaddingMargin = SMThickness.Empty;

            /// <summary>
            /// Soft selections are hit-testable only when the tool allows it; padding thickness
            /// comes from the view, or a default when the item has no view yet.
            /// </summary>
            private void PlatformInitialize()
            {
                _selectionRect = new Rectangle
                {
                    RadiusX = Owner.Tool.CornerRadius,
                    RadiusY = Owner.Tool.CornerRadius,
                    Fill = null,
                    IsHitTestVisible = !SoftSelection || Owner.Tool.HitTestVisibleSoftSelection
                };
                _paddingRect = new Rectangle
                {
                    IsHitTestVisible = !SoftSelection || Owner.Tool.HitTestVisibleSoftSelection,
                    Fill = null,
                    Stroke = Brushes.Transparent
                };
                if (View != PlatformVisual.NullVisual)
                {
                    _paddingRect.StrokeThickness = SelectionToolViewModel.GetSelectionPaddingThickness(View);
                }
                else
                {
                    _paddingRect.StrokeThickness = SelectionToolViewModel.DefaultSelectionPaddingThickness;
                }
                SetStrokeStyle();
            }

            public StandardSelectionInfo(IElementViewModel item, SelectionAdorner owner) : base(item, owner)
            {
                PlatformInitialize();
            }

            public override IEnumerable<PlatformVisual> Visuals
            {
                get
                {
                    // Padding comes first, so when both are added as children the selection
                    // outline is drawn above it.
                    return new PlatformVisual[] { _paddingRect, _selectionRect };
                }
            }

            public override void InvalidateBrush()
            {
                SetStrokeStyle();
            }

            internal override bool CheckForLayoutChanged()
            {
                // Reports a change when either the element's bounds or the zoom-scaled margins
                // differ from those used in the last arrange.
                return base.CheckForLayoutChanged() || CheckForSelectionMarginChanged();
            }

            private bool CheckForSelectionMarginChanged()
            {
                // Never reports a change for an item without a view.
                return View != PlatformVisual.NullVisual && (PlatformGetArrangeMargin(_selectionRect) != _lastSelectionMargin || PlatformGetArrangeMargin(_paddingRect) != _lastPaddingMargin);
            }

            /// <summary>
            /// Called on this item when the MouseOver property changes - causes internal rendering updates.
            /// </summary>
            protected override void OnMouseOverChanged()
            {
                base.OnMouseOverChanged();
                SetStrokeStyle();
            }

            /// <summary>
            /// Called internally when the soft selection changes.  Causes a style change in rendering.
            /// </summary>
            protected override void OnSoftSelectedChanged()
            {
                base.OnSoftSelectedChanged();
                // Soft selections ignore hits unless the tool's HitTestVisibleSoftSelection is
                // set, letting clicks pass through to what lies beneath.
                _paddingRect.IsHitTestVisible = !SoftSelection || Owner.Tool.HitTestVisibleSoftSelection;
                _selectionRect.IsHitTestVisible = !SoftSelection || Owner.Tool.HitTestVisibleSoftSelection;
                SetStrokeStyle();
            }

            private void SetStrokeStyle()
            {
                if (SoftSelection)
                {
                    if (MouseOver)
                    {
                        _selectionRect.Stroke = Owner.Tool.SoftSelectionBrush;

                    }
                    else
                    {
                        _selectionRect.Stroke = Owner.Tool.SoftSelectionBrush;
                    }
                }
                else
                {
                    if (MouseOver)
                    {
                        _selectionRect.Stroke = Owner.Tool.SelectionBrush;
                    }
                    else
                    {
                        _selectionRect.Stroke = Owner.Tool.SelectionBrush;
                    }
                }
                // Stroke thickness is read from the view model's view each time the style is set,
                // so it follows changes on that view.
                _selectionRect.StrokeThickness = SelectionToolViewModel.GetSelectionStrokeThickness(ViewModel.View);
            }

            private float PlatformGetArrangeOffsetY(Rectangle rectangle)
            {
                return PlatformGetArrangeMargin(rectangle).Top;
            }

            /// <summary>
            /// The rectangle's base margin plus its stroke thickness on every side, multiplied by
            /// the zoom; for example a margin of 2 with stroke 1 at zoom 1.5 gives 4.5 on each
            /// side.
            /// </summary>
            private SMThickness PlatformGetArrangeMargin(Rectangle rectangle)
            {
                var selectionMargin = (SMThickness)(rectangle == _selectionRect ? SelectionToolViewModel.GetSelectionMargin(View) : SelectionToolViewModel.GetSelectionPaddingMargin(View)) + new SMThickness((float)rectangle.StrokeThickness);

                var scaleFactor = (float)Owner.Tool.Designer.EditControl.ControlZoomValue;
                selectionMargin.Left *= scaleFactor;
                selectionMargin.Top *= scaleFactor;
                selectionMargin.Right *= scaleFactor;
                selectionMargin.Bottom *= scaleFactor;
                return selectionMargin;
            }

            private void PlatformArrange(SMRect paddingArrangeRect, SMRect selectionArrangeRect)
            {
                _paddingRect.Arrange((Rect)paddingArrangeRect);
                _selectionRect.Arrange((Rect)selectionArrangeRect);

            }

            /// <summary>
            /// Does nothing for items without a view; otherwise the base call records the element
            /// bounds, and the rectangles are built around them.
            /// </summary>
            public override void Arrange(SMSize finalSize)
            {
                if (View != PlatformVisual.NullVisual)
                {
                    // Updates LastArrangeRect.
                    base.Arrange(finalSize);

                    SMRect arrangeRect = LastArrangeRect;

                    // Lays out for any valid bounding rect and also for the default rect.
                    if (!arrangeRect.IsInvalidBoundingRect() || arrangeRect == default(SMRect))
                    {
                        // CAR 214747 - Don't let the margin exceed the max length of the control. Help out AdornerRenderer
                        // a bit by reducing sizes an order of magnitude or two.
                        arrangeRect = SelectionAdorner.ConstrainToReasonableRect(arrangeRect);

                        // Thickness is refreshed first because both margins below include each
                        // rectangle's stroke thickness.
                        _paddingRect.StrokeThickness = SelectionToolViewModel.GetSelectionPaddingThickness(View);
                        _lastSelectionMargin = PlatformGetArrangeMargin(_selectionRect);
                        _lastPaddingMargin = PlatformGetArrangeMargin(_paddingRect);

                        // Example: a 100x40 element with padding margin 4.5 on every side gives a
                        // 109x49 padding rectangle; Math.Max keeps the size at zero or more when
                        // margins are negative.
                        _paddingRect.Width = Math.Max(0, (double)(arrangeRect.Width + _lastPaddingMargin.Left + _lastPaddingMargin.Right));
                        _paddingRect.Height = Math.Max(0, (double)(arrangeRect.Height + _lastPaddingMargin.Top + _lastPaddingMargin.Bottom));

                        _selectionRect.Width = Math.Max(0, (double)(arrangeRect.Width + _lastSelectionMargin.Left + _lastSelectionMargin.Right));
                        _selectionRect.Height = Math.Max(0, (double)(arrangeRect.Height + _lastSelectionMargin.Top + _lastSelectionMargin.Bottom));

                        // Shifted left by the left margin and up by the top margin, so with left
                        // 10 and margin 4.5 the rectangle starts at 5.5 and overhangs the element
                        // on every side.
                        var paddingArrangeRect = new SMRect(
                            arrangeRect.Left - _lastPaddingMargin.Left,
                            arrangeRect.Top - PlatformGetArrangeOffsetY(_paddingRect),
                            _paddingRect.Width,
                            _paddingRect.Height);

                        var selectionArrangeRect = new SMRect(
                            arrangeRect.Left - _lastSelectionMargin.Left,
                            arrangeRect.Top - PlatformGetArrangeOffsetY(_selectionRect),
                            _selectionRect.Width,
                            _selectionRect.Height);
                        
                        // Padding is arranged before the selection rectangle; both are placed in
                        // the adorner's coordinates.
                        PlatformArrange(paddingArrangeRect, selectionArrangeRect);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps track of selection info.
        /// </summary>
        internal abstract class SelectionInfo : IDisposable
        {
            /// <summary>
            /// Element bounds from the most recent Arrange; CheckForLayoutChanged compares fresh
            /// bounds against it.
            /// </summary>
            private SMRect _lastArrangeRect;
            /// <summary>
            /// New infos start soft, so AddToSelection's first assignment only raises a change when
            /// hard selection is asked for.
            /// </summary>
            private bool _softSelected = true;
            private bool _mouseOver;

            public SMRect LastArrangeRect
            {
                get { return _lastArrangeRect; }
                set { _lastArrangeRect = value; }
            }

            /// <summary>
            /// True if we are displayed as soft selected. Somewhere between interacted with and selected.
            /// </summary>
            public bool SoftSelection
            {
                get
                {
                    return _softSelected;
                }
                set
                {
                    // Change handlers run only when the value actually changes.
                    if (_softSelected != value)
                    {
                        _softSelected = value;
                        OnSoftSelectedChanged();
                    }
                }
            }
            /// <summary>
            /// True if the item is the result of a hit test and the adorner mouse pointer is on top of it.
            /// </summary>
            public bool MouseOver
            {
                get
                {
                    return _mouseOver;
                }
                set
                {
                    if (_mouseOver != value)
                    {
                        _mouseOver = value;
                        OnMouseOverChanged();
                    }
                }
            }

            /// <summary>
            /// Gets the element being proxied
            /// </summary>
            public PlatformVisual View
            {
                get
                {
                    return ViewModel.View;
                }
            }

            /// <summary>
            /// Gets the view model being proxied
            /// </summary>
            public IElementViewModel ViewModel
            {
                get;
                set;
            }

            protected SelectionAdorner Owner
            {
                get;
                private set;
            }

            public SelectionInfo(IElementViewModel item, SelectionAdorner owner)
            {
                Owner = owner;
                ViewModel = item;
            }

            /// <summary>
            /// Records the view's bounds in the coordinates of ElementForSelectedTransform; with no
            /// view the previous rect is kept.
            /// </summary>
            public virtual void Arrange(SMSize finalSize)
            {
                if (View != PlatformVisual.NullVisual)
                {
                    var rect = (SMRect)View.GetVisualBoundingRect(Owner.ElementForSelectedTransform);
                    LastArrangeRect = rect;
                }
            }

            public abstract void InvalidateBrush();

            public virtual void Invalidate()
            {
            }

            protected virtual void OnMouseOverChanged()
            {
            }

            /// <summary>
            /// Called internally when the soft selection changes.
            /// </summary>
            protected virtual void OnSoftSelectedChanged()
            {

            }

            public abstract IEnumerable<PlatformVisual> Visuals
            {
                get;
            }

            /// <summary>
            /// Checks if the rect from the last arrange is different from the current rect.
            /// Note that calling this method triggers a layout update when the rect is different from the last arrange.
            /// </summary>
            /// <returns>true if layout has changed</returns>
            /// <devdoc>
            /// We need to call this method here because tree operations like selection adorner adding itself and the
            /// rendered border are not layout. This library doesn't check if the changes resulting from a tree operation
            /// resulted in different arrange rect before updating the layout.  We can avoid this expensive operation in
            /// the case of tree operations that don't change arrange rect.
            /// </devdoc>
            internal virtual bool CheckForLayoutChanged()
            {
                // Returns true only when a loaded, unfrozen item in an active designer has
                // non-default bounds that differ from LastArrangeRect; empty or unloaded views,
                // missing designers and the two caught exceptions all count as unchanged.
                var designerEditControlViewModel = Owner.Tool.Designer;

                if (View.IsEmpty || !View.AsFrameworkElement.IsLoaded)
                {
                    return false;
                }

                // Check that we are not frozen, and that there is an active designer.
                if (!Owner.Frozen && designerEditControlViewModel != null && designerEditControlViewModel.IsActivated)
                {
                    try
                    {
                        var bounds = (SMRect)View.AsFrameworkElement.GetVisualBoundingRectUnsafe(Owner.ElementForSelectedTransform.AsFrameworkElement);

                        if (bounds != LastArrangeRect)
                        {
                            // Default bounds are treated as no change, so a view briefly reporting
                            // an empty rect does not trigger re-layout.
                            if (bounds == default(SMRect))
                            {
                                return false;
                            }
                            return true;
                        }
                    }
                    catch (ArgumentException)
                    {
                        // can happen if a standard view goes away during the transaction or if an element View gets changed
                        //   example: ExpanderSite changes its view.
                    }
                    catch (InvalidOperationException)
                    {
                        // can happen when a view gets changed and temporarily has no visual parent
                    }
                }
                return false;
            }

            public void Dispose()
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// The custom selection info shows custom adorners.
        /// </summary>
        class CustomSelectionInfo : SelectionInfo
        {
            /// <summary>
            /// Visual supplied by the item through GetSelectionVisual at creation.
            /// </summary>
            private PlatformVisual _visual;

            public CustomSelectionInfo(IElementViewModel item, SelectionAdorner owner) : base(item, owner)
            {
            }

            public PlatformVisual Visual
            {
                get
                {
                    return _visual;
                }
                set
                {
                    // Only stores the new visual; it is not added to the adorner's children here.
                    if (_visual != value)
                    {
                        _visual = value;
                    }
                }
            }

            /// <summary>
            /// Yields zero or one visual, depending on whether a visual was supplied.
            /// </summary>
            public override IEnumerable<PlatformVisual> Visuals
            {
                get
                {
                    List<PlatformVisual> visuals = new List<PlatformVisual>();
                    if (Visual != PlatformVisual.NullVisual)
                    {
                        visuals.Add(Visual);
                    }
                    return visuals;
                }
            }

            /// <summary>
            /// Invalidates custom element of the selection info.
            /// </summary>
            public override void Invalidate()
            {
                base.Invalidate();

                if (Visual != PlatformVisual.NullVisual)
                {
                    Visual.AsFrameworkElement.InvalidateVisual();
                }
            }

            public override void InvalidateBrush()
            {
                // Custom visuals have no stroke to restyle, so a brush change only repaints them.
                Invalidate();
            }

            /// <summary>
            /// Update to hard selection, used in new wire visual.
            /// </summary>
            protected override void OnSoftSelectedChanged()
            {
                base.OnSoftSelectedChanged();
                // Only the change to hard selection is passed on; becoming soft again does nothing
                // extra.
                if (!SoftSelection)
                {
                    var selectionAdorner = Visual.Visual as ISoftSelectionAdorner;
                    if (selectionAdorner != null)
                    {
                        selectionAdorner.UpdateToHardSelection();
                    }
                }
            }

            /// <summary>
            /// The previous rect is saved before the base call overwrites it, so a repaint happens
            /// only when the element's bounds actually moved; the visual is always arranged over
            /// the whole adorner starting at the origin.
            /// </summary>
            public override void Arrange(SMSize finalSize)
            {
                var previousArrangeRect = LastArrangeRect;
                base.Arrange(finalSize);
                if (Visual != PlatformVisual.NullVisual)
                {
                    // Only invalidate visual if there was a layout change. When a variable port visual is dragged
                    // it will trigger connection visual adorner strokes which invalidate the visual and cause flicker.
                    if (previousArrangeRect != LastArrangeRect)
                    {
                        Visual.AsFrameworkElement.InvalidateVisual();
                    }
                    Visual.AsFrameworkElement.Arrange(new Rect(new Point(0, 0), (Size)finalSize));
                }
            }
        }
    }
}
