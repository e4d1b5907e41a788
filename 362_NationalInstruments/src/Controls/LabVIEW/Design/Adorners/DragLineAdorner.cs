using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform.Restricted;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// An arbitrarily positioned line adorner.
    /// </summary>
    public class DragLineAdorner : Adorner
    {
        private readonly VisualCollection _visualChildren;
        private Rectangle _visual;
        private UIPosition _position = new UIPosition();

        /// <summary>
        /// Creates a line adorner that will display if the adornedElement is part of the AdornerLayer
        /// </summary>
        /// <param name="element">The element that the adorner is attached to</param>
        public DragLineAdorner(UIElement element)
            : base(element)
        {
            _visualChildren = new VisualCollection(this);
            _visual = new Rectangle();
            _visual.Stroke = new SolidColorBrush(MovementHelper.HighlightParentColor);
            _visual.StrokeThickness = 1;
            _visualChildren.Add(_visual);

            // The line never takes mouse input, so clicks and drops reach the elements beneath it
            // while dragging.
            IsHitTestVisible = false;
        }

        /// <summary>
        /// Gets and sets the position of the adorner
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
                // Setting a new position only re-arranges; the line is moved in ArrangeOverride
                // rather than redrawn here.
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Gets the number of visual children.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return _visualChildren.Count;
            }
        }

        /// <summary>
        /// Gets the visual child at an index
        /// </summary>
        /// <param name="index">The index</param>
        /// <returns>The visual child at the index</returns>
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        /// <summary>
        /// Positions the adorner
        /// </summary>
        /// <param name="finalSize">The available space</param>
        /// <returns>The size of the adorner</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect bounds = UIHelpers.GetVisualBoundingRect((FrameworkElement)AdornedElement, this);
            GeneralTransform adornerTransform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);
            // The position is resolved against the adorned element, then mapped into adorner space
            // so it tracks zoom and scroll.
            Point absolutePosition = adornerTransform.Transform(Position.GetPosition(AdornedElement));            
            // The line spans the adorned element's full width and is one unit tall, starting at
            // the transformed drag position.
            Rect line = new Rect(absolutePosition, new Size(bounds.Width, 1));
            // Trims one unit from each end so the line sits just inside the adorned element's left
            // and right edges.
            line = line.Inflated(-1, 0);
            _visual.Arrange(line);
            return finalSize;
        }
    }
}
