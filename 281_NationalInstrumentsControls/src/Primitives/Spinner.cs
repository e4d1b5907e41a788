using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Provides the logic for a numeric spinner control.  This class does not derived from <see cref="ButtonBase"/> due to the default control template of this class containing buttons.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Spinner : Control
    {
        /// <summary>Defines the <see cref="AspectRatio"/> property that specifies how rectangular this spinner is.</summary>
        public static readonly DependencyProperty AspectRatioProperty = DependencyProperty.Register(
            nameof(AspectRatio),
            typeof(double),
            typeof(Spinner),
            new FrameworkPropertyMetadata(0.5, FrameworkPropertyMetadataOptions.AffectsMeasure),
            DependencyPropertyCallbacks.IsNotNegativeOrSpecialValue<double>);

        /// <summary>Defines the <see cref="IncreaseCommand"/> property.</summary>
        public static readonly DependencyProperty IncreaseCommandProperty = DependencyProperty.Register(
            nameof(IncreaseCommand),
            typeof(ICommand),
            typeof(Spinner),
            new PropertyMetadata(null));

        /// <summary>Defines the <see cref="DecreaseCommand"/> property.</summary>
        public static readonly DependencyProperty DecreaseCommandProperty = DependencyProperty.Register(
            nameof(DecreaseCommand),
            typeof(ICommand),
            typeof(Spinner),
            new PropertyMetadata(null));

        /// <summary>Defines the <see cref="IncreaseCommandParameter"/> property.</summary>
        public static readonly DependencyProperty IncreaseCommandParameterProperty = DependencyProperty.Register(
            nameof(IncreaseCommandParameter),
            typeof(object),
            typeof(Spinner),
            new PropertyMetadata(null));

        /// <summary>Defines the <see cref="DecreaseCommandParameter"/> property.</summary>
        public static readonly DependencyProperty DecreaseCommandParameterProperty = DependencyProperty.Register(
            nameof(DecreaseCommandParameter),
            typeof(object),
            typeof(Spinner),
            new PropertyMetadata(null));

        /// <summary>Defines the <see cref="IncreaseContent"/> property.</summary>
        public static readonly DependencyProperty IncreaseContentProperty = DependencyProperty.Register(
            nameof(IncreaseContent),
            typeof(object),
            typeof(Spinner),
            new PropertyMetadata(null));

        /// <summary>Defines the <see cref="DecreaseContent"/> property.</summary>
        public static readonly DependencyProperty DecreaseContentProperty = DependencyProperty.Register(
            nameof(DecreaseContent),
            typeof(object),
            typeof(Spinner),
            new PropertyMetadata(null));

        /// <summary>Defines the <see cref="ContentTemplate"/> property.</summary>
        public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.Register(
            nameof(ContentTemplate),
            typeof(DataTemplate),
            typeof(Spinner),
            new PropertyMetadata(null));

        /// <summary>Defines the <see cref="ButtonStyle"/> property.</summary>
        public static readonly DependencyProperty ButtonStyleProperty = DependencyProperty.Register(
            nameof(ButtonStyle),
            typeof(Style),
            typeof(Spinner),
            new PropertyMetadata(null));

        /// <summary>Gets or sets the aspect ratio of this control.  The default is 0.5.</summary>
        /// <returns>The ratio of width to height of this control.</returns>
        public double AspectRatio
        {
            get { return (double)GetValue(AspectRatioProperty); }
            set { SetValue(AspectRatioProperty, value); }
        }

        /// <summary>Gets or sets the command that increases the value of <see cref="ValueContainer.Value"/>.</summary>
        /// <returns>The command for the "increase" button.</returns>
        public ICommand IncreaseCommand
        {
            get { return (ICommand)GetValue(IncreaseCommandProperty); }
            set { SetValue(IncreaseCommandProperty, value); }
        }

        /// <summary>Gets or sets the command that decreases the value of <see cref="ValueContainer.Value"/>.</summary>
        /// <returns>The command for the "decrease" button.</returns>
        public ICommand DecreaseCommand
        {
            get { return (ICommand)GetValue(DecreaseCommandProperty); }
            set { SetValue(DecreaseCommandProperty, value); }
        }

        /// <summary>Gets or sets the parameter passed to the <see cref="IncreaseCommand"/>.</summary>
        /// <returns>The parameter passed to the increase command.</returns>
        public object IncreaseCommandParameter
        {
            get { return GetValue(IncreaseCommandParameterProperty); }
            set { SetValue(IncreaseCommandParameterProperty, value); }
        }

        /// <summary>Gets or sets the parameter passed to the <see cref="DecreaseCommand"/>.</summary>
        /// <returns>The parameter passed to the decrease command.</returns>
        public object DecreaseCommandParameter
        {
            get { return GetValue(DecreaseCommandParameterProperty); }
            set { SetValue(DecreaseCommandParameterProperty, value); }
        }

        /// <summary>Gets or sets the content of the "increase" button.</summary>
        /// <returns>The content of the increase button.  The content is arbitrary, but is typically either a string or a <see cref="Path"/>.</returns>
        public object IncreaseContent
        {
            get { return GetValue(IncreaseContentProperty); }
            set { SetValue(IncreaseContentProperty, value); }
        }

        /// <summary>Gets or sets the content of the "decrease" button.</summary>
        /// <returns>The content of the decrease button.  The content is arbitrary, but is typically either a string or a <see cref="Path"/>.</returns>
        public object DecreaseContent
        {
            get { return GetValue(DecreaseContentProperty); }
            set { SetValue(DecreaseContentProperty, value); }
        }

        /// <summary>Gets or sets a <see cref="DataTemplate"/> that is used to display <see cref="ValueContainer{TValue}.Value"/>.</summary>
        /// <returns>The <see cref="DataTemplate"/> which is used to display the <see cref="ValueContainer.Value"/>.</returns>
        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }

        /// <summary>Gets or sets the style applied to buttons in this control.</summary>
        /// <returns>The style.  If it is null, no style is applied to the buttons.</returns>
        public Style ButtonStyle
        {
            get { return (Style)GetValue(ButtonStyleProperty); }
            set { SetValue(ButtonStyleProperty, value); }
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static Spinner()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Spinner), new FrameworkPropertyMetadata(typeof(Spinner)));
            // The Spinner itself is skipped by tab navigation.
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(Spinner), new FrameworkPropertyMetadata(false));
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            var sizeToUse = constraint;
            // Infinite height is available, for example, in a horizontal stack. Borrowing the
            // tallest earlier sibling's height keeps neighbouring spinners the same height. With
            // MinHeight 10 and a sibling TextBox 23 high, the measured height is 23.
            if (double.IsInfinity(sizeToUse.Height))
            {
                // need to get the height from a sibling Spinner, so that we are the same height as the largest Spinner
                var height = GetSiblingHeight();
                sizeToUse.Height = Math.Max(MinHeight, height.NotSpecialValueOrDefault(0));
            }

            // Shaping the constraint before measuring makes the template measure at the ratio.
            // With height 20, ratio 0.5 and constraint width 100, the result is width 10 and
            // height 20.
            ApplyAspectRatio(ref sizeToUse, constraint, AspectRatio);
            var desiredSize = base.MeasureOverride(sizeToUse);
            // The template's desired size may break the ratio, so it is reshaped from its own
            // height. The original constraint still caps both dimensions.
            ApplyAspectRatio(ref desiredSize, constraint, AspectRatio);
            return desiredSize;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var arrangeBoundsToUse = arrangeBounds;
            // Arrange uses the same rule, so the content is laid out at the ratio even when the
            // slot is wider.
            ApplyAspectRatio(ref arrangeBoundsToUse, arrangeBounds, AspectRatio);
            return base.ArrangeOverride(arrangeBoundsToUse);
        }

        /// <summary>
        /// Adjust the <paramref name="size"/> to conform to the <paramref name="aspectRatio"/> given the <paramref
        /// name="constraint"/>.
        /// </summary>
        /// <param name="size">The size to adjust.</param>
        /// <param name="constraint">The constraint to use when applying the aspect ratio.</param>
        /// <param name="aspectRatio">The aspect ratio to apply.</param>
        private static void ApplyAspectRatio(ref Size size, Size constraint, double aspectRatio)
        {
            // Width follows height, then height is recomputed from the capped width, so a narrow
            // constraint shrinks both. With height 40, ratio 0.5 and constraint width 15, width
            // becomes 15 and height becomes 30, if the height constraint allows it.
            size.Width = Math.Min(constraint.Width, size.Height * aspectRatio);
            size.Height = Math.Min(constraint.Height, aspectRatio == 0 ? size.Height : size.Width / aspectRatio);
        }

        /// <summary>
        /// Gets the height of the siblings which are above me. If there are no siblings with a non-zero desired
        /// height, this method returns <see cref="double.PositiveInfinity"/>.
        /// </summary>
        /// <returns>The desired height. May return <see cref="double.PositiveInfinity"/></returns>
        private double GetSiblingHeight()
        {
            var parent = VisualTreeHelper.GetParent(this) as Panel;
            var children = parent?.Children.Cast<UIElement>() ?? Enumerable.Empty<UIElement>();
            // "Above" means earlier in the panel's Children order; TakeWhile stops at this
            // instance. Without a Panel parent the set is empty and the result is positive
            // infinity.
            var childrenAbove = new HashSet<UIElement>(children.TakeWhile(sibling => sibling != this));
            var height = GetLargestNonZeroHeight(childrenAbove);
            return height ?? double.PositiveInfinity;
        }

        /// <summary>Gets the desired height of the largest element.</summary>
        /// <param name="elements">The elements to search.</param>
        /// <returns>The desired height of the largest element, or null if there are no elements with a non-zero desired height.</returns>
        private static double? GetLargestNonZeroHeight(IEnumerable<UIElement> elements)
        {
            // Max over nullable values skips nulls and returns null for an empty or all-null
            // sequence, which becomes the infinity fallback.
            return elements.Select(GetNonZeroHeight).Max();
        }

        /// <summary>Gets the desired height of an element, or null if its height is zero.</summary>
        /// <param name="element">The element to measure.</param>
        /// <returns>The height, or null.</returns>
        private static double? GetNonZeroHeight(UIElement element)
        {
            // measure a TextBox with an infinite size so that its desired height is up to date
            if (element is TextBox)
            {
                // A sibling TextBox is measured here so its DesiredSize is current. Other siblings
                // contribute their last measured size, which may be zero if they have not been
                // measured yet.
                element.Measure(MathUtility.InfiniteSize);
            }

            double height = element.DesiredSize.Height;
            // An exact zero is excluded, so collapsed or not-yet-measured siblings cannot pull the
            // borrowed height down to zero.
            return MathUtility.IsExactly(height, 0) ? (double?)null : height;
        }
    }
}
