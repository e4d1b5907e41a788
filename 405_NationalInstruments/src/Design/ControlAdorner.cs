using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.Design
{
    /// <summary>
    /// An adorner that shows a control over the element it adorns, its top left corner at
    /// (<see cref="CustomLeft"/>, <see cref="CustomTop"/>) of the element.
    /// </summary>
    public class ControlAdorner : Adorner
    {
        /// <summary>Identifies the CustomTop dependency property.</summary>
        public static readonly DependencyProperty CustomTopProperty = DependencyProperty.Register(
            "CustomTop", typeof(double), typeof(ControlAdorner), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>Identifies the CustomLeft dependency property.</summary>
        public static readonly DependencyProperty CustomLeftProperty = DependencyProperty.Register(
            "CustomLeft", typeof(double), typeof(ControlAdorner), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange));

        private readonly VisualCollection _visualChildren;

        /// <summary>Initializes a new instance of the <see cref="ControlAdorner"/> class.</summary>
        /// <param name="adornedElement">The element being adorned.</param>
        /// <param name="adornerControl">The control shown as the adorner.</param>
        public ControlAdorner(UIElement adornedElement, FrameworkElement adornerControl) : base(adornedElement)
        {
            _visualChildren = new VisualCollection(this);
            Child = adornerControl;
            _visualChildren.Add(adornerControl);
        }

        /// <summary>Gets the control shown as the adorner.</summary>
        public FrameworkElement Child { get; }

        /// <summary>Gets or sets the placement its owner chose for the adorner.</summary>
        public Placement Placement { get; set; } = Placement.Fixed;

        /// <summary>Gets or sets the top offset of the control in the adorned element.</summary>
        public double CustomTop
        {
            get { return (double)GetValue(CustomTopProperty); }
            set { SetValue(CustomTopProperty, value); }
        }

        /// <summary>Gets or sets the left offset of the control in the adorned element.</summary>
        public double CustomLeft
        {
            get { return (double)GetValue(CustomLeftProperty); }
            set { SetValue(CustomLeftProperty, value); }
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount => _visualChildren.Count;

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            Child.Measure(constraint);
            return Child.DesiredSize;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            Child.Arrange(new Rect(new Point(CustomLeft, CustomTop), Child.DesiredSize));
            return finalSize;
        }
    }
}
