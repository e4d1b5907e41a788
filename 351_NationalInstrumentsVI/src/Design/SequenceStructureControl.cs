/*
 * Lays out a sequence structure as a horizontal row of frame controls, one frame per nested
 * diagram, with a border-node canvas overlaid on top. The row is kept in step with the view
 * model's NestedDiagrams collection. Moving the pointer over a frame soft-selects it, which puts a
 * soft resize adorner on that frame. A hard select sets the view model's SelectedDiagram and marks
 * the frame with a hard adorner, promoting the soft adorner when it already sits on that frame.
 * Each adorner field holds at most one adorner, and an adorner being replaced is removed from the
 * adorner manager before its successor is added.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A <c>SequenceStructure</c> view for a LabVIEW VI.
    /// </summary>
    public class SequenceStructureControl : StructureView
    {
         /// <summary>
         /// Follows the frame under the pointer.
         /// </summary>
         private SequenceStructureFrameResizeAdorner _softResizeAdorner;
        /// <summary>
        /// Marks the hard-selected frame; replaced or removed whenever the selection moves or
        /// clears.
        /// </summary>
        private SequenceStructureFrameResizeAdorner _hardResizeAdorner;
         /// <summary>
         /// Horizontal row holding the SequenceStructureFrame controls in the view model's order.
         /// </summary>
         private readonly StackPanel _frameRoot;

        /// <summary>
        /// Initializes a new instance of the <see cref="SequenceStructureControl"/> class.
        /// </summary>
        public SequenceStructureControl()
        {
            PreviewMouseMove += HandleMouseMove;
            MouseLeave += HandleMouseLeave;
            SelectionToolViewModel.SetSelectionPaddingMargin(this, new Thickness());
            SelectionToolViewModel.SetSelectionPaddingThickness(this, 3);
            var root = new Grid();
            _frameRoot = new StackPanel { Orientation = Orientation.Horizontal };
            root.Children.Add(_frameRoot);
            // A null background leaves the canvas's empty areas out of hit testing, so pointer
            // input there reaches the frames beneath. Because it is added after the frame row, it
            // is drawn on top of it.
            var nodeCanvas = new DiagramCanvas { Background = null, IsHitTestVisible = true};
            nodeCanvas.SetBinding(FrameworkElement.DataContextProperty, new Binding("BorderNodeDiagram"));
            // The path goes through this control's DataContext, so the binding follows a
            // DataContext set later.
            nodeCanvas.SetBinding(UIElement.OpacityProperty, new Binding("DataContext.Opacity") { Source = this });
            root.Children.Add(nodeCanvas);
            Child = root;
        }

        /// <summary>
        /// Gets the <see cref="SequenceStructureViewModel"/> for this view.
        /// </summary>
        public new SequenceStructureViewModel ViewModel
        {
            get { return base.ViewModel as SequenceStructureViewModel; }
        }
        
        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size result = base.ArrangeOverride(arrangeBounds);

            // Frame positions are final only after arrange, so the view model is notified after
            // the base arrange completes.
            ViewModel.DiagramPositionsChanged();

            return result;
        }

        #region Structure Bind

        /// <inheritdoc />
        public override void BindToElement(IViewElementViewModel viewModel)
        {
            // Frames are built now and rebuilt on every later change of an observable
            // NestedDiagrams collection.
            base.BindToElement(viewModel);
            UpdateNestedDiagrams();
            if (ViewModel.NestedDiagrams is INotifyCollectionChanged)
            { 
                ((INotifyCollectionChanged)ViewModel.NestedDiagrams).CollectionChanged += (sender, args) => UpdateNestedDiagrams();
            }
        }

        /// <inheritdoc />
        protected override void OnViewModelPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnViewModelPropertyChanged(e);
            if (e.PropertyName == "SelectedDiagram")
            {
                // The hard adorner is dropped at once; the queued Select adds the new one.
                RemoveResizeAdorner(ref _hardResizeAdorner);
                if (ViewModel.SelectedDiagram != null)
                {
                    Dispatcher.BeginInvoke(AsyncTaskPriority.WorkerHigh, PlatformDispatcher.AsyncOperationAlwaysValid, new Action(() =>
                    {
                        // The selection can be cleared before the queued action runs, so it is
                        // checked again.
                        if (ViewModel.SelectedDiagram == null)
                        {
                            return;
                        }

                        // HardSelected is read when the action runs, not when it was queued.
                        DesignerSelectionMode mode = ViewModel.HardSelected ? DesignerSelectionMode.HardSelect : DesignerSelectionMode.SoftSelect;

                        Select(mode, GetFrameFromDiagram(ViewModel.SelectedDiagram), null, UIPosition.InvalidPosition);
                    }), "OnViewModelPropertyChanged");
                }
            }
            else if (e.PropertyName == "NestedDiagrams")
            {
                UpdateNestedDiagrams();
            }
        }

        #endregion

        #region Frame Selection and Adorning

        /// <summary>
        /// Syncs frames with NestedDiagrams in two passes. The first removes frames that lost their
        /// diagram or belong to another structure; the second inserts frames for missing diagrams.
        /// Existing frames are never reordered.
        /// </summary>
        void UpdateNestedDiagrams()
        {
            if (ViewModel == null)
            {
                return;
            }
            // ToArray copies the children so frames can be removed inside the loop. Dropping
            // null-diagram frames also keeps null keys out of the dictionary below.
            foreach (var frame in _frameRoot.Children.OfType<SequenceStructureFrame>().ToArray())
            {
                if (frame.Diagram == null || !ReferenceEquals(frame.Diagram.Structure, ViewModel.SequenceStructure))
                {
                    _frameRoot.Children.Remove(frame);
                }
            }

             // Built after stale frames are removed, so this lookup no longer contains them. A new
             // diagram whose frame was just removed gets a replacement. Duplicate
             // diagrams would make ToDictionary throw.
             var frames = _frameRoot.Children.OfType<SequenceStructureFrame>().ToDictionary(frame => frame.Diagram, frame => frame);

            // index tracks the position in NestedDiagrams and advances for every view model, even
            // one whose model is not a NestedDiagram. Example: diagrams A, B, C with frames A and
            // C; at index 1 B is missing and is inserted between them, giving A, B, C.
            int index = 0;
            foreach (ViewElementParentViewModel sequenceStructureFrameViewModel in ViewModel.NestedDiagrams)
            {
                var diagram = sequenceStructureFrameViewModel.Model as NestedDiagram;
                if (diagram != null && !frames.ContainsKey(diagram))
                {
                    var frame = new SequenceStructureFrame();
                    _frameRoot.Children.Insert(index, frame);
                    frame.DataContext = sequenceStructureFrameViewModel;
                }
                ++index;
            }
        }

        /// <summary>
        /// Gets / Sets the current selected diagram.
        /// </summary>
        public SequenceStructureDiagram SelectedDiagram
        {
            get { return ViewModel.SelectedDiagram; }
            // Assigning the current value does nothing; assigning null also drops the hard
            // adorner.
            set
            {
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

        /// <summary>
        /// The adorner is created soft when hardSelect is false. With a null frame the field is set
        /// to null and nothing is registered.
        /// </summary>
        private void AddResizeAdorner(out SequenceStructureFrameResizeAdorner adorner, SequenceStructureFrame frame, bool hardSelect)
        {
            adorner = null;
            if (frame != null)
            {
                adorner = SequenceStructureFrameResizeAdorner.Create(ViewModel.EditControl, ViewModel, frame, !hardSelect);
                AdornerManager.GetAdornerManager(this).AddActiveAdornerWhileHiding(this, frame, adorner);
            }
        }

        /// <summary>
        /// Taking the field by ref lets this method null it, so the field does not keep an adorner
        /// that has been unregistered.
        /// </summary>
        private void RemoveResizeAdorner(ref SequenceStructureFrameResizeAdorner adorner)
        {
            if (adorner != null)
            {
                AdornerManager.GetAdornerManager(this).RemoveAdorner(this, adorner);
                adorner = null;
            }
        }

        /// <summary>
        /// Promotes the existing soft adorner in place rather than creating a new one. The old hard
        /// adorner is removed first; the soft one is then converted and moved into the hard field.
        /// </summary>
        private void UpdateSoftResizeToHardResize()
        {
            if (_softResizeAdorner != null)
            {
                RemoveResizeAdorner(ref _hardResizeAdorner);
                _softResizeAdorner.UpdateToHardSelection();
                _hardResizeAdorner = _softResizeAdorner;
                _softResizeAdorner = null;
            }
        }

        /// <summary>
        /// False when no adorner exists.
        /// </summary>
        private static bool FrameIsAdorned(SequenceStructureFrameResizeAdorner adorner, SequenceStructureFrame frame)
        {
            return adorner != null && adorner.AdornedElement == frame;
        }

        /// <summary>
        /// Null unless the source's DataContext is a parent view model whose element is a sequence
        /// structure diagram.
        /// </summary>
        private SequenceStructureDiagram DiagramFromSource(FrameworkElement source)
        {
            SequenceStructureDiagram diagram = null;
            if (source != null)
            {
                var diagramViewModel = source.DataContext as ViewElementParentViewModel;
                if (diagramViewModel != null)
                {
                    diagram = diagramViewModel.Element as SequenceStructureDiagram;
                }
            }
            return diagram;
        }

        #endregion

        #region Selection
        /// <inheritdoc />
        public void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            // Only a full deselection of a hard selection clears SelectedDiagram and HardSelected;
            // the soft adorner is removed in every case.
            if (wasHardSelected && !deselectSoftSelectionOnly)
            {
                SelectedDiagram = null;
                ViewModel.HardSelected = false;
            }
            RemoveResizeAdorner(ref _softResizeAdorner);
        }

        /// <inheritdoc />
        public bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            // frame is null when the source maps to no sequence structure diagram.
            SequenceStructureDiagram diagram = DiagramFromSource((FrameworkElement)source);
            SequenceStructureFrame frame = GetFrameFromDiagram(diagram);

            // While the soft adorner is flagged to ignore requests, a selection that maps to no
            // diagram fails with false.
            if( ( null != _softResizeAdorner ) && _softResizeAdorner.IgnoreSequenceSelectRequest && (diagram == null))
            {
                return false;
            }
            // An alternate-button hard select away from any diagram leaves the current selection
            // untouched.
            if (mode.IsHardSelect && SelectedDiagram != null && diagram == null && mode.IsAlternateButtonSelect)
            {
                // For alt + select we forcefully take selected diagram in case it is already selected
                return true;
            }
            // HardSelected only turns on here; within this class only Deselect sets it back to
            // false.
            ViewModel.HardSelected = mode.IsHardSelect || ViewModel.HardSelected;
            if (mode.IsHardSelect)
            {
                SelectedDiagram = diagram;
                
                // A soft adorner already on this frame becomes the hard adorner; otherwise it is
                // discarded.
                if (FrameIsAdorned(_softResizeAdorner, frame))
                {
                    UpdateSoftResizeToHardResize();
                }
                else
                {
                    RemoveResizeAdorner(ref _softResizeAdorner);
                }

                // The hard adorner is rebuilt only when it is not already on this frame; with no
                // frame it ends up null.
                if (!FrameIsAdorned(_hardResizeAdorner, frame))
                {
                    RemoveResizeAdorner(ref _hardResizeAdorner);
                    AddResizeAdorner(out _hardResizeAdorner, frame, true);
                }
            }
            else if (!FrameIsAdorned(_hardResizeAdorner, frame))
            {
                // A soft select never touches a frame that has the hard adorner. Otherwise the
                // soft adorner is created, or moved to this frame.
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

            // Asks WPF to re-evaluate command CanExecute states after the selection change.
            CommandExtensions.InvalidateRequerySuggested();

            return true;
        }
        #endregion

        #region Events

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            ProcessMouseMove(new UIPosition(this, e));
        }

        private void HandleMouseLeave(object sender, MouseEventArgs e)
        {
            // Remove the resize adorner if the mouse leaves the editing panel of the structure. But not if it leaves to
            // a diagram inside the structure.
            PlatformVisual visual = VisualTreeWalker.GetVisualAtPosition(ViewModel.EditControl.EditPanel,
                                                                         new UIPosition(this, e));
            if (DiagramFromSource((FrameworkElement)visual) == null)
            {
                RemoveResizeAdorner(ref _softResizeAdorner);
            }
        }
        #endregion
        internal void ProcessMouseMove(UIPosition position)
        {
            // Hit testing decides what the pointer is over.
            DesignerHitTest mousePosition = ViewModel.EditControl.GetCurrentHitTest(position);

            // Don't do anything over the frame.
            if (mousePosition.ClosestSelectable is SequenceStructureDiagramViewModel)
            {
                RemoveResizeAdorner(ref _softResizeAdorner);
                return;
            }

            var fe = mousePosition.OverVisual.AsFrameworkElement;
            SequenceStructureDiagram diagram = DiagramFromSource(fe);
            SequenceStructureFrame frame = GetFrameFromDiagram(diagram);

            if (frame == null || FrameIsAdorned(_softResizeAdorner, frame))
            {
                // Not frame panel or already selected, nothing interesting to do, bail.
                return;
            }

            // Soft select
            Select(DesignerSelectionMode.SoftSelect, fe, null, position);
        }

        /// <summary>
        /// Linear search for the first frame whose Diagram equals d; null for a null diagram or
        /// when no frame matches.
        /// </summary>
        internal SequenceStructureFrame GetFrameFromDiagram(Diagram d)
        {
            return d != null && _frameRoot != null ? _frameRoot.Children.OfType<SequenceStructureFrame>().FirstOrDefault(frame => frame.Diagram == d) : null;
        }
    }
}
