/*
 * Provides a designer tool for the compare view that blocks most editing input and turns the
 * remaining clicks into panning or into showing the details of a difference. It hooks its own
 * preview events and those of an optional owner element when loaded, and unhooks them when
 * unloaded. Most handlers only mark events as handled, so drags, right clicks, double clicks,
 * arrow and tab keys, and the wheel over numeric or selector controls never reach the designer. A
 * left click is hit-tested: on a compared element it selects that element's result view model and
 * places the details popup at the click, scaled by that side's zoom. Space plus a left click
 * starts a pan through the navigate tool; mouse move and button up then drive and end the pan
 * while the cursor is kept in step. The enclosing edit control and its mappings are fetched from
 * the visual tree on the first location lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using System.Windows.Controls.Primitives;
using NationalInstruments.Comparison.View;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Restricted.Comparison.ViewModel;
using DragEventArgs = System.Windows.DragEventArgs;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.CompareEditingTool
{
    public class CompareTool : DesignerTool
    {
        /// <summary>
        /// Taken from the enclosing CompareDocumentEditControl by UpdateEditControl and null until
        /// then. It maps a model element to the result view model shown for it.
        /// </summary>
        private IDictionary<Element, OneSideObjectViewModel> _modelToResultMapping;
        /// <summary>
        /// Per-side adorner caches from the edit control, keyed by result view model and holding
        /// adorners only weakly. A click reads them to find the decorator of the clicked element.
        /// </summary>
        private IDictionary <object, WeakReference<Adorner>> _sourceAdornerCache;
        private IDictionary <object, WeakReference<Adorner>> _targetAdornerCache;
        /// <summary>
        /// Set once, from the nearest CompareDocumentEditControl ancestor; after that it is never
        /// looked up again.
        /// </summary>
        private CompareDocumentEditControl _editControl;

        /// <summary>
        /// Optional element whose preview events are also intercepted; when it is null, only this
        /// tool's own events are hooked.
        /// </summary>
        private readonly UIElement _owner;

        /// <summary>
        /// Gets the concrete view model of this tool
        /// </summary>
        public new CompareToolViewModel ViewModel => (CompareToolViewModel) base.ViewModel;

        /// <summary>
        /// Create a designer tool for the given view model.
        /// </summary>
        /// <param name="viewModel">View model of the class</param>
        public CompareTool(CompareToolViewModel viewModel, UIElement owner) : base(viewModel)
        {
            _owner = owner;
            // Handlers are attached on Loaded and removed on Unloaded, so neither the tool nor the
            // owner receives the tool's handling once the tool leaves the tree.
            Loaded += InitHandlers;
            Unloaded += UnInitHandlers;
            DesignerUIHelpers.SetForceCursor(this, true);
        }

        private void InitHandlers(object sender, RoutedEventArgs e)
        {
            KeyDown += HandleKey;
            KeyUp += HandleKey;

            // Drops onto the tool itself are turned off; drags over the owner are also swallowed
            // by OnOwnerDragHandler.
            AllowDrop = false;
            PreviewMouseMove += OnPreviewMouseMove;
            PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
            PreviewMouseWheel += OnPreviewMouseWheel;
            // The owner's preview events reach these handlers before its children see them, so
            // marking them handled blocks the input for everything inside the owner.
            if (_owner != null)
            {
                _owner.PreviewDragEnter += OnOwnerDragHandler;
                _owner.PreviewDragOver += OnOwnerDragHandler;
                _owner.PreviewMouseRightButtonDown += OnOwnerPreviewMouseRightButtonHandler;
                _owner.PreviewMouseRightButtonUp += OnOwnerPreviewMouseRightButtonHandler;
                _owner.PreviewMouseLeftButtonDown += OnOwnerPreviewMouseLeftButtonDownHandler;
                _owner.PreviewKeyDown += OnPreviewKeyDown;
                _owner.PreviewKeyUp += OnPreviewKeyUp;
            }
        }

        protected void OnPreviewKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            keyEventArgs.Handled = HandlePreviewKeyDown(keyEventArgs);
        }

        protected void OnPreviewKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            keyEventArgs.Handled = HandlePreviewKeyUp(keyEventArgs);
        }

        /// <summary>
        /// Returns true to swallow the key. Left and Right pass only with Ctrl or Ctrl+Shift held:
        /// Ctrl+Left reaches the switch, hits default and returns false, while a plain Left returns
        /// true at once. Tab, Up and Down are always swallowed. Space is swallowed and shows the
        /// grab hand during a pan, or the pan hand otherwise, as a sign that a click will start
        /// panning.
        /// </summary>
        private bool HandlePreviewKeyDown(KeyEventArgs keyEventArgs)
        {
            if (keyEventArgs.Key == Key.Left || keyEventArgs.Key == Key.Right)
            {
                if (Keyboard.Modifiers != ModifierKeys.Control && Keyboard.Modifiers != (ModifierKeys.Control | ModifierKeys.Shift))
                {
                    return true;
                }
            }

            switch (keyEventArgs.Key)
            {
                case Key.Tab:
                case Key.Up:
                case Key.Down:
                    return true;
                case Key.Space:
                    Cursor = ViewModel.NavigateTool.IsPanning
                            ? CustomCursors.GrabHand
                            : CustomCursors.PanHand;

                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Releasing Space restores the normal cursor unless a pan is still running; in that case
        /// the grab hand stays until the left button comes up.
        /// </summary>
        private bool HandlePreviewKeyUp(KeyEventArgs keyEventArgs)
        {
            if (keyEventArgs.Key == Key.Space)
            {
                if (ViewModel.NavigateTool.IsPanning)
                {
                    Cursor = CustomCursors.GrabHand;
                }
                else
                {
                    Cursor = CompareViewDecorationUtilities.NormalCursor;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Must mirror InitHandlers: any handler added there has to be removed here, or it would
        /// stay attached after unloading.
        /// </summary>
        private void UnInitHandlers(object sender, RoutedEventArgs e)
        {
            KeyDown -= HandleKey;
            KeyUp -= HandleKey;
            PreviewMouseMove -= OnPreviewMouseMove;
            PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            PreviewMouseLeftButtonUp -= OnPreviewMouseLeftButtonUp;
            PreviewMouseWheel -= OnPreviewMouseWheel;
            if (_owner != null)
            {
                _owner.PreviewDragEnter -= OnOwnerDragHandler;
                _owner.PreviewDragOver -= OnOwnerDragHandler;
                _owner.PreviewMouseRightButtonDown -= OnOwnerPreviewMouseRightButtonHandler;
                _owner.PreviewMouseRightButtonUp -= OnOwnerPreviewMouseRightButtonHandler;
                _owner.PreviewMouseLeftButtonDown -= OnOwnerPreviewMouseLeftButtonDownHandler;
                _owner.PreviewKeyDown -= OnPreviewKeyDown;
                _owner.PreviewKeyUp -= OnPreviewKeyUp;
            }
        }

        /// <summary>
        /// Only double clicks on the owner are swallowed; single clicks pass on to the tool's own
        /// handlers.
        /// </summary>
        private void OnOwnerPreviewMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                e.Handled = true;
            }
        }

        private void OnOwnerPreviewMouseRightButtonHandler(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void OnOwnerDragHandler(object sender, DragEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// A key passes only when it matches a compare shortcut on both the key and the exact
        /// modifier set. For example, if a shortcut is defined with Ctrl, then Ctrl+Shift with the
        /// same key does not match and is handled here.
        /// </summary>
        private void HandleKey(object sender, KeyEventArgs e)
        {
            if (CompareShortcutKeys.ShortcutsList.Any(x => x.Key == e.Key && x.Modifiers == Keyboard.Modifiers)) return;
            e.Handled = true;
        }

        /// <summary>
        /// Stops the wheel only when the closest selectable is a numeric control or an LV selector.
        /// Over any other element, or over nothing, the event passes on unchanged.
        /// </summary>
        protected void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var uiLocation = new UIPosition(this, e.GetPosition((IInputElement) this));

            var hitTest = Designer.GetCurrentHitTest(uiLocation);

            var selectableViewModel = hitTest.ClosestSelectable;
            if (selectableViewModel != null)
            {
                if (selectableViewModel is NumericControlViewModel || selectableViewModel is LVSelectorViewModel)
                {
                    e.Handled = true;
                }
                return;

            }


        }

        /// <summary>
        /// Listens for the mouse move event in the compare page.
        /// </summary>
        /// <param name="sender">Any object</param>
        /// <param name="e"> Mouse event arguments (Cannot be null)</param>
        protected void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // During a pan, each move shifts the view through the navigate tool; the cursor is
            // refreshed on every move whether or not a pan is running.
            if (ViewModel.NavigateTool.IsPanning)
            {
                ViewModel.NavigateTool.UpdatePanPosition(new UIPosition(this, e));
            }
            UpdateCursor(new UIPosition(this, e));
        }

        /// <summary>
        /// Listens for the MouseLeftButtonDown event in the compare page.
        /// </summary>
        /// <param name="sender">Any object</param>
        /// <param name="e"> Mouse event arguments (Cannot be null)</param> 
        protected void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var currentPosition = new UIPosition(this, e.GetPosition(this));
            e.Handled = ProcessPreviewLeftMouseButtonDown(currentPosition);
        }

        /// <summary>
        /// Listens for the MouseLeftButtonUp event in the compare page.
        /// </summary>
        /// <param name="sender">Any object</param>
        /// <param name="e"> Mouse event arguments (Cannot be null)</param> 
        protected void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Ends only a pan, and releases the mouse capture taken when the pan started; other
            // button-ups are left unhandled.
            if (ViewModel.NavigateTool.IsPanning)
            {
                ViewModel.View.ReleaseMouseCapture();
                ViewModel.NavigateTool.StopPan();
                e.Handled = true;
            }
        }

        /// <summary>
        /// This is done lazily since the adorners are not available at the time of initialization.
        /// </summary>
        private void UpdateEditControl()
        {
            // Needs the tool to sit inside a CompareDocumentEditControl; the result mapping and
            // both adorner caches are read from it in this single lookup.
            if (_editControl == null)
            {
                _editControl = VisualTreeWalker.FindAncestorOfType<CompareDocumentEditControl>(this);
                _modelToResultMapping = _editControl.ModelToResultMapping;
                _sourceAdornerCache = _editControl.SourceAdornersCache;
                _targetAdornerCache = _editControl.TargetAdornersCache;
            }
        }

        /// <summary>
        /// Returns whether the click is handled. The checks run in order: an empty hit focuses the
        /// edit panel; Space with no modifiers starts a pan; a compared element shows its details;
        /// a set of interactive controls receive the click; anything else is swallowed.
        /// </summary>
        private bool ProcessPreviewLeftMouseButtonDown(UIPosition position)
        {
            var hitTest = Designer.GetCurrentHitTest(position);
            var hitVisual = hitTest.OverVisual;
            if (hitVisual.IsEmpty)
            {
                Designer.EditPanel.Focus();
                return true;
            }

            // Capturing the mouse keeps move and button-up events arriving even when the pointer
            // leaves the view during the pan.
            if (Keyboard.IsKeyDown(Key.Space) && Keyboard.Modifiers == ModifierKeys.None)
            {
                Designer.Focus();
                ViewModel.View.CaptureMouse();
                ViewModel.NavigateTool.StartPan(position);
                return true;
            }

            OneSideObjectViewModel viewModelAtLocation;
            PlatformVisual viewAtLocation;
            if (GetViewAndViewModelAtLocation(position, out viewModelAtLocation, out viewAtLocation))
            {
                // The click is measured relative to the hit view and then multiplied by that
                // side's window zoom. For example, a click 40,10 into the view at zoom 1.5 puts
                // the popup point at 60,15.
                var viewLocation = position.GetPosition(viewAtLocation);
                Adorner decorator;
                double zoom;
                if (viewModelAtLocation.IsSource)
                {
                    AdornerDictionaryExtension.TryGetAdorner(_sourceAdornerCache, viewModelAtLocation, out decorator);
                    zoom = _editControl.SourceEditor.WindowZoom;

                }
                else
                {
                    AdornerDictionaryExtension.TryGetAdorner(_targetAdornerCache, viewModelAtLocation, out decorator);
                    zoom = _editControl.TargetEditor.WindowZoom;
                }
                viewLocation = new SMPoint(viewLocation.X  * zoom, viewLocation.Y  * zoom);
                // The popup point and the details flag are set before the element is reselected by
                // the user, so the details appear at the click point.
                if (decorator != null)
                {
                    viewModelAtLocation.IsSelected = false;
                    var outlineControl = VisualTreeWalker.FindVisualChild<ObjectOutlineControl>(decorator);
                    outlineControl.SetOnetimePopupPoint(viewLocation);
                    viewModelAtLocation.ShowDetailsAfterHighlight = true;
                    viewModelAtLocation.SetIsSelectedByUser(true);
                }
                // A hit on a compared element counts as handled even when no decorator is cached
                // for it.
                return true;
            }

            // These checks leave the click to controls that must still work: runtime
            // hit-test-visible visuals, clicks while another element holds mouse capture, layout
            // controls, array viewers, combo box selectors, selector literals and scrollbars.
            if (viewAtLocation != null)
            {
                if (DebuggingToolViewModel.GetIsRuntimeHitTestVisible(viewAtLocation))
                {
                    return false;
                }
                if (Mouse.Captured != null && Mouse.Captured != this)
                {
                    return false;
                }

                var sourceModel = GetSelfOrAncestorModel(viewAtLocation);
                if (sourceModel is LayoutControlModel)
                {
                    return false;
                }

                var hitResult = Designer.GetCurrentHitTest(position);
                var bestVisualViewModel = hitResult.ClosestSelectable;
                if (bestVisualViewModel is ArrayViewerViewModel)
                {
                    return false;
                }

                if (bestVisualViewModel is ComboBoxSelectorViewModel)
                {
                    return false;
                }

                if (bestVisualViewModel is SelectorLiteralViewModel)
                {
                    return false;
                }

                if (viewAtLocation.FindSelfOrAncestorOfType<ScrollBar>() != PlatformVisual.NullVisual)
                {
                    return false;
                }
            }

            // Any other click is swallowed, and focus moves to the edit panel.
            Designer.EditPanel.Focus();
            return true;
        }

        /// <summary>
        /// Walks up the parents until a visual with a model is found. It returns null when no
        /// visual up to the root has a model.
        /// </summary>
        private Element GetSelfOrAncestorModel(PlatformVisual view)
        {
            Element sourceModel = null;
            while (sourceModel is null && view != null)
            {
                sourceModel = DesignerNodeHelpers.GetModelForVisual(view);
                view = view.Parent;
            }

            return sourceModel;
        }

        /// <summary>
        /// Priority order: the grab hand during a pan, the pan hand while Space is held, the
        /// clickable cursor over a compared element, and the normal cursor otherwise.
        /// </summary>
        private void UpdateCursor(UIPosition position)
        {
            if (ViewModel.NavigateTool.IsPanning)
            {
                Cursor = CustomCursors.GrabHand;
                return;
            }

            if (Keyboard.IsKeyDown(Key.Space))
            {
                Cursor = CustomCursors.PanHand;
                return;
            }

            OneSideObjectViewModel viewModelAtLocation;
            PlatformVisual viewAtLocation;
            Cursor = GetViewAndViewModelAtLocation(position, out viewModelAtLocation, out viewAtLocation)
                ? CompareViewDecorationUtilities.ClickableCursor
                : CompareViewDecorationUtilities.NormalCursor;
        }

        /// <summary>
        /// Returns true only when decorations are on and the closest selectable's model is an
        /// Element found in the result mapping. On false, view is the raw hit visual, which the
        /// click handler still checks. On true, view is replaced by the matching view model's view
        /// from that side's file mapping, or by the selectable's own view if there is no match.
        /// </summary>
        private bool GetViewAndViewModelAtLocation(UIPosition position, out OneSideObjectViewModel viewModel, out PlatformVisual view)
        {
            viewModel = null;

            UpdateEditControl();

            var hitTest = Designer.GetCurrentHitTest(position);

            view = hitTest.OverVisual;

            var decorationOptionsViewModel = _editControl.CompareDocument.DecorationOptionsViewModel ;
            // With decorations off, nothing counts as clickable, so clicks fall through to the
            // control checks in ProcessPreviewLeftMouseButtonDown.
            if (decorationOptionsViewModel == null || decorationOptionsViewModel.DecorationOption == DecorationOption.NoDecoration)
            {
                return false;
            }

            var selectableViewModel = hitTest.ClosestSelectable;
            if (selectableViewModel != null && selectableViewModel.Model is Element element && _modelToResultMapping.TryGetValue(element, out viewModel))
            {
                var modelToViewModelMapping = viewModel.IsSource
                    ? _editControl.SourceFileModelToViewModelMapping
                    : _editControl.TargetFileModelToViewModelMapping;
                IViewModel correspondingViewModel;
                view = modelToViewModelMapping != null && modelToViewModelMapping.TryGetValue(viewModel.ElementWrapper.Element, out correspondingViewModel) ?
                    correspondingViewModel.View :
                    selectableViewModel.View;
                return true;
            }
            return false;
        }
    }
}
