/*
 * Builds and caches per-thread default formatters for value types, draws formatted text into
 * reusable text blocks, and shows or parses values as offsets from a configured source data start.
 * Default presenters are looked up by data type and culture in a thread-static map. The map's
 * factory binds the generic CreateDefaultPresenters to the requested type and tags each result
 * with that type. Visualize reuses a DrawableTextBlock and keeps the style arguments it last
 * applied in an attached property, so repeat calls only touch properties that changed. The
 * Try...WithSourceDataStart extensions fetch a start value, pick a cached OffsetWrapper for the
 * data and start types, and run the presenter or formatter on start plus offset while a ZeroValue
 * entry sits in args.Data; parsing runs the other way.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Helper class for working with presenters.
    /// </summary>
    internal static class ValuePresenterHelper
    {
        /// <summary>
        /// One frozen GeneralValueFormatter shared across threads, unlike the thread-static default
        /// presenters below.
        /// </summary>
        public static readonly ValueFormatter DefaultValueFormatter = new GeneralValueFormatter().SafeFreeze();
        /// <summary>
        /// ThreadStatic fields start out null on every thread, so the DefaultPresenters getter
        /// creates this map lazily rather than through an initializer. Entries are keyed by data
        /// type and culture and hold the display presenter and the edit formatter.
        /// </summary>
        [ThreadStatic]
        private static LazyLocalMap<Pair<Type, CultureInfo>, Pair<ValueFormatter, ValueFormatter>>
            _defaultPresenters;

        /// <summary>
        /// The lambda only names the generic method; Make(type) returns a delegate for
        /// CreateDefaultPresenters with TData set to that type. Caching is disabled on the maker,
        /// and DefaultPresenters caches the created pairs per thread instead.
        /// </summary>
        private static readonly IGenericMaker<Func<CultureInfo, Pair<ValueFormatter, ValueFormatter>>>
            _getDefaultPresentersMaker = GenericMemberUtility
            .CreateMethodMaker<CultureInfo, Pair<ValueFormatter, ValueFormatter>>(
            () => CreateDefaultPresenters<object>(null))
            .DisableCaching();

        // pure strings that are not localized
        internal static readonly string ZeroValue = LocalizationHelpers.NotLocalized("Zero Value");
        /// <summary>
        /// Text shown in place of a value when the offset cannot be computed, in
        /// OffsetWrapper.Visualize and Format.
        /// </summary>
        internal const string InvalidValueFallback = "—";
        /// <summary>
        /// args.Data key under which TryParseWithSourceDataStart records whether the offset parse
        /// succeeded.
        /// </summary>
        internal static readonly string ParsedSourceType = LocalizationHelpers.NotLocalized("Parsed Source Type");
        /// <summary>
        /// Attached to each DrawableTextBlock by Visualize to hold the style arguments last
        /// applied, so repeat calls can skip unchanged ones.
        /// </summary>
        private static readonly DependencyProperty PreviousValuesProperty =
            DependencyProperty.RegisterAttached("PreviousValues", typeof(PreviousPropertyValues),
            typeof(ValuePresenterHelper), new PropertyMetadata(null));
        /// <summary>
        /// Attached to the default presenters to record the data type they were built for;
        /// IsCorrectPresenterForDataType compares against it.
        /// </summary>
        private static readonly DependencyProperty DefaultPresenterTypeProperty =
            DependencyProperty.RegisterAttached("DefaultPresenterType", typeof(Type),
            typeof(ValuePresenterHelper), new PropertyMetadata(null));

        /// <summary>
        /// Gets fractional time format, based on the given decimal separator and fractional seconds count.
        /// </summary>
        public static string GetTimeFormatWithFractionalSeconds(string timeFormat, string decimalSeparator, int fractionalSeconds)
        {
            // Fractional digits go right after the last seconds specifier. Example: "h:mm:ss tt"
            // with "." and 3 puts the last 's' at index 6, so the result is "h:mm:ss.fff tt".
            var insertLocation = timeFormat.LastIndexOf('s');
            // The pattern is returned unchanged when it has no seconds field, when no digits are
            // asked for, or when it already contains an 'f', so a second fraction is never added.
            if (insertLocation < 0 || fractionalSeconds <= 0 || timeFormat.Contains(LocalizationHelpers.NotLocalized("f")))
            {
                return timeFormat;
            }
            var insertString = decimalSeparator + new string('f', fractionalSeconds);
            return timeFormat.Insert(insertLocation + 1, insertString);
        }
        
        /// <summary>
        /// Gets the thread-specific default value presenter for a specified type of data.
        /// </summary>
        public static ValueFormatter GetDefaultPresenter(Type dataType, CultureInfo culture = null)
        {
            // A null culture resolves to the calling thread's current culture here, so that
            // culture becomes part of the cache key.
            var presenterKey = Create.Pair(dataType, culture ?? CultureInfo.CurrentCulture);
            // Item1 is the display presenter; the pair is created on the first request for this
            // key on this thread.
            return DefaultPresenters[presenterKey].Item1;
        }
        
        /// <summary>
        /// Gets the thread-specific default value edit formatter for a specified type of data.
        /// </summary>
        public static ValueFormatter GetEditValueFormatter(Type dataType, CultureInfo culture = null)
        {
            var presenterKey = Create.Pair(dataType, culture ?? CultureInfo.CurrentCulture);
            // Item2 comes from the same cached pair as GetDefaultPresenter, so both formatters are
            // created together.
            return DefaultPresenters[presenterKey].Item2;
        }

        private static LazyLocalMap<Pair<Type, CultureInfo>, Pair<ValueFormatter, ValueFormatter>> DefaultPresenters
        {
            get
            {
                return _defaultPresenters ?? (_defaultPresenters =
                    new LazyLocalMap<Pair<Type, CultureInfo>, Pair<ValueFormatter, ValueFormatter>>(
                        CreateDefaultPresenters));
            }
        }
        
        /// <summary>
        /// Factory for the map: turns the runtime Type in the key into a call to the generic
        /// overload, passing the key's culture.
        /// </summary>
        private static Pair<ValueFormatter, ValueFormatter> CreateDefaultPresenters(
            Pair<Type, CultureInfo> presenterKey)
        {
            return _getDefaultPresentersMaker
                .Make(presenterKey.Item1)
                .Invoke(presenterKey.Item2);
        }

        private static Pair<ValueFormatter, ValueFormatter> CreateDefaultPresenters<TData>(
            CultureInfo culture)
        {
            ValueFormatter presenter;
            ValueFormatter editValueFormatter;
            var dataType = typeof(TData);

            // Date and time types use one formatter for both display and editing: the culture's
            // long time pattern with three fractional second digits, a newline, then the short
            // date pattern.
            if (dataType == typeof(DateTime) || 
                dataType == typeof(PrecisionDateTime))
            {
                // The default presenter does the following:
                // * DateTimes (time first, then date, on its own line), with milliseconds.
                var dateTimeFormatInfo = culture.DateTimeFormat;
                // The decimal separator comes from the number format and is inserted by
                // GetTimeFormatWithFractionalSeconds.
                var currentDecimalSeparator = culture.NumberFormat.NumberDecimalSeparator;
                var dateTimePresenter = new GeneralValueFormatter(
                    GetTimeFormatWithFractionalSeconds(dateTimeFormatInfo.LongTimePattern, currentDecimalSeparator, 3)
                        + Environment.NewLine + dateTimeFormatInfo.ShortDatePattern);
                editValueFormatter = dateTimePresenter;
                presenter = dateTimePresenter;
            }
            else if (dataType == typeof(TimeSpan) || dataType == typeof(PrecisionTimeSpan))
            {
                // * TimeSpans (for hour durations): HH:mm:ss.FFF.
                // We use a culture-specific format, still showing d & fff digits.
                var presenterValue = new TimeSpanValueFormatter(culture);

                // The culture-aware TimeSpanValueFormatter also serves for editing.
                editValueFormatter = presenterValue;
                presenter = presenterValue;
            }
            else
            {
                // The edit formatter gets TData's round-trip format and a longer exponential
                // pattern, so edited text keeps more digits than the display text. Display uses
                // "0.######" only for continuous types and null otherwise, with "0.00E0" as the
                // second pattern.
                var format = Default<TData>.Formatter.RoundTripFormat;
                presenter = new GeneralValueFormatter(
                    MathUtility.IsContinuous(dataType) ? "0.######" : null,
                    "0.00E0");
                editValueFormatter = new GeneralValueFormatter(format, "0.############E0");
            }

            // Both formatters are tagged before SafeFreeze so IsCorrectPresenterForDataType can
            // tell which type they were built for. In the date and time branches this tags the
            // same object twice.
            SetDefaultPresenterType(presenter, dataType);
            SetDefaultPresenterType(editValueFormatter, dataType);

            return Create.Pair(presenter.SafeFreeze(), editValueFormatter.SafeFreeze());
        }

        /// <summary>
        /// Typed accessors for the two attached properties declared above.
        /// </summary>
        private static PreviousPropertyValues GetPreviousValues(TextBlock element)
        {
            element.NotNull("element");
            return (PreviousPropertyValues)element.GetValue(PreviousValuesProperty);
        }
        private static void SetPreviousValues(TextBlock element, PreviousPropertyValues value)
        {
            element.NotNull("element");
            element.SetValue(PreviousValuesProperty, value);
        }
        private static Type GetDefaultPresenterType(ValuePresenter element)
        {
            element.NotNull("element");
            return (Type)element.GetValue(DefaultPresenterTypeProperty);
        }
        private static void SetDefaultPresenterType(ValuePresenter element, Type value)
        {
            element.NotNull("element");
            element.SetValue(DefaultPresenterTypeProperty, value);
        }
        /// <summary>
        /// Last style arguments Visualize applied to one text block. The fields are passed by ref
        /// to SetIfValueChanged, which updates them in place.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:Do not declare visible instance fields",
            Justification = "Fields are on a private helper type.")]
        private sealed class PreviousPropertyValues
        {
            public Brush Background;
            public Brush Foreground;
            public FontFamily FontFamily;
            public double? FontSize;
            public FontStretch? FontStretch;
            public FontStyle? FontStyle;
            public FontWeight? FontWeight;
            public Thickness? Padding;
            /// <summary>
            /// Background is not set here; it stays null until SetBackground records it during the
            /// first Visualize call.
            /// </summary>
            public PreviousPropertyValues(Brush foreground, FontFamily fontFamily,
                double? fontSize, FontStretch? fontStretch, FontStyle? fontStyle,
                FontWeight? fontWeight, Thickness? padding)
            {
                Foreground = foreground;
                FontFamily = fontFamily;
                FontSize = fontSize;
                FontStretch = fontStretch;
                FontStyle = fontStyle;
                FontWeight = fontWeight;
                Padding = padding;
            }
        }
        
        /// <summary>
        /// Shows formatted text in a DrawableTextBlock and returns it. When the returned block is
        /// passed back as existingVisual, the block and its remembered styles are reused.
        /// </summary>
        public static UIElement Visualize(string formattedValue, UIElement existingVisual,
            Brush background, Brush foreground, FontFamily fontFamily, double? fontSize,
            FontStretch? fontStretch, FontStyle? fontStyle, FontWeight? fontWeight,
            Thickness? padding, TextAlignment textAlignment,
            Action<TextBlock, string> setFormattedValue = null)
        {
            // Any other kind of visual is ignored and a fresh block is made, which has no
            // PreviousValues yet.
            var textBlock = existingVisual as DrawableTextBlock ?? new DrawableTextBlock();
            textBlock.TextAlignment = textAlignment;
            // setFormattedValue lets a caller fill the block its own way instead of assigning
            // Text.
            if (setFormattedValue == null)
            {
                textBlock.Text = formattedValue;
            }
            else
            {
                setFormattedValue(textBlock, formattedValue);
            }

            var values = GetPreviousValues(textBlock);

            // First use of this block: every argument is applied, with non-null values set and
            // null ones cleared, and then all of them are recorded.
            if (values == null)
            {
                SetNonNullValue(textBlock, TextBlock.ForegroundProperty, foreground);
                SetNonNullValue(textBlock, TextBlock.FontFamilyProperty, fontFamily);
                SetNonNullValue(textBlock, TextBlock.FontSizeProperty, fontSize);
                SetNonNullValue(textBlock, TextBlock.FontStretchProperty, fontStretch);
                SetNonNullValue(textBlock, TextBlock.FontStyleProperty, fontStyle);
                SetNonNullValue(textBlock, TextBlock.FontWeightProperty, fontWeight);
                SetNonNullValue(textBlock, TextBlock.PaddingProperty, padding);
                values = new PreviousPropertyValues(foreground, fontFamily,
                    fontSize, fontStretch, fontStyle, fontWeight, padding);
                SetPreviousValues(textBlock, values);
            }
            else
            {
                // Later uses only touch properties whose argument differs from the recorded one,
                // updating the record as they go. Example: if only fontSize changes from 12 to 14,
                // only FontSize is set.
                SetIfValueChanged(textBlock, TextBlock.ForegroundProperty, foreground, ref values.Foreground);
                SetIfValueChanged(textBlock, TextBlock.FontFamilyProperty, fontFamily, ref values.FontFamily);
                SetIfValueChanged(textBlock, TextBlock.FontSizeProperty, fontSize, ref values.FontSize);
                SetIfValueChanged(textBlock, TextBlock.FontStretchProperty, fontStretch, ref values.FontStretch);
                SetIfValueChanged(textBlock, TextBlock.FontStyleProperty, fontStyle, ref values.FontStyle);
                SetIfValueChanged(textBlock, TextBlock.FontWeightProperty, fontWeight, ref values.FontWeight);
                SetIfValueChanged(textBlock, TextBlock.PaddingProperty, padding, ref values.Padding);
            }

            // Background is handled here for both branches. On a new block the recorded value is
            // null, so a null background leaves the property untouched and a non-null one is set.
            return SetBackground(textBlock, background, ref values.Background);
        }

        /// <summary>
        /// Uses the default equality comparer for T, so nullable structs compare by value and
        /// brushes by their Equals.
        /// </summary>
        private static void SetIfValueChanged<T>(TextBlock element, DependencyProperty property,
            T value, ref T previousValue)
        {
            if (!EqualityComparer<T>.Default.Equals(value, previousValue))
            {
                previousValue = value;
                SetNonNullValue(element, property, value);
            }
        }

        /// <summary>
        /// Null clears the local value instead of storing null, so the property falls back to its
        /// style or inherited value.
        /// </summary>
        private static void SetNonNullValue(TextBlock element, DependencyProperty property, object value)
        {
            if (value != null)
            {
                element.SetValue(property, value);
            }
            else
            {
                element.ClearValue(property);
            }
        }

        private static UIElement SetBackground(TextBlock textBlock, Brush background,
            ref Brush expectedBackground)
        {
            SetIfValueChanged(textBlock, TextBlock.BackgroundProperty, background, ref expectedBackground);
            return textBlock;
        }

        /// <summary>
        /// A presenter without a DefaultPresenterType tag counts as correct for any type; only a
        /// default presenter tagged with a different type fails.
        /// </summary>
        private static bool IsCorrectPresenterForDataType(ValuePresenter presenter, Type dataType)
        {
            return (presenter.GetValueOrDefault(GetDefaultPresenterType) ?? dataType).Equals(dataType);
        }

        /// <summary>
        /// Returns null when no start is configured, when no wrapper exists for the type pair, or
        /// when the wrapper cannot convert TData to an offset.
        /// </summary>
        public static UIElement TryVisualizeWithSourceDataStart<TData>(
            this ValuePresenter presenter, TData value, ValuePresenterArgs args,
            UIElement existingVisual)
        {
            object start;
            IOffsetWrapper<TData> wrapper;
            UIElement visual = null;
            if (TryGetOffsetWrapper(presenter, args, out start, out wrapper) && wrapper.CanDisplay)
            {
                // The ZeroValue entry holds the start for the length of the call and makes nested
                // calls on the same args skip offsetting; it is scoped to the using block.
                using (ScopedDictionaryEntry.Add(args.Data, ZeroValue, start))
                {
                    visual = wrapper.Visualize(presenter, value, start, args, existingVisual);
                }
            }
            return visual;
        }

        public static string TryFormatWithSourceDataStart<TData>(
            this ValueFormatter formatter, TData value, ValuePresenterArgs args)
        {
            object start;
            IOffsetWrapper<TData> wrapper;
            string text = null;
            // Same flow as TryVisualizeWithSourceDataStart, giving null text when no offset
            // applies.
            if (TryGetOffsetWrapper(formatter, args, out start, out wrapper) && wrapper.CanDisplay)
            {
                using (ScopedDictionaryEntry.Add(args.Data, ZeroValue, start))
                {
                    text = wrapper.Format(formatter, value, start, args);
                }
            }
            return text;
        }

        public static bool TryParseWithSourceDataStart<TData>(
            this ValueFormatter formatter, string input, ValuePresenterArgs args, out TData parsedValue)
        {
            object start;
            IOffsetWrapper<TData> wrapper;
            bool parsed;
            // Parsing needs the reverse conversion, so CanParse is checked instead of CanDisplay.
            if (TryGetOffsetWrapper(formatter, args, out start, out wrapper) && wrapper.CanParse)
            {
                using (ScopedDictionaryEntry.Add(args.Data, ZeroValue, start))
                {
                    parsed = wrapper.TryParse(formatter, input, start, args, out parsedValue);
                    // Set inside the scope but not scoped itself, so the parse outcome stays in
                    // args.Data after the call.
                    args.Data[ParsedSourceType] = parsed;
                }
            }
            else
            {
                // Without a usable wrapper, the result is false with default TData, and args.Data
                // is left as it was.
                parsedValue = default(TData);
                parsed = false;
            }
            return parsed;
        }

        private static bool TryGetOffsetWrapper<TData>(ValuePresenter formatter,
            ValuePresenterArgs args, out object start, out IOffsetWrapper<TData> wrapper)
        {
            // The out values are cleared first so every false return leaves them null.
            wrapper = null;
            start = null;
            // prevent recursion
            if (args.Data.Keys.Contains(ZeroValue))
                return false;

            // Both steps must succeed: a configured start, then a wrapper for TData and the
            // start's runtime type.
            Type startType;
            return
                TryGetSourceDataStart(formatter, args, out start, out startType) &&
                WrapperCache<TData>.TryGetOffsetWrapper(startType, out wrapper);
        }
        
        private static bool TryGetSourceDataStart(ValuePresenter presenter, ValuePresenterArgs args, out object start, out Type startType)
        {
            var foundStart = ControlConfiguration.TryGetSourceDataStart(presenter, args, out start);
            startType = ConversionUtility.GetType(start, false);
            return foundStart;
        }

        /// <summary>
        /// Per-TData cache of offset wrappers, keyed by the start's type, with failed pairs stored
        /// as null.
        /// </summary>
        private static class WrapperCache<TData>
        {
            private static readonly IGenericMaker<Func<IOffsetWrapper<TData>>> _offsetWrapperMaker =
                GenericMemberUtility.CreateTypeMaker<IOffsetWrapper<TData>>(
                    typeof (OffsetWrapper<,,,>))
                    .SafeDisableCaching();

            /// <summary>
            /// ThreadStatic like the presenter map, so it is created lazily per thread through
            /// OffsetWrapperCache.
            /// </summary>
            [ThreadStatic]
            private static LazyLocalMap<Type, IOffsetWrapper<TData>>
                _offsetWrapperCache;
            private static LazyLocalMap<Type, IOffsetWrapper<TData>> OffsetWrapperCache
            {
                get
                {
                    return _offsetWrapperCache ?? (_offsetWrapperCache = CreateCache());
                }
            }

            private static LazyLocalMap<Type, IOffsetWrapper<TData>> CreateCache()
            {
                // Seeded with a null entry for TData itself, so a start of the same type as the
                // data gets no offset wrapper.
                return new LazyLocalMap<Type, IOffsetWrapper<TData>> { [typeof(TData)] = null };
            }

            [SuppressMessage("Microsoft.Design", "CA1000:Do not declare static members on generic types",
                Justification = "By design.")]
            public static bool TryGetOffsetWrapper(Type convertType, out IOffsetWrapper<TData> wrapper)
            {
                // On a miss the wrapper is built, or null when the maker cannot produce one, and
                // it is stored so the pair is resolved once per thread.
                if (!OffsetWrapperCache.TryGetCurrent(convertType, out wrapper))
                {
                    var wrapperMaker = _offsetWrapperMaker.Make(typeof(TData), convertType);
                    wrapper = wrapperMaker != null ? wrapperMaker() : null;
                    OffsetWrapperCache[convertType] = wrapper;
                }
                return wrapper != null;
            }
        }

        /// <summary>
        /// Lets code that is generic only in TData use a wrapper whose value, offset and operations
        /// types are chosen at run time.
        /// </summary>
        private interface IOffsetWrapper<TData>
        {
            bool CanDisplay { get; }
            UIElement Visualize(ValuePresenter presenter, TData value, object start, ValuePresenterArgs args, UIElement existingVisual);
            string Format(ValueFormatter formatter, TData value, object start, ValuePresenterArgs args);
            bool CanParse { get; }
            bool TryParse(ValueFormatter formatter, string input, object start, ValuePresenterArgs args, out TData parsedValue);
        }

        /// <summary>
        /// TValue is the start's type, TOffset the type TData converts to and from, and TOperations
        /// supplies compare, add, zero and difference for them.
        /// </summary>
        private sealed class OffsetWrapper<TData, TValue, TOffset, TOperations> :
            IOffsetWrapper<TData>
            where TOperations : struct, IOpComparison<TValue>, IOpComparison<TOffset>, IOpNumeric<TOffset>, IOpAddition<TValue, TOffset>, IOpSubtraction<TValue, TOffset>
        {
            /// <summary>
            /// Either converter may be null; CanDisplay and CanParse report which directions exist.
            /// </summary>
            private static readonly IOpConversion<TData, TOffset> _convertToOffset =
                DataTypeDescriptors.GetConverter<TData, TOffset>();
            private static readonly IOpConversion<TOffset, TData> _convertFromOffset =
                DataTypeDescriptors.GetConverter<TOffset, TData>();
            private static readonly TOperations _ops = new TOperations();

            public bool CanDisplay
            {
                get
                {
                    return _convertToOffset != null;
                }
            }

            public bool CanParse
            {
                get
                {
                    return _convertFromOffset != null;
                }
            }

            public UIElement Visualize(ValuePresenter presenter, TData value,
                object start, ValuePresenterArgs args, UIElement existingVisual)
            {
                // A default presenter tagged for another type is swapped for the default presenter
                // for TValue under the current culture.
                if (!IsCorrectPresenterForDataType(presenter, typeof(TValue)))
                {
                    presenter = GetDefaultPresenter(typeof(TValue));
                }
                UIElement visual;
                // The start's runtime type selected this wrapper, so the cast matches TValue.
                var startValue = (TValue)start;
                // The unshifted value stays available to the presenter under OriginalValue.
                using (ScopedDictionaryEntry.Add(args.Data, ValuePresenterArgs.OriginalValue, value))
                {
                    TValue offsetValue;
                    // On failure the fallback dash is shown, and TryGetOffsetValue has already
                    // written the reason to the ToolTip entry.
                    visual = TryGetOffsetValue(value, startValue, args, out offsetValue) ?
                        presenter.VisualizeInternal(offsetValue, args, existingVisual) :
                        presenter.VisualizeInternal(InvalidValueFallback, args, existingVisual);
                }
                return visual;
            }

            public string Format(ValueFormatter formatter, TData value,
                object start, ValuePresenterArgs args)
            {
                string text;
                using (ScopedDictionaryEntry.Add(args.Data, ValuePresenterArgs.OriginalValue, value))
                {
                    TValue offsetValue;
                    var startValue = (TValue)start;
                    text = TryGetOffsetValue(value, startValue, args, out offsetValue) ?
                        formatter.FormatInternal(offsetValue, args) :
                        formatter.FormatInternal(InvalidValueFallback, args);
                }
                return text;
            }

            public bool TryParse(ValueFormatter formatter, string input,
                object start, ValuePresenterArgs args, out TData parsedValue)
            {
                TValue offsetValue;
                // The formatter parses into TValue and the start is then subtracted to get TData
                // back. That step runs even when parsing fails, and the returned flag reflects
                // only the text parse.
                var parsed = formatter.TryParse(input, args, out offsetValue);
                var startValue = (TValue)start;
                parsedValue = GetValue(offsetValue, startValue);
                return parsed;
            }
            
            private static bool TryGetOffsetValue(TData value, TValue startValue,
                ValuePresenterArgs args, out TValue offsetValue)
            {
                TOffset offsetPart;
                // TData is first converted to TOffset, then added to the start.
                var conversionResult = _convertToOffset.TryConvert(value, out offsetPart);

                offsetValue = _ops.Add(startValue, offsetPart);
                // offsetIsPositive is true when the offset is zero or below, and valueIsAbove when
                // the sum is at or below the start, so a correct addition makes them agree.
                // Example: start 100, offset -5 gives 95 and both are true; a sum on the wrong
                // side of the start fails and is reported as overflow.
                var offsetIsPositive = _ops.Compare(_ops.Zero, offsetPart) >= 0;
                var valueIsAbove = _ops.Compare(startValue, offsetValue) >= 0;
                var success = offsetIsPositive == valueIsAbove && MathUtility.IsSuccess(conversionResult);
                if (!success)
                {
                    // A conversion failure takes precedence in the message; otherwise arithmetic
                    // overflow is named.
                    var reason = MathUtility.IsSuccess(conversionResult) ?
                        "arithmetic overflow" : (conversionResult + " conversion failure");
                    // The message is formatted in the invariant culture and stored in the ToolTip
                    // entry of args.Data.
                    args.Data[ValuePresenterArgs.ToolTip] = string.Format(
                        CultureInfo.InvariantCulture,
                        "Could not offset {0} value '{1}' to {2} for display as {3}, due to {4}.",
                        new object[] { typeof(TData).GetDisplayName(), value,
                        typeof(TOffset).GetDisplayName(), typeof(TValue).GetDisplayName(), reason });
                }
                return success;
            }

            private static TData GetValue(TValue offsetValue, TValue startValue)
            {
                TData result;
                // Reverses TryGetOffsetValue: offset = parsed value minus start, converted back to
                // TData; result holds whatever TryConvert wrote.
                var offset = _ops.Difference(offsetValue, startValue);
                _convertFromOffset.TryConvert(offset, out result);
                return result;
            }
        }

        private sealed class TimeSpanValueFormatter : GeneralValueFormatter
        {
            /// <summary>
            /// Culture the current format was built for; FormatCore rebuilds the format when
            /// args.Culture differs.
            /// </summary>
            private CultureInfo _culture;
            private string _zeroDaysPrefix;

            public TimeSpanValueFormatter(CultureInfo culture)
            {
                _culture = culture;
                Format = GetTimeSpanFormat(_culture, out _zeroDaysPrefix);
            }
            
            protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
            {
                // The format switches culture at the first format call that brings a different
                // culture.
                if (!_culture.Equals(args.Culture))
                {
                    _culture = args.Culture;
                    var timeSpanFormat = GetTimeSpanFormat(_culture, out _zeroDaysPrefix);
                    FormatString = new FormatString(timeSpanFormat);
                }
                var text = base.FormatCore(value, args);
                // Drops a leading zero-day field, ignoring case. Example with a ':' separator:
                // "0:01:02:03.000" becomes "01:02:03.000".
                if (text.OrdinalStartsWith(_zeroDaysPrefix, true))
                {
                    text = text.Substring(_zeroDaysPrefix.Length);
                }

                // At most one of these is non-null, depending on TData; a lifted comparison with
                // null is false, so other types get no sign.
                var precisionTimeSpan = (object)value as PrecisionTimeSpan?;
                var timeSpan = (object)value as TimeSpan?;
                if (precisionTimeSpan < PrecisionTimeSpan.Zero ||
                    timeSpan < TimeSpan.Zero)
                {
                    // Negative values get the culture's negative sign in front of the formatted
                    // text.
                    text = _culture.NumberFormat.NegativeSign + text;
                }
                return text;
            }

            private static string GetTimeSpanFormat(CultureInfo culture, out string zeroDaysPrefix)
            {
                var dateTimeFormatInfo = culture.DateTimeFormat;
                var numberFormatInfo = culture.NumberFormat;
                // With ':' and '.', the format is "d':'hh':'mm':'ss'.'fff" and the prefix that
                // FormatCore strips is "0:".
                zeroDaysPrefix = "0" + dateTimeFormatInfo.TimeSeparator;
                return string.Format(CultureInfo.InvariantCulture, "d'{0}'hh'{0}'mm'{0}'ss'{1}'fff",
                    dateTimeFormatInfo.TimeSeparator, numberFormatInfo.NumberDecimalSeparator);
            }
        }
    }
}
