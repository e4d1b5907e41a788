using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using NationalInstruments.SourceModel.Modeling;
using System.Windows.Data;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Draws a highlight for a selected wire segment.
    /// </summary>
    public class ManhattanWireSegmentHighlight : Control
    {
        private Rectangle _visual;
        private WireSegmentViewModel _viewModel;
        private WireSegment _segment;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManhattanWireSegmentHighlight"/> class.
        /// </summary>
        /// <param name="segment">WireSegment that is highlighted.</param>
        public ManhattanWireSegmentHighlight(WireSegment segment)
        {
            // Points the control at the style keyed by this type, whose template has to supply the
            // PART_wireSegmentHighlight rectangle.
            DefaultStyleKey = typeof(ManhattanWireSegmentHighlight);

            _segment = segment;
            // Tags the highlight with its segment so designer code can map the visual back to the
            // model element.
            DesignerNodeProperties.SetModelElement(this, _segment);
            HorizontalAlignment = HorizontalAlignment.Stretch;
            VerticalAlignment = VerticalAlignment.Stretch;

            Loaded += ManhattanWireSegmentHighlight_Loaded;
            Unloaded += ManhattanWireSegmentHighlight_Unloaded;
        }

        /// <summary>
        /// Applies the default style to the new highlight.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Visual = (Rectangle)GetTemplateChild("PART_wireSegmentHighlight");
        }

        private void ManhattanWireSegmentHighlight_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void ManhattanWireSegmentHighlight_Loaded(object sender, RoutedEventArgs e)
        {
            // Load the information from the viewmodel into the highlight when it is loaded.
            if (WireControl == null)
            {
                var diagram = DesignerEditControl.GetDesigner(this);

                if (diagram != null)
                {
                    _viewModel = new WireSegmentViewModel(_segment);
                    _viewModel.PropertyChanged += HandleViewModelPropertyChanged;
                    DataContext = _viewModel;

                    // If the wire has no visual, or it is not a WireControl, WireControl stays
                    // null and UpdateBounds does nothing; the next Loaded tries again.
                    WireControl = diagram.TryGetVisualForModel(Segment.Wire) as WireControl;
                    // Tracks the wire's outer stroke width, so a thicker wire gives a wider
                    // highlight; each change recomputes bounds through StaticUpdateBounds.
                    SetBinding(SegmentThicknessProperty, new Binding("WireControl.OuterWireStrokeThickness") { RelativeSource = new RelativeSource(RelativeSourceMode.Self) });
                }
            }

            // Runs even when setup was skipped, so bounds computed while unloaded are refreshed.
            UpdateBounds();
        }

        /// <summary>
        /// Gets or sets the bounding box of the highlight.
        /// </summary>
        public Rect Bounds { get; set; }

        /// <summary>
        /// Gets the rectangle that makes up the visual of the highlight.
        /// </summary>
        public Rectangle Visual
        {
            get { return _visual; }
            private set { _visual = value; }
        }

        /// <summary>
        /// Gets the WireSegment that owns the highlight.
        /// </summary>
        public WireSegment Segment
        {
            get { return _segment; }
            private set { _segment = value; }
        }

        /// <summary>
        /// WireControl Dependency Property
        /// </summary>
        public static readonly DependencyProperty WireControlProperty =
            DependencyProperty.Register("WireControl", typeof(WireControl), typeof(ManhattanWireSegmentHighlight),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the WireControl that owns the highlight.
        /// </summary>
        public WireControl WireControl
        {
            get { return GetValue(WireControlProperty) as WireControl; }
            set { SetValue(WireControlProperty, value); }
        }

        /// <summary>
        /// Gets or sets the thickness of the segment.
        /// </summary>
        public double SegmentThickness
        {
            get { return (double)GetValue(SegmentThicknessProperty); }
            set { SetValue(SegmentThicknessProperty, value); }
        }

        /// <summary>
        /// SegmentThickness Dependency Property
        /// </summary>
        public static readonly DependencyProperty SegmentThicknessProperty =
            DependencyProperty.Register("SegmentThickness", typeof(double), typeof(ManhattanWireSegmentHighlight),
                new PropertyMetadata(1.0, StaticUpdateBounds));

        /// <summary>
        /// Reloads Bounds information from the ViewModel when the Bounds property is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the view model's Bounds change alters the geometry; other property changes are
            // ignored.
            if (e.PropertyName == "Bounds")
            {
                UpdateBounds();
            }
        }

        /// <summary>
        /// Updates the Bounds information when this DependencyProperty is set
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void StaticUpdateBounds(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var wire = (ManhattanWireSegmentHighlight)d;
            wire.UpdateBounds();
        }

        private void UpdateBounds()
        {
            // Both are needed for the geometry, and WireControl is null until a Loaded finds the
            // wire visual.
            if (Segment == null || WireControl == null) return;

            var rect = new Rect
                {
                    X = Segment.Left, 
                    Y = Segment.Top
                };

            // A side at or below the epsilon counts as zero length; the line is given
            // SegmentThickness across, centred on it.
            if (Segment.Width > WireJoint.JointDoubleEpsilon)
            {
                rect.Width = Segment.Width;
            }
            else
            {
                // Example: a vertical segment at X=10 with thickness 4 gets X=8 and width 4, so it
                // spans 8 to 12.
                rect.Width = SegmentThickness;
                rect.X -= SegmentThickness / 2;
                rect.Y -= SegmentThickness / 2;
                rect.Height += SegmentThickness;
            }

            if (Segment.Height > WireJoint.JointDoubleEpsilon)
            {
                rect.Height += Segment.Height;
            }
            else
            {
                rect.Height = SegmentThickness;
                rect.Y -= SegmentThickness / 2;
                rect.X -= SegmentThickness / 2;
                // For a horizontal segment, width grows by the thickness so the band also covers
                // half the thickness past each end.
                rect.Width += SegmentThickness;
            }

            // Arranges the panel again only on a real change, so repeated updates do not trigger
            // needless layout passes.
            if (Bounds != rect)
            {
                Bounds = rect;
                var panel = WireSegmentHighlightPanel.GetHighlightPanel(this);
                if (panel != null) panel.InvalidateArrange();
            }
        }
    }
}
