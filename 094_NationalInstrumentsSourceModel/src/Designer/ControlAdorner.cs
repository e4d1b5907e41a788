using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using VisualCollection = System.Windows.Media.VisualCollection;


namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Instances of this class are FrameworkElements that can be used to adorn UIElements.  This particular
    /// instance also adds a handle at the top of the control and can be dragged around.
    /// </summary>
    public class ControlAdorner : Adorner, IReselectableAdorner
    {
        /// <summary>
        /// Identifies the CustomTop dependency property.
        /// </summary>
        public static readonly DependencyProperty CustomTopProperty = DependencyProperty.Register("CustomTop", typeof(double), typeof(ControlAdorner), new PropertyMetadata(0.0, OnCustomTopChanged));
        
        /// <summary>
        /// Identifies the CustomLeft dependency property.
        /// </summary>
        public static readonly DependencyProperty CustomLeftProperty = DependencyProperty.Register("CustomLeft", typeof(double), typeof(ControlAdorner), new PropertyMetadata(0.0, OnCustomTopChanged));

        // This point is the initial coordinate provided to the adorner.
        private Point _initialMousePosition;

        /// <summary>
        /// The control shown as the adorner; it is the only visual child and is measured and
        /// arranged by this class.
        /// </summary>
        private readonly FrameworkElement _child;

        /// <summary>
        /// Setting this field directly, as the three-argument constructor does, skips the
        /// UpdateLayout call in the Placement setter.
        /// </summary>
        private Placement _placement = Placement.Fixed;

        private readonly VisualCollection _visualChildren;

        /// <summary>
        /// The top offset for control adorners with Custom Placement
        /// </summary>
        public double CustomTop
        {
            get { return (double)GetValue(CustomTopProperty); }
            set { SetValue(CustomTopProperty, value); }
        }
                                     
        /// <summary>
        /// The Left offset for control adorners with Custom Placement
        /// </summary>
        public double CustomLeft
        {
            get { return (double)GetValue(CustomLeftProperty); }
            set { SetValue(CustomLeftProperty, value); }
        }                             

        /// <summary>
        /// Gets or sets the desired placement of the adorner.
        /// </summary>
        public Placement Placement
        {
            get
            {
                return _placement;
            }
            set
            {
                _placement = value;
                // Placement is only read during arrange, so a layout pass is needed for the change
                // to show.
                UpdateLayout();
            }
        }

        /// <summary>
        /// Gets or sets the offset to use when positioning the palette.
        /// </summary>
        public Point PlacementOffset { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the control should forcibly always use the PlacementOffset when
        /// positioning itself.
        /// </summary>
        public bool ForceOffset { get; set; }


        /// <summary>
        /// Property changed callback for the CustomTopProperty.
        /// </summary>
        private static void OnCustomTopChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ControlAdorner adorner = d as ControlAdorner;
            adorner.UpdateLayout();
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        /// <param name="adornerControl">The control being used as the adorner. Random UI element for now.</param>
        public ControlAdorner(UIElement adornedElement, FrameworkElement adornerControl) : base(adornedElement)
        {
            _visualChildren = new VisualCollection(this);
            _child = adornerControl;
            _visualChildren.Add(_child);
            DesignerNodeHelpers.ApplyAdornerCreateAnimation(this);

            // initialize the mouse position so that there's no jump on the first move
            // most likely event is MouseLeftButtonDown
            _initialMousePosition = Mouse.GetPosition(adornedElement);

            PlacementOffset = new Point(10, 10);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        /// <param name="adornerControl">The control being used as the adorner. Random UI element for now.</param>
        /// <param name="placement">The placement of the adorner.</param>
        public ControlAdorner(UIElement adornedElement, FrameworkElement adornerControl, Placement placement)
            : this(adornedElement, adornerControl)
        {
            // Assigned after the chained constructor has run, so it overrides the default Fixed
            // placement.
            _placement = placement;
        }

        /// <summary>
        /// Gets the count of visual children in this framework element.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return _visualChildren.Count; }
        }

        /// <inheritdoc />
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            return new TranslateTransform();
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        protected override Size MeasureOverride(Size constraint)
        {
            _child.Measure(constraint);
            Size toReturn = _child.DesiredSize;
            return new Size(toReturn.Width, _child.DesiredSize.Height);
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            Point ptNear = new Point(0, 0);
            Rect controlRect = UIHelpers.GetVisualBoundingRect((FrameworkElement)AdornedElement, this);
            GeneralTransform transform = this.GetAdornerTransform(AdornedElement);
            // Clamp the pointer into the adorned rectangle, so the side chosen below depends only
            // on where along the edges the pointer lies.
            Point adjusted = transform.Transform(_initialMousePosition);
            
            if (adjusted.X > controlRect.Right)
            {
                adjusted.X = controlRect.Right;
            }

            if (adjusted.X < controlRect.Left)
            {
                adjusted.X = controlRect.Left;
            }

            if (adjusted.Y < controlRect.Top)
            {
                adjusted.Y = controlRect.Top;
            }

            if(adjusted.Y > controlRect.Bottom)
            {
                adjusted.Y = controlRect.Bottom;
            }
            
            // Custom placement discards this result and uses the offsets from the adorned
            // rectangle's top-left corner instead.
            ptNear = UIHelpers.GetPreferredRelativePosition(_child, this, AdornedElement as FrameworkElement, _placement, PlacementOffset, ForceOffset);

            if(_placement == Placement.Custom)
            {
                ptNear = new Point(controlRect.Left + CustomLeft, controlRect.Top + CustomTop);              
            }

            // Grown by 100 on every side. A preferred position counts as near the element only if
            // the child lies within 100 of it.
            Rect candidateRect = new Rect(ptNear, _child.DesiredSize).Inflated(100, 100);

            // if we intersect the adorned element, assume the user knows what they're doing and put the adorner where
            // they wanted
            if (!candidateRect.IntersectsWith(controlRect) || (_placement == Placement.None))
            {
                double dLeft = Math.Abs((controlRect.Left - 10) - adjusted.X);
                double dRight = Math.Abs((controlRect.Right + 10) - adjusted.X);
                double dTop = Math.Abs((controlRect.Top - 10) - adjusted.Y);
                double dBottom = Math.Abs((controlRect.Bottom + 10) - adjusted.Y);

                double minVal = Math.Min(dLeft, Math.Min(dRight, Math.Min(dTop, dBottom)));

                // On ties the order is left, right, top, bottom.
                if(minVal == dLeft)
                {
                    ptNear.X = controlRect.Left - _child.DesiredSize.Width - 10;
                    ptNear.Y = adjusted.Y;
                }
                else if(minVal == dRight)
                {
                    ptNear.X = controlRect.Right + 10;
                    ptNear.Y = adjusted.Y;
                }
                else if(minVal == dTop)
                {
                    ptNear.X = adjusted.X;
                    ptNear.Y = controlRect.Top - _child.DesiredSize.Height - 10;
                }
                else
                {
                    ptNear.X = adjusted.X;
                    ptNear.Y = controlRect.Bottom + 10;
                }

                candidateRect = new Rect(ptNear, _child.DesiredSize).Inflated(100, 100);

                // If even the side position is not near the element, place the child 10 inside the
                // element's top-left corner.
                if (!candidateRect.IntersectsWith(controlRect))
                {
                    ptNear = controlRect.TopLeft();
                    ptNear.X = ptNear.X + 10;
                    ptNear.Y = ptNear.Y + 10;
                }
            }

            Rect finalArrangement = new Rect(ptNear, _child.DesiredSize);

            FrameworkElement parent = this.GetParent().Visual as FrameworkElement;
            if(parent != null)
            {
                // The adorner is kept inside its parent's bounds, or inside the visible viewport
                // when a designer is found.
                Rect parentRect = parent.GetUIElementRect(this);
                DesignerEditControl dec = DesignerEditControl.GetDesigner(this);

                // If the parent is the rootboard, just position it completely in the viewport.
                if(dec != null)
                {
                    parentRect = dec.ScrollViewer.GetUIElementRect(this);
                    // Uses the viewport size rather than the scrolled content size, so the adorner
                    // stays in the visible part.
                    parentRect.Width = dec.ScrollViewer.ViewportWidth;
                    parentRect.Height = dec.ScrollViewer.ViewportHeight;
                }
            
                Rect unionRect = parentRect;
                unionRect.Union(finalArrangement);

                // The union differs from the parent rectangle only when the child sticks out on
                // some side.
                if(unionRect != parentRect)
                {
                    finalArrangement.X = Math.Max(parentRect.X, finalArrangement.X);
                    finalArrangement.Y = Math.Max(parentRect.Y, finalArrangement.Y);

                    // The overflow comes from the union taken before the clamp above. Example:
                    // parent (0,0,500,400), child at (450,380) sized 100x50 gives a union reaching
                    // 550 and 430, so the child moves to (400,350).
                    finalArrangement.X -= unionRect.Right - parentRect.Right;
                    finalArrangement.Y -= unionRect.Bottom - parentRect.Bottom;
                }
            }
            
            _child.Arrange(finalArrangement);

            return finalSize;
        }

        /// <summary>
        /// Returns the visual child at the specifiec index.
        /// </summary>
        /// <param name="index">The 0-based index of the visual child to retrieve.</param>
        /// <returns>The visual child at the specified index.</returns>
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        #region IReselectableAdorner Members

        /// <inheritdoc />
        public void Reselect()
        {
            // Capturing the pointer again lets the next arrange move the adorner to the side
            // nearest the new pointer position.
            _initialMousePosition = Mouse.GetPosition(AdornedElement);
            InvalidateArrange();
        }

        #endregion
    }
}
