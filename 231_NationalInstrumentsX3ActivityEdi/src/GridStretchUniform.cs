using System.Windows;
using System.Windows.Controls;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Custom Panel that behaves like a Grid, but stretches each element by an arbitrary ratio
    /// </summary>
    public class GridStretchUniform : Panel
    {
        /// <summary>
        /// This dependency property is set when the GridView is being used in the ActivityDesigner view.
        /// </summary>
        public static readonly DependencyProperty EditModeProperty = DependencyProperty.Register("EditMode",
            typeof (bool), typeof (GridStretchUniform), new PropertyMetadata(default(bool), OnRefresh));

        /// <summary>
        /// This dependency property is set when the activity designer is getting localization.
        /// In localization mode, the images need to be stretched uniformly.
        /// </summary>
        public static readonly DependencyProperty UniformModeProperty = DependencyProperty.Register("UniformMode",
            typeof (bool), typeof (GridStretchUniform), new PropertyMetadata(false, OnRefresh));

        /// <summary>
        /// Used to specify the ratio width to height when stretching elements in the UniformMode
        /// </summary>
        public static readonly DependencyProperty RatioWidthProperty = DependencyProperty.Register("RatioWidth",
            typeof (double), typeof (GridStretchUniform), new PropertyMetadata(1.0, OnRefresh));

        /// <summary>
        /// Specifies the minimum allowed width in UniformMode. This is used to set the minimum size of a GridPresenter
        /// </summary>
        public static readonly DependencyProperty MinRatioWidthProperty = DependencyProperty.Register("MinRatioWidth",
            typeof (double), typeof (GridStretchUniform), new PropertyMetadata(0.0, OnRefresh));

        /// <summary>
        /// Used to specify the ratio height to width when stretching elements in the UniformMode
        /// </summary>
        public static readonly DependencyProperty RatioHeightProperty = DependencyProperty.Register("RatioHeight",
            typeof (double), typeof (GridStretchUniform), new PropertyMetadata(1.0, OnRefresh));

        /// <summary>
        /// Specifies the minimum allowed height in UniformMode. This is used to set the minimum size of a GridPresenter
        /// </summary>
        public static readonly DependencyProperty MinRatioHeightProperty = DependencyProperty.Register("MinRatioHeight",
            typeof (double), typeof (GridStretchUniform), new PropertyMetadata(0.0, OnRefresh));

        /// <summary>
        /// This dependency property is set when the GridView is being used in the ActivityDesigner view.
        /// </summary>
        public bool EditMode
        {
            get
            {
                return (bool) GetValue(EditModeProperty);
            }
            set
            {
                SetValue(EditModeProperty, value);
            }
        }

        /// <summary>
        /// This dependency property is set when activity designer is getting localization.
        /// </summary>
        public bool UniformMode
        {
            get
            {
                return (bool) GetValue(UniformModeProperty);
            }
            set
            {
                SetValue(UniformModeProperty, value);
            }
        }

        /// <summary>
        /// Width of the ratio to use for UniformMode
        /// </summary>
        public double RatioWidth
        {
            get
            {
                return (double) GetValue(RatioWidthProperty);
            }
            set
            {
                SetValue(RatioWidthProperty, value);
            }
        }

        /// <summary>
        /// Used to specify the minimum allowed width in UniformMode
        /// </summary>
        public double MinRatioWidth
        {
            get
            {
                return (double) GetValue(MinRatioWidthProperty);
            }
            set
            {
                SetValue(MinRatioWidthProperty, value);
            }
        }

        /// <summary>
        /// Height of the ratio to use for UniformMode
        /// </summary>
        public double RatioHeight
        {
            get
            {
                return (double) GetValue(RatioHeightProperty);
            }
            set
            {
                SetValue(RatioHeightProperty, value);
            }
        }

        /// <summary>
        /// Used to specify the minimum allowed height in UniformMode
        /// </summary>
        public double MinRatioHeight
        {
            get
            {
                return (double) GetValue(MinRatioHeightProperty);
            }
            set
            {
                SetValue(MinRatioHeightProperty, value);
            }
        }

        /// <summary>
        /// Any change to the ratio, minimum or mode properties triggers a new measure and arrange.
        /// EditMode uses the same callback, so changing it alone also re-layouts.
        /// </summary>
        private static void OnRefresh(DependencyObject sender, 
            DependencyPropertyChangedEventArgs args)
        {
            ((GridStretchUniform)sender).Refresh();
        }

        private void Refresh()
        {
            InvalidateMeasure();
            InvalidateArrange();
        }

        /// <summary>
        /// Override of layout measure pass
        /// </summary>
        /// <param name="availableSize">Available size that this element can give to child elements</param>
        /// <returns>The size that this element determines it needs during layout, based on its calculations of child
        /// element sizes</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // in not UniformMode, treat as normal grid and stretch the images to the mesaured property
            if (!UniformMode || EditMode)
            {
                var measuredBounds = new Size();

                foreach (UIElement child in Children)
                {
                    // Each child gets the full available size, and the panel reports the largest
                    // desired width and height among them. With no children it reports 0 by 0.
                    child.Measure(new Size(availableSize.Width, availableSize.Height));
                    measuredBounds.Width = System.Math.Max(measuredBounds.Width, child.DesiredSize.Width);
                    measuredBounds.Height = System.Math.Max(measuredBounds.Height, child.DesiredSize.Height);
                }

                return measuredBounds;
            }
            else
            {
                var measuredBounds = new Size();
                // This is the width that fits the available height at the given ratio, even though
                // it is named newHeight. For example, height 300 with ratio 4:3 gives
                // floor(300/3*4) = 400.
                var newHeight = System.Math.Floor(availableSize.Height/RatioHeight*RatioWidth);

                // This is the height that fits the available width, even though it is named
                // newWidth. For example, width 600 with ratio 4:3 gives floor(600/4*3) = 450.
                var newWidth =System.Math.Floor( availableSize.Width/RatioWidth*RatioHeight);

                // This is true when the available width is no larger than the width implied by the
                // height, so width is the limiting side. For example, 600 <= 400 is false, so the
                // other branch fits to height.
                if (System.Math.Min(availableSize.Width, newHeight) == availableSize.Width)
                {
                    // The width is recomputed from the floored height so that both sides keep the
                    // ratio after rounding down.
                    measuredBounds.Width = System.Math.Floor(newWidth / RatioHeight * RatioWidth);
                    measuredBounds.Height = newWidth;
                }
                else
                {
                    X3Log.DebugLog.Assert(System.Math.Min(availableSize.Height, newWidth) == availableSize.Height,
                        "Warning: Math.Min(availableSize.Height, newHeight) != availableSize.Height");
                    // The size is fitted to the height: 400 by floor(400/4*3) = 300 in the
                    // example.
                    measuredBounds.Width = newHeight;
                    measuredBounds.Height = System.Math.Floor(newHeight / RatioWidth * RatioHeight);
                }

                // If either side falls below its minimum, both minimums are used together. The
                // result then follows the minimums, not the ratio.
                if (measuredBounds.Width < MinRatioWidth || measuredBounds.Height < MinRatioHeight)
                {
                    measuredBounds.Width = MinRatioWidth;
                    measuredBounds.Height = MinRatioHeight;
                }

                foreach (UIElement child in Children)
                {
                    // Children are measured with exactly the fitted box, not the available size,
                    // so they stretch to the ratio.
                    child.Measure(new Size(measuredBounds.Width, measuredBounds.Height));
                }

                return measuredBounds;
            }
        }

        /// <summary>
        /// Override of arrange layout pass
        /// </summary>
        /// <param name="finalSize">Final size of the elements to render</param>
        /// <returns>The finalSize passed in, does not use this info</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in Children)
            {
                // Every child is placed at the origin and given the whole final size, overlapping
                // the others like cells of a one-cell Grid.
                child.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
            }
            return finalSize;
        }
    }
}
