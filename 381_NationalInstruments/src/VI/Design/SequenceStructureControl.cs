using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon;
using System.Collections.Generic;
using System.Windows.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Visual that represents a sequence structure.
    /// </summary>
    public class SequenceStructureControl : StructureView
    {
        /// <summary>
        /// The soft adorner follows the mouse hover; the hard adorner marks the hard-selected
        /// frame. At most one of each exists at a time.
        /// </summary>
        private SequenceStructureFrameResizeAdorner _softResizeAdorner;
        private SequenceStructureFrameResizeAdorner _hardResizeAdorner;
        private readonly StackPanel _frameRoot;

        /// <summary>
        /// Initializes a new instance of the SequenceStructureControl class.
        /// </summary>
        public SequenceStructureControl()
        {
            // Preview (tunnelling) move is used so hover tracking still runs when a child frame
            // handles the mouse event.
            PreviewMouseMove += HandleMouseMove;
            MouseLeave += HandleMouseLeave;

            // Change margin and padding to compensate for the adorner; which is wider
            // than the frame when selected
            SelectionToolViewModel.SetSelectionPaddingMargin(this, new Thickness(0));
            SelectionToolViewModel.SetSelectionPaddingThickness(this, 3);

            // The frames stack left to right inside the grid, and the backdrop is added after them
            // so it sits above them in z-order.
            var panel = new Grid();
            _frameRoot = new StackPanel();
            _frameRoot.Orientation = Orientation.Horizontal;
            panel.Children.Add(_frameRoot);

            // Structures have both frames and a backdrop diagram -- the backdrop
            // is used to display the selection mark, since adorning frames with
            // the selection mark provides incorrect z-order.
            var backdrop = new DiagramCanvas();

            // Because of field events, this backdrop cannot be filled when selected,
            // so ensure that it's transparent.
            backdrop.Background = null;
            // Hit testing stays on even though the background is null, so the selection mark on
            // the backdrop can still be hit.
            backdrop.IsHitTestVisible = true;

            // Bind up the backdrop diagram to the model
            backdrop.SetBinding(
                FrameworkElement.DataContextProperty,
                new Binding("BorderNodeDiagram"));

            // Because the backdrop is actually found within the wire render,
            // it's necessary to bind up the opacity of the whole thing.
            backdrop.SetBinding(
                UIElement.OpacityProperty,
                new Binding("DataContext.Opacity") { Source = this });

            panel.Children.Add(backdrop);
            Child = panel;
        }

        /// <summary>
        /// Gets the ViewModel associated with this control.
        /// </summary>
        public SequenceStructureViewModel ViewModel
        {
            get
            {
                return base.ViewModel as SequenceStructureViewModel;
            }
        }

        /// <summary>
        /// Virtual ArrangeOverride for override
        /// </summary>
        /// <param name="arrangeBounds">bounds that the view gets to work with</param>
        /// <returns>The size the element will have on the diagram after rendering its layout in this method</returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var size = base.ArrangeOverride(arrangeBounds);
            // Nested diagram positions depend on the final arranged layout, so the view model is
            // told after every arrange pass.
            ViewModel.DiagramPositionsChanged();
            return size;
        }

        /// <summary>
        /// Binds this control to the given view model and tracks its nested diagrams.
        /// </summary>
        /// <param name="viewModel">The vi viewmodel to bind to.</param>
        public override void BindToElement(IViewElementViewModel viewModel)
        {
            base.BindToElement(viewModel);
            // Frames are built once at bind time, and then again whenever the nested diagram
            // collection changes.
            UpdateNestedDiagrams();
            var notifier = ViewModel.NestedDiagrams as INotifyCollectionChanged;
            if (notifier != null)
            {
                // The handler is attached on every bind and is never detached, so binding more
                // than once adds more handlers.
                notifier.CollectionChanged +=
                    (sender, args) =>
                    {
                        UpdateNestedDiagrams();
                    };
            }
        }

        /// <summary>
        /// Virtual OnViewModelPropertyChanged method for override
        /// </summary>
        /// <param name="e">event information describing what changed and how</param>
        protected override void OnViewModelPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnViewModelPropertyChanged(e);
            if (e.PropertyName == "SelectedDiagram")
            {
                // Any hard adorner belongs to the previously selected frame, so it is dropped
                // before the new selection is applied.
                RemoveResizeAdorner(ref _hardResizeAdorner);

                // Select the source node so the data grid can handle updates
                if (ViewModel.SelectedDiagram != null)
                {

                    // Selection is deferred because the frame for the new diagram may not exist
                    // yet until nested diagrams are updated.
                    Dispatcher.BeginInvoke(AsyncTaskPriority.Normal, PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                    {
                        // The selection may have been cleared before the deferred call runs.
                        if (ViewModel.SelectedDiagram == null)
                        {
                            return;
                        }

                        var mode = new DesignerSelectionMode { IsHardSelect = ViewModel.HardSelected };
                        Select(mode, GetFrameFromDiagram(ViewModel.SelectedDiagram), null, UIPosition.InvalidPosition);
                    }, nameof(OnViewModelPropertyChanged));
                }
            }

            if (e.PropertyName == "NestedDiagrams")
            {
                UpdateNestedDiagrams();
            }
        }

        private void UpdateNestedDiagrams()
        {
            if (ViewModel == null)
            {
                return;
            }

            // Since the user can move frames around (i.e. change the order),
            // we need to check each individual (i.e. inner-most) frame
            // Build up a dictionary so we can do eaiser list processing on the
            // deltas.
            var diagramMap = _frameRoot.Children.OfType<SequenceStructureFrame>().Where(frame => frame.Diagram != null).ToDictionary(
                (frame) => { return frame.Diagram; },
                (frame) => { return frame; });

            // Prune any unexisting frames out of the frame root.
            // (Generally only happens on undo or deletion
            foreach (var frame in _frameRoot.Children.OfType<SequenceStructureFrame>().ToArray())
            {
                // A frame is stale when its diagram is gone or now belongs to a different
                // structure.
                if (frame.Diagram == null ||
                    frame.Diagram.Structure != ViewModel.SequenceStructure)
                {
                    _frameRoot.Children.Remove(frame);
                }
            }

            // Now add in, in the correct location, any new diagrams.
            int index = 0;
            // Index follows the view model order, so a new frame is inserted where its diagram
            // sits. Existing frames keep their current positions.
            foreach (ViewElementParentViewModel diagram in
                ViewModel.NestedDiagrams)
            {
                // We need to check to see if this diagram
                // already exists
                var nested = diagram.Model as NestedDiagram;

                // Only NestedDiagrams need checking currently.
                if (nested != null &&
                    !diagramMap.ContainsKey(nested))
                {
                    var frame = new SequenceStructureFrame();
                    // DataContext is set after insertion. The frame has no Diagram until then, so
                    // this frame is not in the map built above.
                    _frameRoot.Children.Insert(index, frame);
                    frame.DataContext = diagram;
                }

                index++;
            }
        }

        /// <summary>
        /// Gets or sets the selected diagram.
        /// </summary>
        public SequenceStructureDiagram SelectedDiagram
        {
            get
            {
                return ViewModel.SelectedDiagram;
            }

            set
            {
                // The hard adorner is cleared only when the selection is cleared; switching
                // between frames is handled in Select.
                if (ViewModel.SelectedDiagram != value)
                {
                    ViewModel.SelectedDiagram = value;

                    if (value == null)
                    {
                        RemoveResizeAdorner(ref _hardResizeAdorner);
                    }
                }
            }
        }

        #region Selection

        private void AddResizeAdorner(out SequenceStructureFrameResizeAdorner adorner, SequenceStructureFrame frame, bool hardSelect)
        {
            adorner = null;
            if (frame != null)
            {
                // The last argument is the soft flag, so hardSelect is inverted here.
                adorner = SequenceStructureFrameResizeAdorner.Create(ViewModel.EditControl, ViewModel, frame, !hardSelect);
                AdornerManager.GetAdornerManager(this).AddActiveAdorner(this, frame, adorner);
            }
        }
        private void RemoveResizeAdorner(ref SequenceStructureFrameResizeAdorner adorner)
        {
            if (adorner != null)
            {
                AdornerManager.GetAdornerManager(this).RemoveAdorner(this, adorner);
                adorner = null;
            }
        }

        /// <summary>
        /// The existing soft adorner is promoted in place instead of being recreated, so the frame
        /// keeps one adorner.
        /// </summary>
        private void UpdateSoftResizeToHardResize()
        {
            // If we already have a soft resize adorner, and we are selecting the adorned frame,
            // make it hard.
            if (_softResizeAdorner != null)
            {
                RemoveResizeAdorner(ref _hardResizeAdorner);
                _softResizeAdorner.UpdateToHardSelection();
                _hardResizeAdorner = _softResizeAdorner;
                _softResizeAdorner = null;
            }
        }

        private static bool FrameIsAdorned(SequenceStructureFrameResizeAdorner adorner, SequenceStructureFrame frame)
        {
            return adorner != null && adorner.AdornedElement == frame;
        }

        #endregion Selection

        #region Utility

        private SequenceStructureDiagram DiagramFromSource(FrameworkElement source)
        {
            SequenceStructureDiagram diagram = null;
            if (source != null)
            {
                var vm = source.DataContext as ViewElementParentViewModel;

                if (vm != null)
                {
                    diagram = vm.Element as SequenceStructureDiagram;
                }
            }

            return diagram;
        }

        /// <summary>
        /// Clear all selections from this node, regardless of who owns them.
        /// </summary>
        /// <param name="wasHardSelected">true if this node was hard selected</param>
        /// <param name="deselectSoftSelectionOnly">indicates that only the soft
        /// selection should be considered, not the hard selection.</param>
        public void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            // When only a soft selection existed, the hard selection state is left untouched.
            if (wasHardSelected && !deselectSoftSelectionOnly)
            {
                SelectedDiagram = null;
                ViewModel.HardSelected = false;
            }

            RemoveResizeAdorner(ref _softResizeAdorner);
        }

        /// <summary>
        /// Selects this node, regardless of point over.
        /// </summary>
        /// <param name="mode">The selection mode</param>
        /// <param name="source">(if nonnull) visual that was clicked</param>
        /// <param name="elementSelection">element selection, if the structure is being
        /// selected a by a request at the element selection level.</param>
        /// <param name="position">position at which the selection was requested</param>
        /// <returns>true if the selection was successful</returns>
        public bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            var sequenceDiagram = DiagramFromSource(source);
            var frame = GetFrameFromDiagram(sequenceDiagram);

            if (_softResizeAdorner != null)
            {
                // A soft adorner can ask to ignore clicks that land outside any frame, for example
                // while it is being dragged.
                if (_softResizeAdorner.IgnoreSequenceSelectRequest &&
                    sequenceDiagram == null)
                {
                    return false;
                }
            }

            // A hard alternate-button click outside a frame keeps the currently selected frame,
            // e.g. for a context menu.
            if (mode.IsHardSelect && SelectedDiagram != null &&
                sequenceDiagram == null && mode.IsAlternateButtonSelect)
            {
                return true;
            }

            // HardSelected only turns on here; it is cleared through Deselect.
            ViewModel.HardSelected = mode.IsHardSelect || ViewModel.HardSelected;

            if (mode.IsHardSelect)
            {
                SelectedDiagram = sequenceDiagram;

                if (FrameIsAdorned(_softResizeAdorner, frame))
                {
                    UpdateSoftResizeToHardResize();
                }
                else
                {
                    RemoveResizeAdorner(ref _softResizeAdorner);
                }

                if (!FrameIsAdorned(_hardResizeAdorner, frame))
                {
                    RemoveResizeAdorner(ref _hardResizeAdorner);
                    AddResizeAdorner(out _hardResizeAdorner, frame, true);
                }
            }
            else
            {
                // A soft selection never replaces the hard adorner on the same frame; it only
                // moves the soft adorner between frames.
                if (!FrameIsAdorned(_hardResizeAdorner, frame))
                {
                    if (_softResizeAdorner == null)
                    {
                        AddResizeAdorner(out _softResizeAdorner, frame, false);
                    }
                    else if (!FrameIsAdorned(_softResizeAdorner, frame))
                    {
                        RemoveResizeAdorner(ref _softResizeAdorner);
                        AddResizeAdorner(out _softResizeAdorner, frame, false);
                    }
                }
            }

            // Update the sequence case structure commands selection context.
            CommandExtensions.InvalidateRequerySuggested();
            return true;
        }

        internal void ProcessMouseMove(UIPosition position)
        {
            var hitTest = ViewModel.EditControl.GetCurrentHitTest(position);
            // The pointer is inside a frame's diagram content rather than on its border, so the
            // hover resize handle is removed.
            if (hitTest.OverViewModel is SequenceStructureDiagramViewModel)
            {
                RemoveResizeAdorner(ref _softResizeAdorner);
                return;
            }

            var over = hitTest.OverVisual.AsFrameworkElement;
            var sequenceDiagram = DiagramFromSource(over);
            var frame = GetFrameFromDiagram(sequenceDiagram);
            // Nothing is done when the pointer is off any frame or is on the frame that is already
            // soft-adorned; this avoids rebuilding the adorner on every move.
            if (frame == null || FrameIsAdorned(_softResizeAdorner, frame))
            {
                return;
            }

            // Only do the soft selection if the node isn't already adorned.
            Select(DesignerSelectionMode.SoftSelect, over, null, position);
        }

        private void HandleMouseMove(Object sender, MouseEventArgs e)
        {
            ProcessMouseMove(new UIPosition(this, e));
        }

        private void HandleMouseLeave(object sender, MouseEventArgs e)
        {
            var view = ((ElementViewModel)ViewModel).EditControl.EditPanel;
            var handle = VisualTreeWalker.GetVisualAtPosition(
                view, new UIPosition(this, e), null);
            // When the pointer leaves onto another frame's area, the soft adorner is kept so the
            // hover there can take over.
            if (DiagramFromSource(handle.AsFrameworkElement) == null)
            {
                RemoveResizeAdorner(ref _softResizeAdorner);
            }
        }

        #endregion Utility

        #region Diagram/Frame Utilities

        /// <summary>
        /// Gets the existing frame from a given diagram.
        /// </summary>
        /// <param name="d">Diagram to search for as displayed in this control</param>
        /// <returns>Frame rendering the diagram, null if none</returns>
        internal SequenceStructureFrame GetFrameFromDiagram(Diagram d)
        {
            if (d != null && _frameRoot != null)
            {
                // Returns the first match. This is null when the frame for the diagram has not
                // been created yet.
                return _frameRoot.Children.OfType<SequenceStructureFrame>().FirstOrDefault(
                    (frame) =>
                    {
                        return frame.Diagram == d;
                    });
            }
            return null;
        }

        #endregion
    }
}
