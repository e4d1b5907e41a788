using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.Design;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
	{
	/// <summary>
    /// Adorner that supports the capability of drawing a drag
    /// line across the extent of an element (rather than just a 
    /// simple line at that position). This is useful for dragging
    /// grid column headers so that they can be re-ordered.
    /// </summary>
    public class DragLineAdorner : Adorner
        {
        private readonly VisualCollection _visualChildren;
        private UIPosition _position;
        private Rectangle _visual;

        /// <summary>
        /// Creates a new instance of the drag line attached to the provided
        /// <paramref name="element"/>, using it as host.
        /// </summary>
        public DragLineAdorner(UIElement element)
            : base(element)
            {
            // The line starts at the current mouse position, so it can be drawn before Position is
            // first set.
            _position = UIPosition.GetCurrentMousePosition(element);
            _visualChildren = new VisualCollection(this);
            _visual = new Rectangle();
            _visual.Stroke = new SolidColorBrush(HighlightAdorner.DefaultHighlightColor);
            _visual.StrokeThickness = 1;
            _visualChildren.Add(_visual);
            // The line doesn't take hit tests, so mouse input during a drag reaches the elements
            // underneath.
            IsHitTestVisible = false;
            }

        /// <summary>
        /// Gets/sets the position for this adorner's visual to be indicating.
        /// </summary>
        public UIPosition Position
            {
            get
                {
                return _position;
                }
            set
                {
                _position = value;
                // Moving the line needs only a new arrange; its size doesn't depend on the
                // position.
                InvalidateArrange();
                }
            }

        /// <summary>
        /// Overrides <see cref="FrameworkElement.VisualChildrenCount"/> and returns 
        /// a value of 1.
        /// </summary>
        protected override int VisualChildrenCount
            {
            get { return _visualChildren.Count; }
            }

        /// <summary>
        /// Overrides <see cref="FrameworkElement.GetVisualChild"/> and returns 
        /// the element in the <see cref="_visualChildren"/> list.
        /// </summary>
        protected override Visual GetVisualChild(int index)
            {
            return _visualChildren[index];
            }

        /// <summary>
        /// Overrides <see cref="FrameworkElement.ArrangeOverride(Size)"/>
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object
        /// should use to arrange itself and its children.</param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size finalSize)
            {
            // The width comes from the control's bounds in adorner space, so the line spans the
            // whole element at any zoom.
            Rect controlBoundsInAdornerSpace =
    UIHelpers.GetVisualBoundingRect(AdornedElement, this);
            var cursorPositionInAdornerSpace =
                DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement).Transform(Position.GetPosition(AdornedElement));

            // The line is 1 pixel high, with its left edge at the cursor point.
            var dragLineBounds = new Rect(cursorPositionInAdornerSpace, new Size(controlBoundsInAdornerSpace.Width, 1));
            dragLineBounds = dragLineBounds.Inflated(-1, 0);
            _visual.Arrange(dragLineBounds);

            return finalSize;
            }
        }
	}
