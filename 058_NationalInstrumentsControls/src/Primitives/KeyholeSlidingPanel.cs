using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using NationalInstruments;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A panel that cycles visibility between child members. Arranges
    /// the child members along a Windows.Controls.Orientation and
    /// clips members not directly appearing along the bounds of the panel.
    /// </summary>
    /// <threadsafety static="false" instance="true"/>
    public sealed class KeyholeSlidingPanel : Panel
    {
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
                        Justification = "AUTOGEN: Initializes static members.")]
        static KeyholeSlidingPanel()
        {
            // Defaults to Vertical, and every change goes through OrientationChangedShim so that
            // undefined enum values are rejected after they are set.
            OrientationProperty = DependencyProperty.Register("Orientation",
                typeof(Orientation),
                typeof(KeyholeSlidingPanel),
                new PropertyMetadata(Orientation.Vertical, OrientationChangedShim));
        }

        /// <summary>
        /// Gets or sets a System.Windows.Controls.Orientation value that specifies the
        /// orientation of the child members contained in this System.Windows.Controls.Panel instance.
        /// 
        /// The default is System.Windows.Controls.Orientation.Vertical.
        /// </summary>
        /// <remarks>This is implementation code.</remarks>
        /// <value>The orientation.</value>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Identifies the System.Windows.Controls.KeyholeSlidingPanel.Orientation dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty;

        /// <summary>Outside value-validation handler for the Orientation property.</summary>
        /// <param name="d">The System.Windows.DependencyObject on which the property has changed value.</param>
        /// <param name="e">Event data that is issued by any event that tracks changes to the effective value of this property.</param>
        private static void OrientationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var o = (KeyholeSlidingPanel)d;
            // Restoring the old value below fires this callback again; this flag makes that nested
            // call return instead of validating the restored value.
            if (o._privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL)
                return;
            var i = e.NewValue;
            // Undefined values can get here through a cast integer, because the registration
            // itself does not restrict the enum.
            var z = DependencyPropertyCallbacks.IsValidEnum<Orientation>(i);
            if (!z)
            {
                // Restores the previous value before reporting the error, so the panel is never
                // left holding an invalid orientation.
                o._privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL = true;
                o.SetValue(OrientationProperty, e.OldValue);
                // Clears the flag before the guard throws, so later changes are validated again.
                o._privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL = false;
                // Always fails, because the condition passed in is false, and it reports the
                // rejected value.
                DalneLix.GuardParam(i, "value").Satisfies(false, "'{0}' is not a valid value for property 'Orientation'.", i);
            }
            o.InvalidateArrange();
        }

        /// <summary>
        /// True only while OrientationChangedShim is restoring the previous value.
        /// </summary>
        private bool _privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL;

        /// <summary>
        /// Backing field for VisibleChildIndex.
        /// </summary>
        private double _visibleChildIndex;

        /// <summary>
        /// Gets or sets the index of the child member that is visible in this
        /// System.Windows.Controls.Panel instance. Values are wrapped around / modulus
        /// of the number of child members contained in this
        /// System.Windows.Controls.Panel instance.
        /// </summary>
        /// <remarks>This is implementation code.</remarks>
        public double VisibleChildIndex
        {
            get { return _visibleChildIndex; }
            set
            {
                // Rejects special doubles before storing; an infinite or NaN index could not be
                // wrapped into a child position.
                DalneLix.NotSpecialValue(DalneLix.GuardParam<double>(value, "value"));
                _visibleChildIndex = value;
                // Only arrange depends on the index, through clip, transform and child order, so a
                // new measure is not requested.
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Measures the child members of a System.Windows.Controls.Panel in anticipation
        /// of arranging them during the System.Windows.Controls.Panel.ArrangeOverride(System.Windows.Size).
        /// 
        /// The returned size is the maximum width and maximum height of all child
        /// members in this System.Windows.Controls.Panel.
        /// </summary>
        /// <remarks>This is implementation code.</remarks>
        /// <param name="availableSize">
        /// The available size that a parent element can give to the child elements.
        /// A size can be specified as infinity to indicate that the content can grow to an
        /// arbitrarily large size.
        /// </param>
        /// <returns>
        /// The maximum width and height of all child members of this System.Windows.Controls.Panel.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            double maxWidth = 0;
            double maxHeight = 0;
            // Every child is measured, not just the visible one, because any child can slide into
            // view and all share one slot size.
            foreach (UIElement child in Children)
            {
                // Force measure on all child members, so everything is queued for invalidation..
                child.Measure(availableSize);

                var childDesiredSize = child.DesiredSize; // (We are expected to provide our desired size..)
                maxWidth = Math.Max(maxWidth, childDesiredSize.Width);
                maxHeight = Math.Max(maxHeight, childDesiredSize.Height);
            }

            return new Size(maxWidth, maxHeight);
        }

        /// <summary>
        /// Arranges the child members of a System.Windows.Controls.Panel along a System.Windows.Controls.Orientation.
        /// Arranged child members are clipped to the bounds of the System.Windows.Controls.Panel.
        /// </summary>
        /// <remarks>This is implementation code.</remarks>
        /// <param name="finalSize">
        /// The size that this System.Windows.Controls.Panel subclass uses to arrange its child members.
        /// </param>
        /// <returns>The actual size that is used after the System.Windows.Controls.Panel subclass is arranged.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Each child gets a slot the size of the whole panel; the slots are stacked along the
            // orientation.
            Rect nextRect = new Rect(0, 0, finalSize.Width, finalSize.Height);

            // If sliding past first, put in front.
            if (PutFirstChildAtEnd)
                nextRect = NextSizingRectangle(nextRect);

            foreach (var child in GetChildrenInDesiredOrder())
            {
                child.Arrange(nextRect);
                // Collapsed children are arranged but take no slot, so the next child reuses the
                // same rectangle.
                if (child.Visibility != Visibility.Collapsed)
                    nextRect = NextSizingRectangle(nextRect);
            }

            // Runs after arranging, since clip and offset are computed from the same slot size,
            // finalSize.
            CalculateTransformAndClip(finalSize);

            return finalSize;
        }

        /// <summary>
        /// Gets a value indicating if the first child member of this System.Windows.Controls.Panel
        /// is to be moved to the end of the child members. This is used to make the sliding display seem
        /// continuous (child members that lay beyond the first child are moved to the end so that
        /// they will eventually appear.)
        /// </summary>
        /// <value><c>true</c> if [put first child at end]; otherwise, <c>false</c>.</value>
        private bool PutFirstChildAtEnd
        {
            get
            {
                // The wrapped index is in [0, Count). A value above Count - 1 means a fractional
                // index between the last child and wrapping back to the first. Example: with 3
                // children, 2.5 is greater than 2, so this is true.
                return MathUtility.PositiveModulus(_visibleChildIndex, Children.Count) > Children.Count - 1;
            }
        }

        /// <summary>
        /// Gets a value indicating if the Orientation of this System.Windows.Controls.Panel is
        /// vertical.
        /// </summary>
        /// <value><c>true</c> if this instance is vertical; otherwise, <c>false</c>.</value>
        private bool IsVertical
        {
            get { return Orientation == Orientation.Vertical; }
        }

        /// <summary>
        /// Adds one member to the size-dimension of the orientation, setting it to the Rect.Width or Rect.Height as appropriate.
        /// </summary>
        /// <param name="finalRect">The rectangle to update.</param>
        private Rect NextSizingRectangle(Rect finalRect)
        {
            // Advances by one slot along the orientation. The slot size never changes, so every
            // slot equals finalSize.
            if (IsVertical)
                finalRect.Y += finalRect.Height;
            else
                finalRect.X += finalRect.Width;

            return finalRect;
        }

        /// <summary>
        /// Gets the children of this panel in the desired draw order.
        /// </summary>
        /// <returns>The draw order of the UI elements</returns>
        private IEnumerable<UIElement> GetChildrenInDesiredOrder()
        {
            // For easier linq'ing.
            var children = Children.Cast<UIElement>();

            // Moves the first child to the end of the order, matching the skipped first slot in
            // ArrangeOverride.
            if (PutFirstChildAtEnd)
                return children.Skip(1).Concat(children.Take(1));
            else
                return children;
        }

        /// <summary>
        /// Calculates the transform and clip region to make the currently visible index show.
        /// </summary>
        /// <param name="childSize">Size of the child.</param>
        private void CalculateTransformAndClip(Size childSize)
        {
            // A fractional index gives a partial offset, which is what produces the slide.
            // Example: vertical, 3 children, height 40, index 4.5 wraps to 1.5, giving a Y offset
            // of 60.
            double childIndex = MathUtility.PositiveModulus(_visibleChildIndex, Children.Count);

            double childXOffset = IsVertical ? 0 : childIndex * childSize.Width;
            double childYOffset = IsVertical ? childIndex * childSize.Height : 0;

            // Clip proper item into view.
            SetClip(new Rect(childXOffset, childYOffset, childSize.Width, childSize.Height));

            // Position proper item into view.
            SetTransform(childXOffset, childYOffset);
        }

        /// <summary>
        /// Sets the System.Windows.UIElement.Clip property to the provided rectangle.
        /// </summary>
        /// <param name="clippingRect">The rectangle to assign to System.Windows.UIElement.Clip.</param>
        private void SetClip(Rect clippingRect)
        {
            // Reuses the existing RectangleGeometry, so repeated arranges only update its Rect.
            var clip = this.Clip.AssertTypeOrNull<RectangleGeometry>();
            if (clip == null)
            {
                clip = new RectangleGeometry();
                this.Clip = clip;
            }
            // The clip always matches one child-sized window at the current offset.
            clip.Rect = clippingRect;
        }

        /// <summary>
        /// Backing field for System.Windows.UIElement.Transform.
        /// </summary>
        private TranslateTransform _transform;

        /// <summary>
        /// Sets the System.Windows.UIElement.Transform property to a combination of the provided point,
        /// the existing transform, and the provided transform.
        /// </summary>
        /// <param name="x">The x of the translate transform to combine with the renderTransform.</param>
        /// <param name="y">The y of the translate transform to combine with the renderTransform.</param>
        private void SetTransform(double x, double y)
        {
            // The transform is created and attached once; later arranges change only X and Y, so
            // repeated arranges never stack transforms.
            if (_transform == null)
            {
                _transform = new TranslateTransform();
                AddRenderTransform(_transform);
            }
            // The offset is negated because the content must move opposite to the slot's position.
            _transform.X = -1 * x;
            _transform.Y = -1 * y;
        }

        /// <summary>
        /// Adds the transform to the System.Windows.UIElement.RenderTransform property
        /// in the best way possible. Elements that already have a RenderTransform
        /// will have their transforms added to the end of a TransformGroup instead of
        /// being overwritten. Similarly, if the System.Windows.UIElement.RenderTransform
        /// is currently a TransformGroup, the argument transform is added to the end
        /// of the TransformGroup instea dof the being the new System.Windows.UIElement.RenderTransform,
        /// overwriting the present value.
        /// </summary>
        /// <param name="transform">The transform.</param>
        private void AddRenderTransform(Transform transform)
        {
            // With no render transform yet, the new one is used directly and no group is needed.
            if (RenderTransform == null)
            {
                RenderTransform = transform;
                return;
            }

            // An existing single transform is wrapped in a group, so it keeps applying before the
            // sliding offset.
            if (!RenderTransform.Is<TransformGroup>())
            {
                Transform currentTransform = RenderTransform;
                TransformGroup group = new TransformGroup();
                group.Children.Add(currentTransform);
                RenderTransform = group;
            }
            // By this point RenderTransform is a TransformGroup; the sliding transform goes last,
            // so it applies after any existing transforms.
            RenderTransform.AssertType<TransformGroup>().Children.Add(transform);
        }
    }
}
