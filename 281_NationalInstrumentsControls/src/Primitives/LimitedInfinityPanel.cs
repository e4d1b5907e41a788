namespace NationalInstruments.Controls.Primitives
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Defines an area in which child elements that have infinite constraints can be arranged. The panel is similar to an
    /// infinity panel but allows for one of the children dimensions to constrain the other. For example, if
    /// there is an element that has an infinite width with its height constrained to a value, its width will be the same as its height. The same
    /// is done for elements that have an infinite height.
    /// </summary>
    public sealed class LimitedInfinityPanel : Panel
    {
        /// <summary>
        /// Identifies the <see cref="LimitedInfinityPanel.PreferredWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PreferredWidthProperty =
            DependencyProperty.Register("PreferredWidth", typeof(double), typeof(LimitedInfinityPanel), new PropertyMetadata(double.PositiveInfinity, PreferredWidthChangedShim));

        /// <summary>
        /// Identifies the <see cref="LimitedInfinityPanel.PreferredHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PreferredHeightProperty =
            DependencyProperty.Register("PreferredHeight", typeof(double), typeof(LimitedInfinityPanel), new PropertyMetadata(double.PositiveInfinity, PreferredHeightChangedShim));

        /// <summary>
        /// Identifies the <see cref="LimitedInfinityPanel.BaseSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BaseSizeProperty =
            DependencyProperty.Register("BaseSize", typeof(double), typeof(LimitedInfinityPanel), new PropertyMetadata(1.0, BaseSizeChangedShim));
        
        /// <summary>
        /// Identifies the <see cref="LimitedInfinityPanel.ScaledSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaledSizeProperty =
            DependencyProperty.Register("ScaledSize", typeof(double), typeof(LimitedInfinityPanel), new PropertyMetadata(1.0, ScaledSizeChangedShim));

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static LimitedInfinityPanel()
        {
        }

        /// <summary>
        /// Gets or sets the base preferred width for child elements in this panel. This is not guaranteed as <see cref="LimitedInfinityPanel.MeasureOverride"/>
        /// will accept a desired size that is smaller (this is required to respect <see cref="LimitedInfinityPanel.PreferredHeight"/>).
        /// </summary>
        [System.ComponentModel.Category("Layout")]
        public double PreferredWidth
        {
            get { return (double)GetValue(PreferredWidthProperty); }
            set { SetValue(PreferredWidthProperty, value); }
        }

        private static void PreferredWidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (LimitedInfinityPanel)d;
            source.InvalidateMeasure();
        }
        
        /// <summary>
        /// Gets or sets the base preferred height for child elements in this panel. This is not guaranteed as <see cref="LimitedInfinityPanel.MeasureOverride"/>
        /// will accept a desired size that is smaller (this is required to respect <see cref="LimitedInfinityPanel.PreferredWidth"/>).
        /// </summary>
        [System.ComponentModel.Category("Layout")]
        public double PreferredHeight
        {
            get { return (double)GetValue(PreferredHeightProperty); }
            set { SetValue(PreferredHeightProperty, value); }
        }

        private static void PreferredHeightChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (LimitedInfinityPanel)d;
            source.InvalidateMeasure();
        }

        /// <summary>
        /// Gets the original size of the control before Silverlight applied a scaling factor.
        /// This is used in conjunction with <see cref="LimitedInfinityPanel.ScaledSize"/> to
        /// obtain the change in scale caused by this transformation.
        /// </summary>
        [System.ComponentModel.Category("Layout")]
        public double BaseSize
        {
            get { return (double)GetValue(BaseSizeProperty); }
            set { SetValue(BaseSizeProperty, value); }
        }

        private static void BaseSizeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (LimitedInfinityPanel)d;
            source.InvalidateMeasure();
        }

        /// <summary>
        /// Gets the size of the control after being scaled by Silverlight. This is used in conjunction with
        /// <see cref="LimitedInfinityPanel.BaseSize"/> to obtain the change in scale caused by this transformation.
        /// </summary>
        [System.ComponentModel.Category("Layout")]
        public double ScaledSize
        {
            get { return (double)GetValue(ScaledSizeProperty); }
            set { SetValue(ScaledSizeProperty, value); }
        }

        private static void ScaledSizeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (LimitedInfinityPanel)d;
            source.InvalidateMeasure();
        }

        /// <summary>
        /// Provides the behavior for the Measure pass of Silverlight layout. Classes can override this method to
        /// define their own Measure pass behavior.
        /// </summary>
        /// <param name="constraint">The size that this object can be equal to. The object will not be given more space than the passed value.</param>
        /// <returns>
        /// The size that this object determines it needs.
        /// </returns>
        protected override Size MeasureOverride(Size constraint)
        {
            //First determine the current scale.
            var scale = ScaledSize / BaseSize;
            // Scaling is applied after the ratio step: with BaseSize 1, ScaledSize 1.5 and
            // PreferredWidth 100, the width floor used below is 150. A BaseSize of zero gives an
            // infinite or NaN scale.
            var scaledWidth = PreferredWidth * scale;
            var scaledHeight = PreferredHeight * scale;

            var widthNaN = double.IsInfinity(constraint.Width);
            var heightNaN = double.IsInfinity(constraint.Height);
            // Despite its name, this flag is true only when exactly one of the two constraint
            // dimensions is infinite; when both or neither are infinite, no ratio fix-up is
            // applied.
            var bothNaN = (heightNaN != widthNaN);

            //Evaluate the constraint and if it expects a dimension to be limited by the other evaluate it and apply the limit.
            if (bothNaN)
            {
                // If either preferred dimension is infinite there is no finite ratio, so the
                // infinite constraint is replaced with the finite preferred value where one
                // exists, and measuring then proceeds as if no dimension were limited by the
                // other.
                if (double.IsInfinity(this.PreferredHeight) || double.IsInfinity(this.PreferredWidth))
                {
                    //In situations where the preferred height is infinite it is possible to have the panel not be
                    //constrained to the desired preferred size ratio by both of the constraints, in this case we abort
                    //the constraint and just treat the infinity dimension as infinite after replacing the infinite
                    //width with the non-infinite width.
                    if (widthNaN)
                    {
                        if (!double.IsInfinity(this.PreferredWidth))
                        {
                            constraint = new Size(this.PreferredWidth, constraint.Height);
                        }
                    }
                    else
                    {
                        if (!double.IsInfinity(this.PreferredHeight))
                        {
                            constraint = new Size(constraint.Width, this.PreferredHeight);
                        }
                    }

                    // Clearing the flag makes the final size come from the children rather than
                    // from the rewritten constraint.
                    bothNaN = false;
                }
                else if (widthNaN)
                {
                    // The finite height drives the width. With PreferredWidth 200, PreferredHeight
                    // 100 and a height constraint of 50, the ratio is 2 and the constraint becomes
                    // 100 x 50.
                    var ratio = this.PreferredWidth / this.PreferredHeight;
                    constraint = new Size(constraint.Height * ratio, constraint.Height);
                    // The width is now finite, so the later preferred-width floor does not apply
                    // to it.
                    widthNaN = false;
                }
                else
                {
                    // This mirrors the branch above: with PreferredWidth 200, PreferredHeight 100
                    // and a width constraint of 80, the ratio is 0.5 and the constraint becomes 80
                    // x 40.
                    var ratio = this.PreferredHeight / this.PreferredWidth;
                    constraint = new Size(constraint.Width, constraint.Width * ratio);
                    heightNaN = false;
                }
            }

            var childMaxWidth = 0.0;
            var childMaxHeight = 0.0;

            //Determine if at least one of the preferred dimensions is set.
            var atLeastOneDimensionSet = false;
            // Null entries in Children are skipped here and in the second measure loop below.
            var children = Children.Cast<UIElement>().WhereNotNull();
            foreach (UIElement child in children)
            {
                child.Measure(constraint);
                childMaxWidth = Math.Max(childMaxWidth, child.DesiredSize.Width);
                childMaxHeight = Math.Max(childMaxHeight, child.DesiredSize.Height);
            }

            if (!double.IsInfinity(PreferredWidth))
            {
                // The scaled preferred size only raises the result in a dimension that is still
                // unbounded, and only when the children asked for less than it.
                if (widthNaN && childMaxWidth < scaledWidth)
                {
                    atLeastOneDimensionSet = true;
                    childMaxWidth = scaledWidth;
                }
            }

            if (!double.IsInfinity(PreferredHeight))
            {
                if (heightNaN && childMaxHeight < scaledHeight)
                {
                    atLeastOneDimensionSet = true;
                    childMaxHeight = scaledHeight;
                }
            }

            // When exactly one dimension was unbounded and both preferred values are finite, the
            // panel reports the ratio-derived constraint itself, whatever size the children asked
            // for.
            var desiredSize = bothNaN ? constraint : new Size(childMaxWidth, childMaxHeight);

            // Children are measured again at the enlarged size so that their DesiredSize matches
            // what the panel reports.
            if (atLeastOneDimensionSet)
                foreach (UIElement child in children)
                {
                    child.Measure(desiredSize);
                }

            return desiredSize;
        }

        /// <summary>
        /// Provides the behavior for the Arrange pass of Silverlight layout. Classes can override this method to
        /// define their own Arrange pass behavior.
        /// </summary>
        /// <param name="arrangeSize">The final area within the parent that this object should use to arrange itself
        /// and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            var rect = new Rect(0, 0, arrangeSize.Width, arrangeSize.Height);
            var children = Children.Cast<UIElement>().WhereNotNull();
            foreach (UIElement child in children)
            {
                // Every child gets the whole panel area at the origin, so children overlap rather
                // than being stacked.
                child.Arrange(rect);
            }

            return arrangeSize;
        }
    }
}
