using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Design
{
    // Written new (351's sequence structure control derives from it and sets its frames' root as its Child): the view of a
    // structure, a diagram control that shows one child element (its frames and the border nodes over them) and lets clicks
    // reach it.

    /// <summary>
    /// The view of a structure: a diagram control that shows a single child element.
    /// </summary>
    public class StructureView : DiagramControl
    {
        private UIElement _child;

        /// <summary>Gets or sets the element the structure shows.</summary>
        public UIElement Child
        {
            get
            {
                return _child;
            }

            set
            {
                if (_child != null)
                {
                    RemoveVisualChild(_child);
                    RemoveLogicalChild(_child);
                }
                _child = value;
                if (_child != null)
                {
                    AddLogicalChild(_child);
                    AddVisualChild(_child);
                }
                InvalidateMeasure();
            }
        }

        /// <inheritdoc />
        protected override bool AllowChildHitTest => true;

        /// <inheritdoc />
        protected override int VisualChildrenCount => _child == null ? 0 : 1;

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index)
        {
            return _child;
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            if (_child == null)
            {
                return new Size();
            }
            _child.Measure(constraint);
            return _child.DesiredSize;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _child?.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }
    }
}
