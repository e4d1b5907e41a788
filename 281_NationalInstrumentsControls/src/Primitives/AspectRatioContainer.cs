using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Container Control used to maintain the aspect ratio of its children.
    /// </summary>
    /// <remarks>
    /// If <see cref="Panel.Children"/> contains more than one element, they will be overlaid on top of each other.
    /// </remarks>
    public sealed class AspectRatioContainer : Panel
    {
        /// <summary>Identifies the AspectRatio DependencyProperty.</summary>
        public static readonly DependencyProperty AspectRatioProperty =
            DependencyProperty.Register("AspectRatio", typeof(double), typeof(AspectRatioContainer),
            new FrameworkPropertyMetadata((double)1, FrameworkPropertyMetadataOptions.AffectsMeasure),
                new ValidateValueCallback(DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>));

        /// <summary>Identifies the RelativePadding DependencyProperty.</summary>
        public static readonly DependencyProperty RelativePaddingProperty =
            DependencyProperty.Register(
                "RelativePadding",
                typeof(Thickness),
                typeof(AspectRatioContainer),
                new FrameworkPropertyMetadata(default(Thickness), FrameworkPropertyMetadataOptions.AffectsMeasure),
                new ValidateValueCallback(RelativePaddingValidate));

        /// <summary>
        /// Provides access to the aspect ratio of this instance.
        /// </summary>
        public double AspectRatio
        {
            get { return (double)GetValue(AspectRatioProperty); }
            set { SetValue(AspectRatioProperty, value); }
        }

        /// <summary>
        /// Provides access to the relative padding of this instance.
        /// </summary>
        public Thickness RelativePadding
        {
            get { return (Thickness)GetValue(RelativePaddingProperty); }
            set { SetValue(RelativePaddingProperty, value); }
        }

        /// <summary>Measures the area needed by the <see cref="AspectRatioContainer"/>
        /// and its children.</summary>
        /// <param name="availableSize">The total size available to this container.</param>
        /// <returns>The size of the desired space.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Cache our aspect ratio and relative padding
            var aspectRatio = this.AspectRatio;
            // Both values are read once so that one measure pass uses a consistent pair.
            var relativePadding = this.RelativePadding;

            // Determine an initial target space size
            var adjustedSize = GetDownAdjustedRect(
                GetDownAdjustedSize(availableSize, aspectRatio),
                relativePadding).Size;
            
            // Measure the children against that target size
            var desiredSize = default(Size);
            // All children are measured against the same inner size and overlap, so the desired
            // size is the largest of them in each dimension, not the sum.
            foreach (UIElement child in this.Children)
            {
                // The inner size can be infinite when the available size is infinite; StretchSize
                // then keeps the child's own size instead of stretching to infinity.
                child.Measure(adjustedSize);

                // Get the largest desired size among the children
                desiredSize = desiredSize.Max(child.DesiredSize);
            }

            // Allow children to stretch if we've been asked to do so
            var stretchedDesiredSize = new Size(
                StretchSize(
                    desiredSize.Width,
                    this.HorizontalAlignment == HorizontalAlignment.Stretch,
                    adjustedSize.Width),
                StretchSize(
                    desiredSize.Height,
                    this.VerticalAlignment == VerticalAlignment.Stretch,
                    adjustedSize.Height));

            // Determine our target size from the largest child desired size
            return GetUpAdjustedSize(stretchedDesiredSize, aspectRatio, relativePadding);
        }
        
        /// <summary>Arranges the content of the <see cref="AspectRatioContainer"/>
        /// and its children.</summary>
        /// <param name="finalSize">The size eventually given to this container.</param>
        /// <returns>The size this container will actually use.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Determine the total area available to the children
            var aspectRatio = this.AspectRatio;
            var relativePadding = this.RelativePadding;
            // Arrange repeats the measure calculation on the final size, so the container reports
            // only the aspect-fitted size, which can be smaller than the size it was given.
            var adjustedSize = GetDownAdjustedSize(finalSize, aspectRatio);
            var adjustedRect = GetDownAdjustedRect(adjustedSize, relativePadding);

            // Arrange the children within that area
            foreach (var obj in this.Children)
            {
                ((UIElement)obj).Arrange(adjustedRect);
            }
            // The padded rectangle is used only for the children; the unpadded fitted size is
            // returned.
            return adjustedSize;
        }

        /// <summary>
        /// Gives the largest box of the given ratio inside the size: 300x100 at ratio 2 gives width
        /// min(300, 200) = 200 and a size of 200x100.
        /// </summary>
        private static Size GetDownAdjustedSize(Size size, double aspectRatio)
        {
            // Size the container before the children accounting for aspect ratio
            var dimension = Math.Min(size.Width, size.Height * aspectRatio);

            // The ratio is validated to be positive and finite, so this division never divides by
            // zero.
            return new Size(dimension, dimension / aspectRatio);
        }

        /// <summary>
        /// Padding is a fraction of the fitted size: 200x100 with a left of 0.1 and a right of 0.1
        /// gives x = 20 and a width of 200 * 0.8 = 160.
        /// </summary>
        private static Rect GetDownAdjustedRect(Size adjustedSize, Thickness relativePadding)
        {
            var width = adjustedSize.Width;
            var height = adjustedSize.Height;
            var horizontalPadding = relativePadding.Left + relativePadding.Right;
            // Validation keeps each sum below 1, so the inner width and height stay positive.
            var verticalPadding = relativePadding.Top + relativePadding.Bottom;
            return new Rect(
                width * relativePadding.Left,
                height * relativePadding.Top,
                width * (1 - horizontalPadding),
                height * (1 - verticalPadding));
        }

        /// <summary>
        /// This is the inverse of the padding and ratio steps, giving the outer size that yields
        /// the children's size after padding.
        /// </summary>
        private static Size GetUpAdjustedSize(Size size, double aspectRatio, Thickness relativePadding)
        {
            // Now accounting for aspect ratio, size the container external to the children
            var horizontalPadding = relativePadding.Left + relativePadding.Right;
            var verticalPadding = relativePadding.Top + relativePadding.Bottom;
            // With a width of 160 and a horizontal padding of 0.2, this gives 160 / 0.8 = 200; a
            // sum of 1 would divide by zero, which validation prevents.
            var adjustedSize = new Size(size.Width / (1 - horizontalPadding), size.Height / (1 - verticalPadding));

            // Pull out largest dimension and return container size
            // Adjust for aspect ratio if necessary
            var dimension = Math.Max(adjustedSize.Width, (adjustedSize.Height * aspectRatio));

            // Max enlarges the smaller dimension to match the ratio, so the container never cuts
            // into a child's desired size.
            return new Size(dimension, dimension / aspectRatio);
        }

        private static double StretchSize(double size, bool stretch, double stretchSize)
        {
            // An infinite target means the space has no bound, so stretching falls back to the
            // measured size.
            return stretch && !Double.IsInfinity(stretchSize)
                ? stretchSize
                : size;
        }

        private static bool RelativePaddingValidate(object baseValue)
        {
            var relativePadding = baseValue.AssertType<Thickness>();

            // Each pair must total less than 1; equal to or above 1 would leave no room or a
            // negative inner size and would make the up-adjustment divide by zero or flip its
            // sign. Negative values are not rejected.
            return (relativePadding.Left + relativePadding.Right) < 1
                && (relativePadding.Top + relativePadding.Bottom) < 1;
        }
    }
}
