using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using System.ComponentModel;
using NationalInstruments.Controls.Converters;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Converts object to a text representation.
    /// </summary>
    [TypeConverter(typeof(ValueFormatterConverter))]
    public abstract partial class ValueFormatter : ValuePresenter, IValueFormatter
    {
        /// <summary>
        /// Each property has its own revert flag, so a revert in one callback cannot hide a genuine
        /// change to another property.
        /// </summary>
        private bool _privateBackingFieldForProperty_Background_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_Foreground_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_FontFamily_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_FontSize_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_FontStretch_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_FontStyle_RevertingDependencyPropertyChange_SL;
        private bool _privateBackingFieldForProperty_FontWeight_RevertingDependencyPropertyChange_SL;
        /// <summary>
        /// Builds per-type delegates for FormatInternal, in the same way as the visualize maker in
        /// ValuePresenter.
        /// </summary>
        private static readonly IGenericMaker<Func<ValueFormatter, object, ValuePresenterArgs, string>> _formatInternalMaker;

        /// <summary>
        /// Identifies the <see cref="Background"/> dependency property.
        /// </summary>	
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(
            "Background",
            typeof(Brush),
            typeof(ValueFormatter),
            new PropertyMetadata(
                null,
                BackgroundChangedShim
                ));

        /// <summary>
        /// Runs after the new value is already stored, so rejecting a change means writing the old
        /// value back.
        /// </summary>
        private static void BackgroundChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = (ValueFormatter)d;
            // Returns early for the callback raised by the revert below, so the revert neither
            // recurses nor announces a change.
            if (owner._privateBackingFieldForProperty_Background_RevertingDependencyPropertyChange_SL) return;

            // Once frozen, any assignment is rolled back before the guard fails, so the stored
            // brush stays the one that was frozen.
            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_Background_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(BackgroundProperty, e.OldValue);
                owner._privateBackingFieldForProperty_Background_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(owner, "this")
                    .Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", owner);
            }
            // Detaches from the old brush and attaches to the new one. This way, edits inside the
            // current brush, not just replacing it, raise SubpropertyChanged. Skipping the detach
            // would keep reporting changes of a brush that is no longer used.
            e.OldValue.SafeSubpropertyChanged(owner.BackgroundSubpropertyChanged_SL, false);
            e.NewValue.SafeSubpropertyChanged(owner.BackgroundSubpropertyChanged_SL, true);
            // Raised for every accepted change. After Freeze the handler list is null, so nobody
            // is notified.
            owner.OnSubpropertyChanged();
        }


        /// <summary>
        /// Reports a change inside the attached brush as a change of this formatter.
        /// </summary>
        private void BackgroundSubpropertyChanged_SL(object sender, System.EventArgs e)
        {
            OnSubpropertyChanged();
        }
        /// <summary>
        /// Indicates the background brush.
        /// </summary>
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Foreground"/> dependency property.
        /// </summary>	
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register(
            "Foreground",
            typeof(Brush),
            typeof(ValueFormatter),
            new PropertyMetadata(
                null,
                ForegroundChangedShim
                ));

        /// <summary>
        /// Follows the same rollback-then-guard order as Background. The previous brush is detached
        /// only after that check.
        /// </summary>
        private static void ForegroundChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = (ValueFormatter)d;
            if (owner._privateBackingFieldForProperty_Foreground_RevertingDependencyPropertyChange_SL) return;

            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_Foreground_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(ForegroundProperty, e.OldValue);
                owner._privateBackingFieldForProperty_Foreground_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(owner, "this")
                    .Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", owner);
            }
            // Watching the brush catches in-place edits, such as a color change, that do not
            // replace the Foreground value.
            e.OldValue.SafeSubpropertyChanged(owner.ForegroundSubpropertyChanged_SL, false);
            e.NewValue.SafeSubpropertyChanged(owner.ForegroundSubpropertyChanged_SL, true);
            owner.OnSubpropertyChanged();
        }


        private void ForegroundSubpropertyChanged_SL(object sender, System.EventArgs e)
        {
            OnSubpropertyChanged();
        }
        /// <summary>
        /// Sets the foreground for the formatted value.
        /// </summary>
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="FontFamily"/> dependency property.
        /// </summary>	
        public static readonly DependencyProperty FontFamilyProperty = DependencyProperty.Register(
            "FontFamily",
            typeof(FontFamily),
            typeof(ValueFormatter),
            new PropertyMetadata(
                null,
                FontFamilyChangedShim
                ));

        /// <summary>
        /// FontFamily is only rolled back or announced. Unlike the two brushes, it is not watched
        /// for changes inside the value.
        /// </summary>
        private static void FontFamilyChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = (ValueFormatter)d;
            if (owner._privateBackingFieldForProperty_FontFamily_RevertingDependencyPropertyChange_SL) return;

            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_FontFamily_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(FontFamilyProperty, e.OldValue);
                owner._privateBackingFieldForProperty_FontFamily_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(owner, "this")
                    .Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", owner);
            }
            owner.OnSubpropertyChanged();
        }
        /// <summary>
        /// Sets the font family for the formatted value.
        /// </summary>
        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="FontSize"/> dependency property.
        /// </summary>	
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register(
            "FontSize",
            typeof(double?),
            typeof(ValueFormatter),
            new PropertyMetadata(
                null,
                FontSizeChangedShim
                ));

        /// <summary>
        /// The property is nullable so that the null default means no size is set on this
        /// formatter, which is distinct from any real size.
        /// </summary>
        private static void FontSizeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = (ValueFormatter)d;
            if (owner._privateBackingFieldForProperty_FontSize_RevertingDependencyPropertyChange_SL) return;

            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_FontSize_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(FontSizeProperty, e.OldValue);
                owner._privateBackingFieldForProperty_FontSize_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(owner, "this")
                    .Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", owner);
            }
            owner.OnSubpropertyChanged();
        }
        /// <summary>
        /// Sets the font size for the formatted value.
        /// </summary>
        public double? FontSize
        {
            get { return (double?)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="FontStretch"/> dependency property.
        /// </summary>	
        public static readonly DependencyProperty FontStretchProperty = DependencyProperty.Register(
            "FontStretch",
            typeof(FontStretch?),
            typeof(ValueFormatter),
            new PropertyMetadata(
                null,
                FontStretchChangedShim
                ));

        /// <summary>
        /// Nullable like FontSize, so the stretch can stay unset.
        /// </summary>
        private static void FontStretchChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = (ValueFormatter)d;
            if (owner._privateBackingFieldForProperty_FontStretch_RevertingDependencyPropertyChange_SL) return;

            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_FontStretch_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(FontStretchProperty, e.OldValue);
                owner._privateBackingFieldForProperty_FontStretch_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(owner, "this")
                    .Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", owner);
            }
            owner.OnSubpropertyChanged();
        }
        /// <summary>
        /// Sets the font stretch for the formatted value.
        /// </summary>
        public FontStretch? FontStretch
        {
            get { return (FontStretch?)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="FontStyle"/> dependency property.
        /// </summary>	
        public static readonly DependencyProperty FontStyleProperty = DependencyProperty.Register(
            "FontStyle",
            typeof(FontStyle?),
            typeof(ValueFormatter),
            new PropertyMetadata(
                null,
                FontStyleChangedShim
                ));

        /// <summary>
        /// The frozen check and revert flag work as for the other font properties.
        /// </summary>
        private static void FontStyleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = (ValueFormatter)d;
            if (owner._privateBackingFieldForProperty_FontStyle_RevertingDependencyPropertyChange_SL) return;

            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_FontStyle_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(FontStyleProperty, e.OldValue);
                owner._privateBackingFieldForProperty_FontStyle_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(owner, "this")
                    .Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", owner);
            }
            owner.OnSubpropertyChanged();
        }
        /// <summary>
        /// Sets the font style for the formatted value.
        /// </summary>
        public FontStyle? FontStyle
        {
            get { return (FontStyle?)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="FontWeight"/> dependency property.
        /// </summary>	
        public static readonly DependencyProperty FontWeightProperty = DependencyProperty.Register(
            "FontWeight",
            typeof(FontWeight?),
            typeof(ValueFormatter),
            new PropertyMetadata(
                null,
                FontWeightChangedShim
                ));

        /// <summary>
        /// A null weight means the formatter does not set one.
        /// </summary>
        private static void FontWeightChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = (ValueFormatter)d;
            if (owner._privateBackingFieldForProperty_FontWeight_RevertingDependencyPropertyChange_SL) return;

            if (owner.IsFrozen)
            {
                owner._privateBackingFieldForProperty_FontWeight_RevertingDependencyPropertyChange_SL = true;
                owner.SetValue(FontWeightProperty, e.OldValue);
                owner._privateBackingFieldForProperty_FontWeight_RevertingDependencyPropertyChange_SL = false;
                DalneLix.GuardValue(owner, "this")
                    .Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", owner);
            }
            owner.OnSubpropertyChanged();
        }
        /// <summary>
        /// Sets the font weight for the formatted value.
        /// </summary>
        public FontWeight? FontWeight
        {
            get { return (FontWeight?)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        /// <summary>
        /// Freezes all of the properties on a <see cref="ValuePresenter"/>.
        /// </summary>
        /// <remarks>
        /// This should be overridden by derived classes, and it should freeze all of the properties.
        /// </remarks>
        protected override void FreezeProperties()
        {
            // Keeps the base chain intact so freezing in every class of the hierarchy runs.
            base.FreezeProperties();
            // Only the two brushes receive a freeze call. The font properties receive none.
            Background.SafeFreeze();
            Foreground.SafeFreeze();
        }
        /// <summary>
        /// Calls the protected virtual method specialized for the value's type.
        /// </summary>
        /// <typeparam name="TData">Type of variable holding <paramref name="value"/>.</typeparam>
        /// <param name="value">The value to present using the <see cref="ValuePresenter"/>.</param>
        /// <param name="args">Additional arguments passed for the presentation.</param>
        /// <param name="existingVisual">An existing visual to recycle.</param>
        /// <returns>A <see cref="UIElement"/> that serves as presentation for the given value.</returns>
        protected override UIElement VisualizeCore<TData>(TData value, ValuePresenterArgs args, UIElement existingVisual)
        {
            // The text is formatted before the visual is built. An unset Foreground falls back to
            // args.Foreground. Background and the font values are passed even when null.
            var formattedText = FormatCore<TData>(value, args);
            var result = ValueFormatterHelper.Visualize(
                formattedText,
                existingVisual,
                Background,
                Foreground ?? args.Foreground,
                FontFamily,
                FontSize,
                FontStretch,
                FontStyle,
                FontWeight);
            ApplyPadding(result);
            // A formatter that decorates its text (a radix subscript) writes the text block's content itself.
            var setFormattedValue = SetFormattedValue;
            if (setFormattedValue != null && result is System.Windows.Controls.TextBlock textBlock)
            {
                setFormattedValue(textBlock, formattedText);
            }

            return result;
        }

        /// <summary>
        /// Gets the action that writes a formatted value into a text block, or null to show the plain text.
        /// </summary>
        internal virtual Action<System.Windows.Controls.TextBlock, string> SetFormattedValue => null;

        /// <summary>
        /// Gets a key that is equal for formatters that format values alike.
        /// </summary>
        internal override MultiValueKey Description => (_description ?? (_description = GetDescriptionCore())).Value;

        /// <summary>
        /// Returns a key that is equal for formatters that format values alike: by default, their type and string form.
        /// </summary>
        /// <returns>The key.</returns>
        protected virtual MultiValueKey GetDescriptionCore()
        {
            return new MultiValueKey(GetType(), ToString());
        }

        /// <summary>
        /// Tells that a setting of the formatter changed how it formats values.
        /// </summary>
        protected internal void InvalidateDescription()
        {
            _description = null;
            OnSubpropertyChanged();
        }

        private MultiValueKey? _description;


        /// <summary>
        /// Formats the data based on the type of the data.
        /// </summary>
        /// <typeparam name="TData">Type of data to format.</typeparam>
        /// <param name="value">Value to format.</param>
        /// <param name="args">Object that participates in formatting the value.</param>
        /// <returns>The formatted value as a string.</returns>
        public string Format<TData>(TData value, ValuePresenterArgs args)
        {
            // args is required. value may be null.
            DalneLix.NotNull(DalneLix.GuardParam(args, "args"));

            return FormatCore<TData>(value, args);
        }

        /// <summary>Formats a value whose type is known only at run time.</summary>
        internal string WeakFormat(object value, ValuePresenterArgs args)
        {
            return FormatInternal(value, args);
        }

        internal string FormatInternal(object value, ValuePresenterArgs args)
        {
            // Chooses TData from the runtime type of value rather than from object, so FormatCore
            // receives the specialized type.
            var formatter = _formatInternalMaker.Make(ConversionUtility.GetType(value));
            return formatter(this, value, args);
        }

        /// <summary>
        /// Static form whose parameters match the maker's delegate (formatter, value, args).
        /// </summary>
        private static string FormatInternal<TData>(ValueFormatter formatter, TData value, ValuePresenterArgs args)
        {
            return formatter.FormatCore<TData>(value, args);
        }

        /// <summary>
        /// Converts an object to its string representation.
        /// </summary>
        /// <typeparam name="TData">Type of the object to convert.</typeparam>
        /// <param name="value">Object or number to convert.</param>
        /// <param name="args">Additional information to use in conversion.</param>
        /// <returns>String representation of the number in the current format</returns>
        protected abstract string FormatCore<TData>(TData value, ValuePresenterArgs args);

        /// <summary>
        /// Converts the string representation of an object to its 
        /// object representation.
        /// </summary>        
        /// <param name="value">String containing the value to convert.</param>
        /// <param name="args">Object that participates in the parsing operation.</param>
        /// <returns>Object represented by the string.</returns>
        /// <exception cref="FormatException"><paramref name="value"/> does not represent an object.</exception>
        public abstract TData Parse<TData>(string value, ValuePresenterArgs args);

        /// <summary>
        /// Converts the string representation of an object to its 
        /// object representation.
        /// </summary>
        /// <typeparam name="TData">Type of the object to parse.</typeparam>
        /// <param name="value">String representation of the object.</param>
        /// <param name="args">Object that participates in the parsing operation.</param>
        /// <param name="parsedValue">When this method returns, contains the object equivalent of the string 
        /// representation of object contained in <paramref name="value"/>.</param>
        /// <returns>true if <paramref name="value"/> was parsed successfully; otherwise, false.</returns>                
        public abstract bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue);
    }
}
