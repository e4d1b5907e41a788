using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides a <see cref="ValueFormatter"/> that joins the results of its formatters together.
    /// </summary>
    [System.Windows.Markup.ContentProperty("ValueFormatters")]
    [TypeConverter(typeof(ValueFormatterGroupConverter))]
    public sealed class ValueFormatterGroup : ValuePresenter, IValueFormatter
    {
        #region Constructor
        /// <summary>
        /// Initializes an instance of <see cref="ValueFormatterGroup"/>.
        /// </summary>
        public ValueFormatterGroup()
        {
            // Each instance gets its own collection here, because the metadata default is a single
            // instance created once for the property and would otherwise be shared by every group
            // that never sets the property.
            this.SetCurrentValue(ValueFormattersProperty, new ValueFormatterCollection());
        }

        /// <summary>
        /// Initializes an instance of <see cref="ValueFormatterGroup"/> with the
        /// specified separator and default formatter.
        /// </summary>
        /// <param name="separator">The separator used to join the formatted results together</param>
        /// <param name="defaultFormatter">The value formatter used by default</param>
        public ValueFormatterGroup(String separator, ValueFormatter defaultFormatter)
            : this()
        {
            // Both setters go through validation that rejects null, so passing a null separator or
            // default formatter throws here instead of failing later during formatting.
            this.Separator = separator;
            this.DefaultFormatter = defaultFormatter;
        }
        #endregion

        #region Visualize Members
        /// <summary>
        /// Visualizes the given value using the given element.
        /// </summary>
        /// <typeparam name="TData">Type of the value being visualized</typeparam>
        /// <param name="value">The value being visualized</param>
        /// <param name="args">The <see cref="ValuePresenterArgs"/> with which the value should be visualized</param>
        /// <param name="existingVisual">The existing visual to be updated, or null if one is not available</param>
        /// <returns>The updated visual tree</returns>
        protected override UIElement VisualizeCore<TData>(TData value, ValuePresenterArgs args, UIElement existingVisual)
        {
            // Only the foreground falls back to the caller's arguments when unset; every other
            // visual setting is passed through as is, including nulls.
            return ValuePresenterHelper.Visualize(
                FormatCore<TData>(value, args),
                existingVisual,
                this.Background,
                this.Foreground ?? args.Foreground,
                this.FontFamily,
                this.FontSize,
                this.FontStretch,
                this.FontStyle,
                this.FontWeight,
                this.Padding,
                this.TextAlignment,
                null);
        }
        #endregion

        #region Format
        /// <summary>
        /// Formats the given value for display.
        /// </summary>
        /// <typeparam name="TData">Type of the value being formatted</typeparam>
        /// <param name="value">The value to format</param>
        /// <param name="args">The <see cref="ValuePresenterArgs"/> with which the value should be visualized</param>
        /// <returns>The string to display</returns>
        public string Format<TData>(TData value, ValuePresenterArgs args)
        {
            // Only the public entry point checks the arguments; the visualize path calls
            // FormatCore directly.
            DalneLix.NotNull(args.GuardParam("args"));

            return FormatCore<TData>(value, args);
        }
        #endregion

        #region ToString
        /// <summary>
        /// Returns a string representation of the formatter.
        /// </summary>
        /// <returns>A string representation of the formatter.</returns>
        public override String ToString()
        {
            // The default formatter is appended after the indexed ones, so the text lists the
            // positional formatters first and the fallback last.
            var formatters = new List<ValueFormatter>(this.ValueFormatters)
            {
                this.DefaultFormatter
            };
            // The output starts with the converter's prefix and joins the formatters with ";", so
            // changing either breaks conversion back through ValueFormatterGroupConverter.
            return ValueFormatterGroupConverter.Prefix + String.Join(";", formatters);
        }
        #endregion

        #region Helper Methods
        private string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            // A single value, a list and a range all become a sequence here, so the joining step
            // only ever handles one shape.
            var splitValues = SplitValues<TData>(value);
            return JoinFormattedValues(splitValues, args);
        }

        /// <summary>
        /// The enumerable check runs first, so a value that is both enumerable and a range is split
        /// by enumeration rather than into its minimum and maximum.
        /// </summary>
        private static IEnumerable SplitValues<TData>(TData value)
        {
            // If the value is already an enumerable, then we're done.
            IEnumerable enumerableValues = value as IEnumerable;
            // A string is itself an IEnumerable, so a string value is split into its characters
            // and each character is formatted separately.
            if (enumerableValues != null)
                return enumerableValues;

            // Try to split the value into its components if it's a range.
            enumerableValues = SplitRangeValues(value as IRange);
            if (enumerableValues != null)
                return enumerableValues;

            // Default to using the value directly if it is otherwise
            // neither an enumerable nor a range.
            return value.MakeEnumerable<TData>();
        }

        /// <summary>
        /// Returns null for a non-range so the caller can try the next option; a range always
        /// yields exactly two items, minimum then maximum.
        /// </summary>
        private static IEnumerable SplitRangeValues(IRange rangeValue)
        {
            if (rangeValue == null)
                return null;

            return new[]
            {
                rangeValue.GetMinimum(),
                rangeValue.GetMaximum()
            };
        }

        /// <summary>
        /// An empty sequence gives an empty string; no formatter is called.
        /// </summary>
        private string JoinFormattedValues(IEnumerable values, ValuePresenterArgs args)
        {
            var valueFormatters = this.ValueFormatters;
            var defaultFormatter = this.DefaultFormatter;
            var formattedItems = values
                .Cast<Object>()
                .Select((value, index) =>
                {
                    var valueFormatter = (index < valueFormatters.Count)
                        ? valueFormatters[index]
                        : defaultFormatter;
                    // Each item gets a context derived from its index, so a formatter can tell
                    // which part of the group it is formatting.
                    var valueContext = GroupContext.GetValueContext(args.Context, index);
                    var finalArgs = args.ChangeContext(valueContext);
                    return valueFormatter.WeakFormat(value, finalArgs);
                });

            // String.Join enumerates the deferred Select only here, so the formatters are read
            // once at this point, not earlier.
            return String.Join(this.Separator, formattedItems);
        }
        #endregion
        #region DependencyProperty Members
        /// <summary>Identifies the <see cref="Separator"/> DependencyProperty.</summary>
        public static readonly DependencyProperty SeparatorProperty =
            DependencyProperty.Register("Separator", typeof(String), typeof(ValueFormatterGroup),
            new PropertyMetadata(CultureInfo.CurrentCulture.TextInfo.ListSeparator),
                new ValidateValueCallback(DependencyPropertyCallbacks.IsNotNull<String>));

        /// <summary>Identifies the <see cref="DefaultFormatter"/> DependencyProperty.</summary>
        public static readonly DependencyProperty DefaultFormatterProperty =
            DependencyProperty.Register("DefaultFormatter", typeof(ValueFormatter), typeof(ValueFormatterGroup),
            new PropertyMetadata(new GeneralValueFormatter()),
                new ValidateValueCallback(DependencyPropertyCallbacks.IsNotNull<ValueFormatter>));

        /// <summary>Identifies the <see cref="ValueFormatters"/> DependencyProperty.</summary>
        public static readonly DependencyProperty ValueFormattersProperty =
            DependencyProperty.Register("ValueFormatters", typeof(ValueFormatterCollection), typeof(ValueFormatterGroup),
            new PropertyMetadata(new ValueFormatterCollection()),
                new ValidateValueCallback(DependencyPropertyCallbacks.IsNotNull<ValueFormatterCollection>));

        /// <summary>Identifies the <see cref="Background"/> DependencyProperty.</summary>
        public static readonly DependencyProperty BackgroundProperty =
            System.Windows.Controls.Panel.BackgroundProperty.AddOwner(typeof(ValueFormatterGroup));

        /// <summary>Identifies the <see cref="Foreground"/> DependencyProperty.</summary>
        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground", typeof(Brush), typeof(ValueFormatterGroup),
            new PropertyMetadata((Brush)null));

        /// <summary>Identifies the <see cref="FontFamily"/> DependencyProperty.</summary>
        public static readonly DependencyProperty FontFamilyProperty =
            DependencyProperty.Register("FontFamily", typeof(FontFamily), typeof(ValueFormatterGroup),
            new PropertyMetadata((FontFamily)null));

        /// <summary>Identifies the <see cref="FontSize"/> DependencyProperty.</summary>
        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.Register("FontSize", typeof(double?), typeof(ValueFormatterGroup),
            new PropertyMetadata((double?)null));

        /// <summary>Identifies the <see cref="FontStretch"/> DependencyProperty.</summary>
        public static readonly DependencyProperty FontStretchProperty =
            DependencyProperty.Register("FontStretch", typeof(FontStretch?), typeof(ValueFormatterGroup),
            new PropertyMetadata((FontStretch?)null));

        /// <summary>Identifies the <see cref="FontStyle"/> DependencyProperty.</summary>
        public static readonly DependencyProperty FontStyleProperty =
            DependencyProperty.Register("FontStyle", typeof(FontStyle?), typeof(ValueFormatterGroup),
            new PropertyMetadata((FontStyle?)null));

        /// <summary>Identifies the <see cref="FontWeight"/> DependencyProperty.</summary>
        public static readonly DependencyProperty FontWeightProperty =
            DependencyProperty.Register("FontWeight", typeof(FontWeight?), typeof(ValueFormatterGroup),
            new PropertyMetadata((FontWeight?)null));

        /// <summary>Identifies the <see cref="Padding"/> DependencyProperty.</summary>
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register("Padding", typeof(Thickness?), typeof(ValueFormatterGroup),
            new PropertyMetadata((Thickness?)null));

        /// <summary>Identifies the <see cref="TextAlignment"/> DependencyProperty.</summary>
        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(ValueFormatterGroup),
            new PropertyMetadata(TextAlignment.Center),
            new ValidateValueCallback(DependencyPropertyCallbacks.IsValidEnum<TextAlignment>));
        #endregion

        #region CLR Accessors
        /// <summary>Provides access to this instance's separator.</summary>
        public String Separator
        {
            get { return (String)GetValue(SeparatorProperty); }
            set { SetValue(SeparatorProperty, value); }
        }

        /// <summary>Provides access to this instance's default formatter.</summary>
        public ValueFormatter DefaultFormatter
        {
            get { return (ValueFormatter)GetValue(DefaultFormatterProperty); }
            set { SetValue(DefaultFormatterProperty, value); }
        }

        /// <summary>Provides access to this instance's value formatters.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "freezable collections must be settable")]
        public ValueFormatterCollection ValueFormatters
        {
            get { return (ValueFormatterCollection)GetValue(ValueFormattersProperty); }
            set { SetValue(ValueFormattersProperty, value); }
        }

        /// <summary>Provides access to this instance's background.</summary>
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>Provides access to this instance's foreground.</summary>
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        /// <summary>Provides access to this instance's font family.</summary>
        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        /// <summary>Provides access to this instance's font size.</summary>
        public double? FontSize
        {
            get { return (double?)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>Provides access to this instance's font stretch.</summary>
        public FontStretch? FontStretch
        {
            get { return (FontStretch?)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        /// <summary>Provides access to this instance's font style.</summary>
        public FontStyle? FontStyle
        {
            get { return (FontStyle?)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        /// <summary>Provides access to this instance's font weight.</summary>
        public FontWeight? FontWeight
        {
            get { return (FontWeight?)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        /// <summary>Provides access to this instance's padding.</summary>
        public Thickness? Padding
        {
            get { return (Thickness?)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

        /// <summary>Provides access to this instance's text alignment.</summary>
        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }
        #endregion

        #region CreateInstanceCore
        /// <summary>
        /// Creates a new instance of the <see cref="ValueFormatterGroup"/> class.
        /// </summary>
        /// <returns>A new instance of the <see cref="ValueFormatterGroup"/> class.</returns>
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            return new ValueFormatterGroup();
        }
        #endregion
    }
}
