using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Panel that positions its child according to RelativeMargin property.
    /// </summary>
    public sealed class RelativeMarginPanel : Panel
    {
        /// <summary>
        /// Identifies the <see cref="RelativeMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeMarginProperty =
            DependencyProperty.Register(
                "RelativeMargin",
                typeof(Thickness),
                typeof(RelativeMarginPanel),
                new PropertyMetadata(default(Thickness), RelativeMarginChangedShim));

        static RelativeMarginPanel()
        {
        }
        
        /// <summary>
        /// Gets or sets a Thickness whose sides are fractions of the panel's size, used as the margin around the children.
        /// </summary>
        [Category("Layout")]
        public Thickness RelativeMargin
        {
            get { return (Thickness)GetValue(RelativeMarginProperty); }
            set { SetValue(RelativeMarginProperty, value); }
        }

        private static void RelativeMarginChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RelativeMarginPanel source = (RelativeMarginPanel)d;
            source.InvalidateMeasure();
        }

        /// <summary>Initializes a new instance of the <see cref="RelativeMarginPanel" /> class.</summary>
        public RelativeMarginPanel()
        {
            // Layout rounding would snap the fractional offsets and sizes computed here to whole
            // pixels.
            UseLayoutRounding = false;
        }
        #region Relative margin scaling

        internal static Size GetSizeFactor(Thickness relativeMargin)
        {
            // Each side's fraction is halved before subtracting. For example, Left 0.2 and Right
            // 0.2 give 1 - 0.2 = 0.8 of the width for the children. The result is floored at 0.
            var widthFactor = Math.Max(0, 1 - ((relativeMargin.Left + relativeMargin.Right) * .5));
            var heightFactor = Math.Max(0, 1 - ((relativeMargin.Top + relativeMargin.Bottom) * 0.5));
            return new Size(widthFactor, heightFactor);
        }

        internal static Size ScaleDownByRelativeMargin(Size original, Size factor)
        {
            var width = original.Width * factor.Width;
            var height = original.Height * factor.Height;
            return new Size(width, height);
        }

        internal static Size ScaleUpByRelativeMargin(double actualWidth, double actualHeight, Size factor, Size availableSize)
        {
            // A zero factor means the relative margin leaves no room for the children,
            // so the available size is used instead.
            if (0 == factor.Width || 0 == factor.Height)
            {
                return availableSize;
            }

            // Inverts the scale-down, so a child wanting 80 px at a factor of 0.8 asks for 100 px
            // from the parent.
            var width = actualWidth / factor.Width;
            var height = actualHeight / factor.Height;
            return new Size(width, height);
        }
        #endregion

        /// <summary>
        /// Measures the children of the panel within the area left by the relative margin.
        /// </summary>
        /// <param name="availableSize">The available size that has been given by the parent element.</param>
        /// <returns>The desired size of the panel after measurement.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            return MeasureInternal(availableSize, false);
        }

        internal Size MeasureInternal(Size availableSize, bool isTest)
        {
            var sizeFactor = GetSizeFactor(RelativeMargin);

            // The name keeps its existing spelling.
            var sizeSubstractMargin = ScaleDownByRelativeMargin(availableSize, sizeFactor);
            double desiredWidth, desiredHeight;
            if (isTest)
            {
                // The test path skips the children and reports the scaled-down size, so scaling up
                // returns roughly the available size.
                desiredWidth = sizeSubstractMargin.Width;
                desiredHeight = sizeSubstractMargin.Height;
            }
            else
            {
                desiredWidth = desiredHeight = 0;
                foreach (var child in Children.OfType<UIElement>())
                {
                    child.Measure(sizeSubstractMargin);
                    // The largest child sets the desired size in each direction independently,
                    // because all children share one rectangle.
                    desiredHeight = Math.Max(desiredHeight, child.DesiredSize.Height);
                    desiredWidth = Math.Max(desiredWidth, child.DesiredSize.Width);
                }
            }
            return ScaleUpByRelativeMargin(desiredWidth, desiredHeight, sizeFactor, availableSize);
        }

        private static double GetLeft(double horizontalMargin, Thickness relativeMargin)
        {
            var totalRelative = relativeMargin.Left + relativeMargin.Right;
            // When both sides are zero there is no free space to divide, and this avoids a
            // division by zero.
            if (0 == totalRelative)
            {
                return 0;
            }

            // The free space is divided in proportion to the two sides. For example, 40 px with
            // Left 0.3 and Right 0.1 gives 30 px on the left.
            var left = horizontalMargin * relativeMargin.Left / totalRelative;
            return left;
        }

        private static double GetTop(double verticalMargin, Thickness relativeMargin)
        {
            var totalRelative = relativeMargin.Top + relativeMargin.Bottom;
            if (0 == totalRelative)
            {
                return 0;
            }

            var top = verticalMargin * relativeMargin.Top / totalRelative;
            return top;
        }

        /// <summary>
        /// Arranges the children of the panel within the area left by the relative margin.
        /// </summary>
        /// <param name="finalSize">The final size given by the parent element.</param>
        /// <returns>The size used by the panel.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect rectUnusedWhenNotTest;
            return ArrangeInternal(finalSize, false, out rectUnusedWhenNotTest);
        }

        internal Size ArrangeInternal(Size finalSize, bool isTest, out Rect elementRect)
        {
            var relativeMargin = RelativeMargin;
            var sizeFactor = GetSizeFactor(relativeMargin);

            var sizeSubstractMargin = ScaleDownByRelativeMargin(finalSize, sizeFactor);
            var left = GetLeft(finalSize.Width - sizeSubstractMargin.Width, relativeMargin);
            var top = GetTop(finalSize.Height - sizeSubstractMargin.Height, relativeMargin);
            elementRect = new Rect(left, top, sizeSubstractMargin.Width, sizeSubstractMargin.Height);
            if (!isTest)
            {
                foreach (var child in Children.OfType<UIElement>())
                {
                    // Every child gets the same rectangle, so children overlap rather than stack.
                    child.Arrange(elementRect);
                }
            }

            // The panel always claims the whole final size, whatever the children use.
            return finalSize;
        }
    }
}
