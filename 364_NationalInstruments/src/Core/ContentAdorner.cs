using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Wraps a visual and shows it anchored on top of another visual
    /// </summary>
    public class ContentAdorner : Adorner
    {
        private readonly VisualCollection _visualChildren;
        private PlatformVisual _child;

        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }
        /// <summary>
        /// When the adorner is not stretched to the adorned element, only the translation of the
        /// base transform is kept, so the content follows the element's position but is not scaled
        /// or rotated with it.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            GeneralTransform result = base.GetDesiredTransform(transform);
            if (!SizeToAdornedElement && result != null)
            {
                // Transforming the origin gives the offset; for example a base transform that
                // places the element at (40, 10) becomes a pure translation by 40, 10.
                Point location = result.Transform(new Point());
                return new TranslateTransform(location.X, location.Y);
            }
            return result;
        }

        /// <summary>
        /// Exposes the unmodified base transform, bypassing the translation-only override above.
        /// </summary>
        public GeneralTransform GetDesiredTransformFormBase(GeneralTransform transform)
        {
            return base.GetDesiredTransform(transform);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (_child != null)
            {
                // When stretched, the child is measured to the adorned element's rendered size;
                // otherwise it may take as much room as the layout offers.
                var size = SizeToAdornedElement ? AdornedElement.RenderSize : availableSize;
                _child.AsFrameworkElement.Measure(size);
            }
            return ComputeDesiredSize();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The child is always arranged at the origin; its offset comes from its render
            // transform, which Position controls.
            Rect topLeft = new Rect(new Point(0, 0), ComputeDesiredSize());
            if (_child != null)
            {
                _child.AsFrameworkElement.Arrange(topLeft);
            }
            return finalSize;
        }

        private Size ComputeDesiredSize()
        {
            if (!SizeToAdornedElement && _child != null)
            {
                return _child.AsFrameworkElement.DesiredSize;
            }
            return AdornedElement.RenderSize;
        }
        /// <summary>
        /// One translate transform is shared by every child assigned to this adorner, so Position
        /// carries over when Child is replaced.
        /// </summary>
        private PlatformTransform _childTransform = PlatformTransform.CreateTranslateTransform(0.0, 0.0);

        /// <summary>
        /// Wraps a visual and shows it anchored on top of another visual
        /// </summary>
        /// <param name="adornedElement">The element that will be adorned</param>
        /// <param name="adornerControl">The visual that will be shown inside the adorner</param>
        public ContentAdorner(PlatformVisual adornedElement, PlatformVisual adornerControl) : base(adornedElement)
        {
            _visualChildren = new VisualCollection(this);
            Child = adornerControl;
        }

        /// <summary>
        /// Adorns a visual with no content yet; the derived adorner sets <see cref="Child"/>.
        /// </summary>
        /// <param name="adornedElement">The element that will be adorned</param>
        public ContentAdorner(PlatformVisual adornedElement) : this(adornedElement, PlatformVisual.NullVisual)
        {
        }
        /// <summary>
        /// Gets the visual inside the adorner or null if not available
        /// </summary>
        public PlatformVisual Child
        {
            get
            {
                return _child;
            }
            set
            {
                // The previous child is removed first, so at most one visual child ever exists.
                _visualChildren.Clear();
                _child = value;
                // The NullVisual marker clears the adorner without adding a child; it is still
                // stored, so the null checks elsewhere do not treat it as absent.
                if (_child != PlatformVisual.NullVisual)
                {
                    _child.AsFrameworkElement.RenderTransform = (Transform)_childTransform;
                    _visualChildren.Add(_child.AsFrameworkElement);
                    // make sure the adorner gets properly layed out
                    InvalidateMeasure();
                    InvalidateArrange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the position of the adorner inside its AdornedElement.
        /// </summary>
        public SMPoint Position
        {
            get
            {
                var translateTransform = _childTransform.AsGeneralTransform as TranslateTransform;
                return new SMPoint((float)translateTransform.X, (float)translateTransform.Y);
            }
            set
            {
                var translateTransform = _childTransform.AsGeneralTransform as TranslateTransform;
                // Changing X and Y on the existing transform moves the child without triggering a
                // new measure.
                translateTransform.X = value.X;
                translateTransform.Y = value.Y;
            }
        }

        public bool SizeToAdornedElement  { get; set; }

        protected override int VisualChildrenCount
        {
            get { return _visualChildren.Count; }
        }
    }
}
