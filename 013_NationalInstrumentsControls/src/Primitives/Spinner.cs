using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Contains a side by side increase/decrease set of buttons.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Spinner : Control
    {
        /// <summary>
        /// AffectsMeasure because the ratio decides the width taken for a given height; the
        /// validator rejects negative values and special values such as NaN and infinity.
        /// </summary>
        public static readonly DependencyProperty AspectRatioProperty = DependencyProperty.Register(
            nameof(AspectRatio), typeof(double), typeof(Spinner),
            new FrameworkPropertyMetadata(0.5d, FrameworkPropertyMetadataOptions.AffectsMeasure),
            DependencyPropertyCallbacks.IsNotNegativeOrSpecialValue<double>);

        public static readonly DependencyProperty IncreaseCommandProperty = DependencyProperty.Register(
            nameof(IncreaseCommand), typeof(ICommand), typeof(Spinner), new PropertyMetadata(null));

        public static readonly DependencyProperty DecreaseCommandProperty = DependencyProperty.Register(
            nameof(DecreaseCommand), typeof(ICommand), typeof(Spinner), new PropertyMetadata(null));

        public static readonly DependencyProperty IncreaseContentProperty = DependencyProperty.Register(
            nameof(IncreaseContent), typeof(object), typeof(Spinner), new PropertyMetadata(null));

        public static readonly DependencyProperty DecreaseContentProperty = DependencyProperty.Register(
            nameof(DecreaseContent), typeof(object), typeof(Spinner), new PropertyMetadata(null));

        public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.Register(
            nameof(ContentTemplate), typeof(DataTemplate), typeof(Spinner), new PropertyMetadata(null));

        public static readonly DependencyProperty ButtonStyleProperty = DependencyProperty.Register(
            nameof(ButtonStyle), typeof(Style), typeof(Spinner), new PropertyMetadata(null));

        /// <summary>
        /// The spinner itself is not a tab stop, so keyboard focus skips to its buttons or
        /// neighbours.
        /// </summary>
        static Spinner()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Spinner), new FrameworkPropertyMetadata(typeof(Spinner)));
            // Turned off here so it applies to every Spinner by default, while an explicit local
            // value still overrides it.
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(Spinner), new FrameworkPropertyMetadata(false));
        }

        /// <summary>
        /// The ratio between the two buttons.
        /// </summary>
        public double AspectRatio
        {
            get { return (double)GetValue(AspectRatioProperty); }
            set { SetValue(AspectRatioProperty, value);  }
        }

        /// <summary>
        /// The ICommand to trigger on increase.
        /// </summary>
        public ICommand IncreaseCommand
        {
            get { return (ICommand)GetValue(IncreaseCommandProperty); }
            set { SetValue(IncreaseCommandProperty, value); }
        }

        /// <summary>
        /// The ICommand to trigger on decrease.
        /// </summary>
        public ICommand DecreaseCommand
        {
            get { return (ICommand) GetValue(DecreaseCommandProperty);}
            set { SetValue(DecreaseCommandProperty, value);}
        }

        /// <summary>
        /// The content to display for the increase button.
        /// </summary>
        public object IncreaseContent
        {
            get { return GetValue(IncreaseContentProperty); }
            set { SetValue(IncreaseContentProperty, value); }
        }

        /// <summary>
        /// The content to display for the decrease button.
        /// </summary>
        public object DecreaseContent
        {
            get { return GetValue(DecreaseContentProperty); }
            set { SetValue(DecreaseContentProperty, value); }
        }

        /// <summary>
        /// The ContentTempalte to display for the buttons.
        /// </summary>
        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate) GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }

        /// <summary>
        /// The Button style to apply to the increase/decrese buttons.
        /// </summary>
        public Style ButtonStyle
        {
            get { return (Style) GetValue(ButtonStyleProperty); }
            set { SetValue(ButtonStyleProperty, value); }
        }

        /// <summary>
        /// <see cref="FrameworkElement.MeasureOverride"/>
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            // An unbounded height cannot drive the aspect ratio, so a height borrowed from earlier
            // siblings stands in for it.
            var restrictedSize = availableSize;

            if (double.IsInfinity(restrictedSize.Height))
            {
                restrictedSize.Height = CalculateMaxHeightAmongSiblingsBeforeThisSpinner();
            }

            // Clamped both before and after the base measure so children are offered a box of the
            // right shape and the reported size never breaks the ratio either.
            RestrictSizeToAspectRatio(ref restrictedSize, availableSize, AspectRatio);
            var desiredSize = base.MeasureOverride(restrictedSize);
            RestrictSizeToAspectRatio(ref desiredSize, availableSize, AspectRatio);

            return desiredSize;
        }

        /// <summary>
        /// <see cref="FrameworkElement.ArrangeOverride"/>
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Arrange applies the same clamp so the final layout matches what measure reported.
            var size = finalSize;
            RestrictSizeToAspectRatio(ref size, finalSize, AspectRatio);
            var finalArrangedSize = base.ArrangeOverride(size);
            return finalArrangedSize;
        }

        /// <summary>
        /// Width is capped by height times ratio, then height by width over ratio, both within the
        /// container. Ratio 0.5 with height 20 in a 100 by 20 box gives width 10 and height 20. A
        /// ratio of zero skips the second division, so height stays as given within the container
        /// height.
        /// </summary>
        private static void RestrictSizeToAspectRatio(ref Size restrictedSize, Size containingSize, double aspectRatio)
        {
            restrictedSize.Width = Math.Min(containingSize.Width, restrictedSize.Height * aspectRatio);
            restrictedSize.Height = Math.Min(containingSize.Height, aspectRatio == 0 ? restrictedSize.Height : restrictedSize.Width / aspectRatio);
        }

        private double CalculateMaxHeightAmongSiblingsBeforeThisSpinner()
        {
            // VisualTreeHelper.GetParent is used here since LogicalTree does not contain siblings,
            // thus LogicalTreeHelper only retrieves this Spinner.
            var parent = VisualTreeHelper.GetParent(this) as Panel;
            // Without a Panel parent, or with no parent at all, the sibling list is empty and the
            // height ends up infinite.
            var siblings = parent.GetValueOrDefault(p => p.Children.Cast<UIElement>()) ?? Enumerable.Empty<UIElement>();

            // Only grab the siblings BEFORE this spinner. Since all of the spinner's siblings
            // will also include this spinner, there will be a circular dependency if we try to grab the maximum
            // desired height for all siblings.
            var siblingsBeforeSpinner = siblings.TakeWhile(sibling => sibling != this).ToArray();
            // TextBoxes before the spinner are held apart because they may not be measured yet and
            // would report no height.
            var siblingsBeforeSpinnerThatArentMeasured = siblingsBeforeSpinner.OfType<TextBox>().ToArray();

            // Elements reporting zero height are ignored, so unmeasured siblings cannot pull the
            // maximum down to zero.
            var maxHeight = MaxDesiredHeightOrNull(siblingsBeforeSpinner.Except(siblingsBeforeSpinnerThatArentMeasured));
            // Measuring the TextBoxes happens only when no other sibling supplied a height, which
            // keeps extra layout passes to a minimum.
            if (!maxHeight.HasValue)
            {
                // Non-measured textboxes also contribute to the height of the greater combobox control.
                // However, they are not desired until measured, thus we need to move them above the measure
                // call of the max sibling.
                siblingsBeforeSpinnerThatArentMeasured.ForEach(sibling => sibling.Measure(MathUtility.InfiniteSize));

                maxHeight = MaxDesiredHeightOrNull(siblingsBeforeSpinnerThatArentMeasured);
            }

            // Sibling controls (textboxes) are not restricted and will not draw height info.
            // If there are no measured siblings, expand based on its parent height, or bound to the text height
            return maxHeight ?? double.PositiveInfinity;
        }

        /// <summary>
        /// Returns null for an empty sequence or when every height is zero, because Max over
        /// nullable values skips nulls and yields null when none are left.
        /// </summary>
        private static double? MaxDesiredHeightOrNull(IEnumerable<UIElement> elements)
        {
            return elements
                .Select(e => (double?)e.DesiredSize.Height)
                .Where(height => height != 0)
                .Max();
        }
    }
}
