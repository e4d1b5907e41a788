using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Windows = System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.SilverlightSupport;
using System.Collections.Specialized;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Panel to represent the highlighted wire segments
    /// </summary>
    public class WireSegmentHighlightPanel : Panel, ISoftSelectionAdorder
    {
        enum InteractionState
        {
            None,
            InitialSelect,
            LeftButtonDown,
            Moving,
        }

        private WireControl _wireControl;
        private InteractionState _interactionState;
        private bool _delayUpdateSegments;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="adornedWire">The wire control the highlight panel is currently placed on</param>
        public WireSegmentHighlightPanel(WireControl adornedWire)
        {
            _wireControl = adornedWire;

            UpdateSegments();

            // listen to changes to the WireControl's view model (no biggie, it won't leak memory)
            ViewModel.PropertyChanged += new PropertyChangedEventHandler(HandleViewModelPropertyChanged);
            ((INotifyCollectionChanged)ViewModel.SelectedSegments).CollectionChanged += new NotifyCollectionChangedEventHandler(HandleSelectedSegmentsChanged);
            MouseLeave += new System.Windows.Input.MouseEventHandler(HandleMouseLeave);
            MouseMove += new System.Windows.Input.MouseEventHandler(HandleMouseMove);
            MouseLeftButtonDown += new MouseButtonEventHandler(HandleMouseLeftButtonDown);
            MouseLeftButtonUp += new MouseButtonEventHandler(HandleMouseLeftButtonUp);
            LayoutUpdated += new EventHandler(HandleLayoutUpdated);

            // Turn off focus since moving the mouse over the highlight path was confusing
            // the keyboard input
            PlatformSupport.SetFocusable(this, false);
        }

        /// <summary>
        /// Gets the wire
        /// </summary>
        public Wire Wire
        {
            get
            {
                return WireControl.Wire;
            }
        }

        /// <summary>
        /// Gets the wire control
        /// </summary>
        public WireControl WireControl
        {
            get
            {
                return _wireControl;
            }
        }

        /// <summary>
        /// Gets the wire view model
        /// </summary>
        public WireViewModel ViewModel
        {
            get
            {
                return WireControl.ViewModel;
            }
        }

        /// <summary>
        /// Gets the child segment visual for segment on this panel.  
        /// Creates it if it doesn't exist.
        /// </summary>
        /// <param name="segment">The segment</param>
        /// <returns>The manhattan segment</returns>
        ManhattanWireSegmentHighlight GetVisualForSegment(WireSegment segment)
        {
            // This is a linear search over the children, so the cost of a full update grows with
            // the square of the segment count.
            var result = SegmentVisuals.FirstOrDefault(visual => visual.Segment == segment);
            if (result == null)
            {
                result = AddSegment(segment);
            }
            if (result.Visual == null)
            {
                // The template is applied eagerly so that Visual is available to set brushes on
                // before the first layout pass.
                result.ApplyTemplate();
            }
            return result;
        }

        /// <summary>
        /// Synchronizes the list of manhattan segments to the model
        /// i.e. creates visuals for all the segments in the wire that do
        /// not have visuals, deletes segments that do not have a model
        /// </summary>
        void SynchronizeSegmentVisualList()
        {
            // Each segment still in the wire is struck from this copy, and whatever remains has no
            // model segment. The copy is needed because Children is modified while removing.
            var segmentsToRemove = SegmentVisuals.ToList();

            // make sure that we have a manhattan segment for all segments
            foreach (WireSegment segment in Wire.Segments)
            {
                // Create the segment visuals and make sure the template is applied
                var manSegment = GetVisualForSegment(segment);
                segmentsToRemove.Remove(manSegment);
            }

            // clear out all the manhattan segments on ourself that don't have segments in the wire
            foreach (var segment in segmentsToRemove)
            {
                RemoveSegment(segment);
            }
        }

        IEnumerable<ManhattanWireSegmentHighlight> SegmentVisuals
        {
            get
            {
                return Children.OfType<ManhattanWireSegmentHighlight>();
            }
        }

        /// <summary>
        /// Adds the <see cref="WireSegment"/> to the scene
        /// </summary>
        /// <param name="segment">The segment</param>
        /// <returns>Control that represents the line</returns>
        ManhattanWireSegmentHighlight AddSegment(WireSegment segment)
        {
            var result = new ManhattanWireSegmentHighlight(segment);
            Children.Add(result);
            return result;
        }

        /// <summary>
        /// Removes the <see cref="WireSegment"/> from the scene
        /// </summary>
        /// <param name="segment">The segment</param>
        void RemoveSegment(ManhattanWireSegmentHighlight segment)
        {
            Children.Remove(segment);
        }

        private void UpdateSegments()
        {
            // make sure that we have controls for each of our lines
            SynchronizeSegmentVisualList();

            foreach (WireSegment segment in Wire.Segments)
            {
                ManhattanWireSegmentHighlight manSegment = GetVisualForSegment(segment);
                // A visual whose template did not produce a shape cannot be coloured yet. The
                // whole update is retried after layout instead of leaving that segment with stale
                // brushes.
                if(manSegment != null && manSegment.Visual != null)
                {
                    // Assign brushes to identify the selection state
                    if (segment == ViewModel.SelectedSegment)
                    {
                        manSegment.Visual.Stroke = WireControl.PrimarySelectedSegmentBrush;
                        manSegment.Visual.Fill = Brushes.Transparent;
                    }
                    else if ((segment == ViewModel.MouseOverSegment) && (_interactionState == InteractionState.None))
                    {
                        manSegment.Visual.Stroke = WireControl.MouseOverBrush;
                        manSegment.Visual.Fill = Brushes.Transparent;
                    }
                    else if (ViewModel.IsSelected(segment))
                    {
                        manSegment.Visual.Stroke = WireControl.SecondarySelectedSegmentBrush;
                        manSegment.Visual.Fill = Brushes.Transparent;
                    }
                    else
                    {
                        // Unhighlighted segments keep a transparent visual rather than being
                        // removed, so they still hit-test for mouse over and clicks.
                        manSegment.Visual.Stroke = Brushes.Transparent;
                        manSegment.Visual.Fill = Brushes.Transparent;
                    }
                }
                else
                {
                    // This should not occur now that all segments are highlighted at
                    // the outset, but if C# for some reason fails to bind the segments
                    // then we clumsily delay segment updating until the layout 
                    // stabilizes.
                    _delayUpdateSegments = true;
                }
            }
        }

        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            // The flag is cleared before the retry, so it stays set only if this attempt fails
            // again. This bounds the work to one retry per layout pass.
            if (_delayUpdateSegments)
            {
                _delayUpdateSegments = false;

                // Our own layout update may have allowed us to properly bind the
                // visual segments.  If it did not, we again set _delayUpdateSegements
                // and we'll try again once the layout settles.
                UpdateSegments();
            }
        }
        
        /// <summary>
        /// Called when the mouse button is pressed on the panel
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Mouse button arguments</param>
        protected virtual void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _interactionState = InteractionState.LeftButtonDown;

            var mousePosition = new UIPosition(this, e);
            var segment = SegmentFromVisual(DesignerNodeHelpers.GetFrameworkElementAtPosition(this, mousePosition));
            // With nothing selected, the press selects the segment immediately and enters
            // InitialSelect. The following button-up then does not count as a second click that
            // would change the selection again.
            if(ViewModel.SelectedSegment == null)
            {
                _interactionState = InteractionState.InitialSelect;
                ViewModel.SelectedSegment = segment;
            }
            else if(!ViewModel.IsSelected(segment))
            {
                _interactionState = InteractionState.InitialSelect;
                ViewModel.ClickOnSegment(segment);
            }
        }

        /// <summary>
        /// Called when the mouse button is released on the panel
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Mouse button arguments</param>
        void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A click is applied on release only when the press did not already select something
            // and no move happened in between. Offset and Joints changes switch the state to
            // Moving.
            if (_interactionState == InteractionState.LeftButtonDown)
            {
                var mousePosition = new UIPosition(this, e);
                var segment = SegmentFromVisual(DesignerNodeHelpers.GetFrameworkElementAtPosition(this, mousePosition));
                ViewModel.ClickOnSegment(segment);
            }
            // Every release returns to None, which also re-enables hover highlighting in
            // UpdateSegments.
            _interactionState = InteractionState.None;
        }

        /// <summary>
        /// Gets the wire segment from a child UIElement
        /// </summary>
        /// <param name="element">The element</param>
        /// <returns>The wire segment - null if it does not parent is a segment</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        protected WireSegment SegmentFromVisual(FrameworkElement element)
        {
            // The hit element is usually a part inside a highlight's template, so the walk climbs
            // parents until it reaches the owning highlight. If no highlight is found, the result
            // is null.
            while (element != null)
            {
                var visual = element as ManhattanWireSegmentHighlight;
                if (visual != null)
                {
                    return visual.Segment;
                }
                element = VisualTreeWalker.GetParent(element).Visual as FrameworkElement;
            }
            return null;
        }

        /// <summary>
        /// Called when the mouse moves over the panel
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Mouse event args</param>
        protected virtual void HandleMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var mousePosition = new UIPosition(this, e);
            // The result may be null when the cursor is over empty panel space, and this clears
            // the hover.
            ViewModel.MouseOverSegment = SegmentFromVisual(DesignerNodeHelpers.GetFrameworkElementAtPosition(this, mousePosition));
        }

        /// <summary>
        /// Clears the mouse over segment if mouse leaves the control
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Mouse event args</param>
        protected virtual void HandleMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ViewModel.MouseOverSegment = null;
        }

        void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A plain offset change moves the whole wire without changing its segments, so only
            // re-arranging is needed.
            if (e.PropertyName == "Offset")
            {
                _interactionState = InteractionState.Moving;
                InvalidateArrange();
            }
            else if (e.PropertyName == "Joints")
            {
                _interactionState = InteractionState.Moving;
                SynchronizeSegmentVisualList();
                InvalidateArrange();
            }
            else if (e.PropertyName == "SelectedSegment")
            {
                UpdateSegments();
            }
            else if (e.PropertyName == "MouseOverSegment")
            {
                UpdateSegments();
            }
        }

        void HandleSelectedSegmentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateSegments();
        }
        
        /// <summary>
        /// Override the MeasureOverride method to measure all the manhattan wires on this panel
        /// </summary>
        /// <see cref="System.Windows.Controls.Panel.MeasureOverride(Size)"/>
        /// Start with infinity, we don't care how much space we actually take up,
        /// just measure each item
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach(UIElement segment in SegmentVisuals)
            {
                segment.Measure(availableSize);
            }
            // An empty desired size is reported so that the overlay never enlarges its host. The
            // children are still measured so that they can be arranged.
            return new Size();
        }

        /// <summary>
        /// Override the <see cref="System.Windows.Controls.Panel.ArrangeOverride(Size)"/> method
        /// to arrange each wire segment with respect to the adordee wire offset
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            GeneralTransform childTransform = null;
            // Arranging is skipped when there are no segment visuals, so no transform is requested
            // for a wire that has nothing to draw.
            if (WireControl != null && SegmentVisuals.Any())
            {
                try
                {
                    // Because the UIElements reside in a different coordinate system from
                    // the WirePanel, we need to transform the bound before arranging it
                    childTransform = WireControl.TransformToVisual(this);
                    foreach (ManhattanWireSegmentHighlight segmentVisual in SegmentVisuals)
                    {
                        Rect bounds = segmentVisual.Bounds;
                        // Segment bounds are in wire coordinates that include the wire's offset.
                        // The offset is subtracted before transforming, so a segment at X=120 on a
                        // wire offset by 100 is placed at X=20 relative to the wire control, then
                        // mapped into this panel.
                        bounds.X -= WireControl.Offset.X;
                        bounds.Y -= WireControl.Offset.Y;
                        // The transform is computed once per arrange pass and shared by all
                        // segments, because every segment lives in the same wire control
                        // coordinate space.
                        bounds = childTransform.TransformBounds(bounds);
                        segmentVisual.Arrange(bounds);
                    }
                }
                catch (ArgumentException)
                { } // If the wire control wasn't in the tree, we're not going to arrange
                catch (InvalidOperationException)
                { } // If the wire panel wasn't in the tree, we're not going to arrange
            }

            return finalSize;
        }

        internal static WireSegmentHighlightPanel GetHighlightPanel(ManhattanWireSegmentHighlight highlight)
        {
            // This returns null when the highlight's parent is not a highlight panel, for example
            // when it has not been added to one or has already been removed.
            return VisualTreeWalker.GetParent(highlight).Visual as WireSegmentHighlightPanel;
        }

        #region ISoftSelectionAdorner Members

        /// <summary>
        /// Updates this adorner to hard selection.
        /// </summary>
        public void UpdateToHardSelection()
        {
            // The adorner is always hard selected currently,
            // so this is a no-op.
        }
        #endregion
    }
}
