using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

// Written new: no part of this generation declares the wire's visual. Its members are those its callers use: 309's
// debugging tool (the wire and view model a probe or breakpoint flag is put on), 341's cable wire control (the stroke
// thicknesses, the state-based thickness, the status and invalidation steps, the type tool tip) and 300's hierarchy
// wire control and highlight panel (the loaded and property-changed handlers, the offset).
namespace NationalInstruments.Design
{
    /// <summary>The states a wire's path is drawn in.</summary>
    public enum WirePathPresentationState
    {
        /// <summary>Drawn as it is.</summary>
        Normal,

        /// <summary>Highlighted as the start or the end of a wire being drawn.</summary>
        Wiring
    }

    /// <summary>
    /// The visual of a wire (the view <see cref="WireViewModel"/> makes; the view model is its data context): draws the
    /// wire's segments with the pens the view model chooses (<see cref="WireViewModel.WireRenderInfo"/> by default) over an outer
    /// stroke, which is transparent (it widens the area the pointer hits) unless the wire is drawn in the wiring state.
    /// </summary>
    public class WireControl : Control
    {
        private WirePathPresentationState _state;
        private WireViewModel _observedViewModel;

        /// <summary>Initializes a new instance of the <see cref="WireControl"/> class.</summary>
        public WireControl()
        {
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
            ToolTipOpening += HandleToolTipOpening;
            ToolTipClosing += (sender, e) => ViewModel?.UninitializeToolTip();
        }

        private void HandleToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // The view model prepares its tool tip (351's wires start watching their probe), then gives its text.
            ViewModel?.InitializeToolTip();
            ToolTip = DisplayTypeToolTip ? ViewModel?.GetToolTipText() : null;
            e.Handled = ToolTip == null;
        }

        /// <summary>Gets the view model (the data context).</summary>
        public WireViewModel ViewModel => DataContext as WireViewModel;

        /// <summary>Gets the wire.</summary>
        public Wire Wire => ViewModel?.Wire;

        /// <summary>Gets the place of the control on its diagram (where the diagram put its view model's view): a point
        /// of the wire's diagram less the offset is the point in the control.</summary>
        public SMPoint Offset => ViewModel == null ? SMPoint.Empty : new SMPoint(ViewModel.Left, ViewModel.Top);

        /// <summary>Gets or sets the thickness of a line of the wire whose type gives no pens.</summary>
        public double InnerWireStrokeThickness { get; set; } = 1;

        /// <summary>Gets or sets the thickness of the stroke drawn under the wire's pens.</summary>
        public double OuterWireStrokeThickness { get; set; } = 3;

        /// <summary>Gets the state the wire is drawn in.</summary>
        public WirePathPresentationState State => _state;

        /// <summary>Gets whether the wire shows its data type as its tool tip: it does by default.</summary>
        protected virtual bool DisplayTypeToolTip => true;

        /// <summary>Draws the wire in a state.</summary>
        /// <param name="state">The state.</param>
        public void UpdateStroke(WirePathPresentationState state)
        {
            _state = state;
            UpdateStrokeThickness(state);
            InvalidateVisual();
        }

        /// <summary>Sets the stroke thicknesses of a state: the outer stroke is wider while the wire is the start or end
        /// of a wire being drawn.</summary>
        /// <param name="state">The state.</param>
        protected virtual void UpdateStrokeThickness(WirePathPresentationState state)
        {
            OuterWireStrokeThickness = state == WirePathPresentationState.Wiring ? 5 : 3;
        }

        /// <summary>Brings the control up to its wire's status (broken or not, its data type): the tool tip, and the
        /// wire is drawn again.</summary>
        protected virtual void UpdateWireStatus()
        {
            ToolTip = DisplayTypeToolTip ? ViewModel?.GetToolTipText() : null;
            InvalidateVisual();
        }

        /// <summary>Draws the wire again (its selection or its path changed).</summary>
        protected virtual void InvalidateWire()
        {
            InvalidateVisual();
        }

        /// <summary>Called when a property of the view model changed: a change of the wire's status or type updates
        /// the status, any other change draws the wire again.</summary>
        /// <param name="sender">The view model.</param>
        /// <param name="e">The property.</param>
        protected virtual void HandleWirePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(WireViewModel.IsBroken) || e.PropertyName == nameof(WireViewModel.DataType)
                || e.PropertyName == nameof(WireViewModel.WireRenderInfo))
            {
                UpdateWireStatus();
            }
            else if (e.PropertyName == WireViewModel.ToolTipTextPropertyName)
            {
                ToolTip = DisplayTypeToolTip ? ViewModel?.GetToolTipText() : null;
            }
            else
            {
                InvalidateWire();
            }
        }

        /// <summary>Called when the control was loaded: it follows its view model's changes and selected segments,
        /// and is drawn in the normal state.</summary>
        /// <param name="sender">The control.</param>
        /// <param name="e">The event's data.</param>
        protected virtual void HandleLoaded(object sender, RoutedEventArgs e)
        {
            ObserveViewModel(ViewModel);
            UpdateStroke(_state);
            UpdateWireStatus();
        }

        /// <summary>Called when the control was unloaded: it stops following its view model.</summary>
        /// <param name="sender">The control.</param>
        /// <param name="e">The event's data.</param>
        protected virtual void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            ObserveViewModel(null);
        }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            var viewModel = ViewModel;
            var wire = viewModel?.Wire;
            if (wire == null)
            {
                return;
            }
            var geometry = new StreamGeometry();
            using (var context = geometry.Open())
            {
                var offset = Offset;
                foreach (var segment in wire.Segments)
                {
                    context.BeginFigure(segment.FirstJoint.Point.OffsetBy(-offset.X, -offset.Y), false, false);
                    context.LineTo(segment.SecondJoint.Point.OffsetBy(-offset.X, -offset.Y), true, false);
                }
            }
            geometry.Freeze();
            var outerBrush = _state == WirePathPresentationState.Wiring ? SystemColors.HighlightBrush : Brushes.Transparent;
            drawingContext.DrawGeometry(null, new Pen(outerBrush, OuterWireStrokeThickness), geometry);
            var pens = viewModel.ChooseRenderInfo().ToList();
            if (!pens.Any())
            {
                drawingContext.DrawGeometry(null, new Pen(Foreground ?? Brushes.Black, InnerWireStrokeThickness), geometry);
            }
            foreach (var pen in pens)
            {
                drawingContext.DrawGeometry(null, new Pen((Brush)pen.Brush ?? Brushes.Black, pen.Thickness), geometry);
            }
            if (DiagramCanvas.DrawJunctionDots)
            {
                drawingContext.PushTransform(new TranslateTransform(-Offset.X, -Offset.Y));
                viewModel.DrawJunctionDots(drawingContext, wire.WalkJoints());
                drawingContext.Pop();
            }
        }

        private void ObserveViewModel(WireViewModel viewModel)
        {
            if (_observedViewModel != null)
            {
                ((INotifyPropertyChanged)_observedViewModel).PropertyChanged -= HandleWirePropertyChanged;
                _observedViewModel.SelectedSegments.CollectionChanged -= HandleSelectedSegmentsChanged;
            }
            _observedViewModel = viewModel;
            if (viewModel != null)
            {
                ((INotifyPropertyChanged)viewModel).PropertyChanged += HandleWirePropertyChanged;
                viewModel.SelectedSegments.CollectionChanged += HandleSelectedSegmentsChanged;
            }
        }

        private void HandleSelectedSegmentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InvalidateWire();
        }
    }
}
