namespace NationalInstruments.Controls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Includes attached properties to make certain Double properties "legacy compatible" by serializing them using RoundTripe rather than "G".
    /// </summary>
    public static class DoublePreserver
    {
        #region Fields

        /// <summary>
        /// Identifies the <c>InitialValue</c> attached property.
        /// </summary>
        public static readonly DependencyProperty InitialValueProperty =
            DependencyProperty.RegisterAttached("InitialValue", typeof(string), typeof(DoublePreserver), new PropertyMetadata(null, InitialValueChanged));

        /// <summary>
        /// Identifies the <c>InitialInterval</c> attached property.
        /// </summary>
        public static readonly DependencyProperty InitialIntervalProperty =
            DependencyProperty.RegisterAttached("InitialInterval", typeof(string), typeof(DoublePreserver), new PropertyMetadata(null, InitialIntervalChanged));

        /// <summary>
        /// Identifies the <c>InitialMinimum</c> attached property.
        /// </summary>
        public static readonly DependencyProperty InitialMinimumProperty =
            DependencyProperty.RegisterAttached("InitialMinimum", typeof(string), typeof(DoublePreserver), new PropertyMetadata(null, InitialMinimumChanged));

        /// <summary>
        /// Identifies the <c>InitialMaximum</c> attached property.
        /// </summary>
        public static readonly DependencyProperty InitialMaximumProperty =
            DependencyProperty.RegisterAttached("InitialMaximum", typeof(string), typeof(DoublePreserver), new PropertyMetadata(null, InitialMaximumChanged));

        /// <summary>
        /// Identifies the <c>InitialMaximumValue</c> attached property.
        /// </summary>
        public static readonly DependencyProperty InitialMaximumValueProperty =
            DependencyProperty.RegisterAttached("InitialMaximumValue", typeof(string), typeof(DoublePreserver), new PropertyMetadata(null, InitialMaximumValueChanged));

        /// <summary>
        /// Identifies the <c>InitialWarningRangePercentage</c> attached property.
        /// </summary>
        public static readonly DependencyProperty InitialWarningRangePercentageProperty =
            DependencyProperty.RegisterAttached("InitialWarningRangePercentage", typeof(string), typeof(DoublePreserver), new PropertyMetadata(null, InitialWarningRangePercentageChanged));

        /// <summary>
        /// Identifies the <c>InitialWarningArcPercentage</c> attached property.
        /// </summary>
        public static readonly DependencyProperty InitialWarningArcPercentageProperty =
            DependencyProperty.RegisterAttached("InitialWarningArcPercentage", typeof(string), typeof(DoublePreserver), new PropertyMetadata(null, InitialWarningArcPercentageChanged));

        /// <summary>
        /// Identifies the <c>InitialWarningArcThreshold</c> attached property.
        /// </summary>
        public static readonly DependencyProperty InitialWarningArcThresholdProperty =
            DependencyProperty.RegisterAttached("InitialWarningArcThreshold", typeof(string), typeof(DoublePreserver), new PropertyMetadata(null, InitialWarningArcThresholdChanged));

        /// <summary>
        /// The format provider used when serializing values.
        /// </summary>
        private static readonly IFormatProvider _serializationFormatProvider = CultureInfo.InvariantCulture;

        /// <summary>
        /// Determines which properties are numeric properties, and whether the initial version attached property should be synchronized with them (if it exists).
        /// </summary>
        private static readonly string[] _numericProperties = new string[] { "Value", "Interval", "Minimum", "Maximum", "MaximumValue", "WarningArcPercentage", "WarningArcThreshold" };

        #endregion

        #region Attached Property Accessors

        #region InitialValue

        /// <summary>
        /// Gets the value of the <see cref="InitialValueProperty"/> attached property for a <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <returns>The value of the <see cref="InitialValueProperty"/> attached property for the specified <see cref="UIElement"/>.</returns>
        public static string GetInitialValue(UIElement element)
        {
            // Every accessor checks element before touching the property.
            element.NotNull("element");
            // The cast holds because the property is registered as string with a null default.
            return (string)element.GetValue(InitialValueProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="InitialValueProperty"/> attached property to a specified <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <param name="value">The value to set the attached property.</param>
        public static void SetInitialValue(UIElement element, string value)
        {
            // Setting a string raises InitialValueChanged, which parses it and writes Value.
            // Setting the same string again raises nothing, because the property has not changed.
            element.NotNull("element");
            // The string is stored as given; parsing happens only in the change callback.
            element.SetValue(InitialValueProperty, value);
        }

        #endregion

        #region InitialInterval

        /// <summary>
        /// Gets the value of the <see cref="InitialIntervalProperty"/> attached property for a <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <returns>The value of the <see cref="InitialIntervalProperty"/> attached property for the specified <see cref="UIElement"/>.</returns>
        public static string GetInitialInterval(UIElement element)
        {
            element.NotNull("element");
            return (string)element.GetValue(InitialIntervalProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="InitialIntervalProperty"/> attached property to a specified <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <param name="value">The value to set the attached property.</param>
        public static void SetInitialInterval(UIElement element, string value)
        {
            element.NotNull("element");
            // Through InitialIntervalChanged this drives Interval on the numeric control.
            element.SetValue(InitialIntervalProperty, value);
        }

        #endregion

        #region InitialMinimum

        /// <summary>
        /// Gets the value of the <see cref="InitialMinimumProperty"/> attached property for a <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <returns>The value of the <see cref="InitialMinimumProperty"/> attached property for the specified <see cref="UIElement"/>.</returns>
        public static string GetInitialMinimum(UIElement element)
        {
            element.NotNull("element");
            return (string)element.GetValue(InitialMinimumProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="InitialMinimumProperty"/> attached property to a specified <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <param name="value">The value to set the attached property.</param>
        public static void SetInitialMinimum(UIElement element, string value)
        {
            element.NotNull("element");
            // Through InitialMinimumChanged this drives Minimum on either of the two supported
            // control families.
            element.SetValue(InitialMinimumProperty, value);
        }

        #endregion

        #region InitialMaximum

        /// <summary>
        /// Gets the value of the <see cref="InitialMaximumProperty"/> attached property for a <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <returns>The value of the <see cref="InitialMaximumProperty"/> attached property for the specified <see cref="UIElement"/>.</returns>
        public static string GetInitialMaximum(UIElement element)
        {
            element.NotNull("element");
            return (string)element.GetValue(InitialMaximumProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="InitialMaximumProperty"/> attached property to a specified <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <param name="value">The value to set the attached property.</param>
        public static void SetInitialMaximum(UIElement element, string value)
        {
            element.NotNull("element");
            // Through InitialMaximumChanged this drives Maximum on either of the two supported
            // control families.
            element.SetValue(InitialMaximumProperty, value);
        }

        #endregion

        #region InitialMaximumValue

        /// <summary>
        /// Gets the value of the <see cref="InitialMaximumValueProperty"/> attached property for a <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <returns>The value of the <see cref="InitialMaximumValueProperty"/> attached property for the specified <see cref="UIElement"/>.</returns>
        public static string GetInitialMaximumValue(UIElement element)
        {
            element.NotNull("element");
            return (string)element.GetValue(InitialMaximumValueProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="InitialMaximumValueProperty"/> attached property to a specified <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <param name="value">The value to set the attached property.</param>
        public static void SetInitialMaximumValue(UIElement element, string value)
        {
            element.NotNull("element");
            // Through InitialMaximumValueChanged this drives MaximumValue on a vehicle numeric
            // control.
            element.SetValue(InitialMaximumValueProperty, value);
        }

        #endregion

        #region InitialWarningRangePercentage

        /// <summary>
        /// Gets the value of the <see cref="InitialWarningRangePercentageProperty"/> attached property for a <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <returns>The value of the <see cref="InitialWarningRangePercentageProperty"/> attached property for the specified <see cref="UIElement"/>.</returns>
        public static string GetInitialWarningRangePercentage(UIElement element)
        {
            element.NotNull("element");
            return (string)element.GetValue(InitialWarningRangePercentageProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="InitialWarningRangePercentageProperty"/> attached property to a specified <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <param name="value">The value to set the attached property.</param>
        public static void SetInitialWarningRangePercentage(UIElement element, string value)
        {
            element.NotNull("element");
            // This ends up in WarningArcPercentage on a fuel gauge, the same target as
            // InitialWarningArcPercentage.
            element.SetValue(InitialWarningRangePercentageProperty, value);
        }

        #endregion

        #region InitialWarningArcPercentage

        /// <summary>
        /// Gets the value of the <see cref="InitialWarningArcPercentageProperty"/> attached property for a <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <returns>The value of the <see cref="InitialWarningArcPercentageProperty"/> attached property for the specified <see cref="UIElement"/>.</returns>
        public static string GetInitialWarningArcPercentage(UIElement element)
        {
            element.NotNull("element");
            return (string)element.GetValue(InitialWarningArcPercentageProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="InitialWarningArcPercentageProperty"/> attached property to a specified <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <param name="value">The value to set the attached property.</param>
        public static void SetInitialWarningArcPercentage(UIElement element, string value)
        {
            element.NotNull("element");
            element.SetValue(InitialWarningArcPercentageProperty, value);
        }

        #endregion

        #region InitialWarningArcThreshold

        /// <summary>
        /// Gets the value of the <see cref="InitialWarningArcThresholdProperty"/> attached property for a <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <returns>The value of the <see cref="InitialWarningArcThresholdProperty"/> attached property for the specified <see cref="UIElement"/>.</returns>
        public static string GetInitialWarningArcThreshold(UIElement element)
        {
            element.NotNull("element");
            return (string)element.GetValue(InitialWarningArcThresholdProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="InitialWarningArcThresholdProperty"/> attached property to a specified <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to which the attached property is written.</param>
        /// <param name="value">The value to set the attached property.</param>
        public static void SetInitialWarningArcThreshold(UIElement element, string value)
        {
            element.NotNull("element");
            // This reaches only a Speedometer or a Tachometer, through their own threshold
            // properties.
            element.SetValue(InitialWarningArcThresholdProperty, value);
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Indicates if the specified numeric property is preserved and supported by this <c>DoublePreserver</c>.
        /// </summary>
        /// <param name="numericProperty">The name of the property to test.</param>
        /// <param name="attachedProperty">Type is <c>string</c>.  If the function returns <c>true</c> then this is the name of the attached property that deals with the specified numeric property.</param>
        /// <returns><c>true</c> if the specified numeric property is preserved and supported by this <c>DoublePreserver</c>; otherwise <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "Two return values are needed.")]
        public static bool IsPreservedProperty(string numericProperty, out string attachedProperty)
        {
            // The match is ordinal and case-sensitive, so "maximum" is not matched. The list
            // decides which names count, not which attached properties exist.
            if (_numericProperties.Contains(numericProperty, StringComparer.Ordinal))
            {
                // The attached name is built by prefixing, e.g. "MaximumValue" becomes
                // "InitialMaximumValue". It must match a name registered above.
                attachedProperty = "Initial" + numericProperty;
                return true;
            }

            // On failure the out value is an empty string, never null.
            attachedProperty = string.Empty;
            return false;
        }

        /// <summary>
        /// Converts a <c>double</c> value to a <c>string</c> using the round-trip specifier ("R") so it accurately serializes.
        /// </summary>
        /// <param name="value">Any valid <c>double</c> value.</param>
        /// <returns>A properly serialized string representation of the specified value.</returns>
        public static string ToRoundtripString(double value)
        {
            // "R" yields text that parses back to exactly the same double, which the default
            // 15-digit "G" does not guarantee. The invariant culture keeps '.' as the decimal
            // separator whatever the UI culture is. It must match the provider used when parsing
            // in SetProperty.
            return value.ToString("R", _serializationFormatProvider);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Sets the specified property on the specified numeric control by parsing the specified new value to a <c>double</c>.
        /// </summary>
        /// <param name="numeric">A numeric control.</param>
        /// <param name="property">The dependency property.</param>
        /// <param name="newValue">The new value.</param>
        private static void SetProperty(DependencyObject numeric, DependencyProperty property, object newValue)
        {
            // The handlers pass `sender as SomeType`, so a control of another type arrives here as
            // null and the call does nothing. A null newValue means the attached property was
            // cleared, and then the numeric property is left as it is.
            if (numeric != null && newValue != null)
            {
                double val;
                // NumberStyles.Any accepts surrounding whitespace, a sign, thousands separators,
                // an exponent and a currency symbol. Parsing uses the invariant culture, so
                // "Infinity" and "NaN" written by ToRoundtripString read back. Unparseable text is
                // ignored silently, and the property keeps its current value.
                if (double.TryParse(newValue.ToString(), NumberStyles.Any, _serializationFormatProvider, out val))
                {
                    // This sets a local value, which overrides any style or template value. Later
                    // changes to the numeric property are not written back to the string.
                    numeric.SetValue(property, val);
                }
            }
        }

        /// <summary>
        /// Sets one bound of the <see cref="NumericTextBase{TValue,TOffset}.Range"/> of a numeric text box, whose base holds
        /// its minimum and maximum as that range; like <see cref="SetProperty"/>, a null control or value, unparsable text, or
        /// a bound that would pass the other one leaves the range as it is.
        /// </summary>
        private static void SetRangeBound(NumericTextBase<double, double> numeric, object newValue, bool isMinimum)
        {
            double val;
            Range<double> range;
            if (numeric != null && newValue != null
                && double.TryParse(newValue.ToString(), NumberStyles.Any, _serializationFormatProvider, out val)
                && Range.TryCreate(isMinimum ? val : numeric.Range.Minimum, isMinimum ? numeric.Range.Maximum : val, out range))
            {
                numeric.Range = range;
            }
        }

        /// <summary>
        /// Called when the <see cref="InitialValueProperty"/> attached property is changed.
        /// </summary>
        /// <param name="sender">An instance of a UIElement on which the attached property is set.</param>
        /// <param name="e">Event data for the <see cref="DependencyPropertyChangedEventArgs"/> event.</param>
        private static void InitialValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The sender is not narrowed by type here; the property identifier belongs to
            // NumericControl<double, double>.
            SetProperty(sender, NumericControl<double, double>.ValueProperty, e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="InitialIntervalProperty"/> attached property is changed.
        /// </summary>
        /// <param name="sender">An instance of a UIElement on which the attached property is set.</param>
        /// <param name="e">Event data for the <see cref="DependencyPropertyChangedEventArgs"/> event.</param>
        private static void InitialIntervalChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            SetProperty(sender, NumericControl<double, double>.IntervalProperty, e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="InitialMinimumProperty"/> attached property is changed.
        /// </summary>
        /// <param name="sender">An instance of a UIElement on which the attached property is set.</param>
        /// <param name="e">Event data for the <see cref="DependencyPropertyChangedEventArgs"/> event.</param>
        private static void InitialMinimumChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Minimum is a property of the finite numeric controls and a bound of the text boxes'
            // Range, so each cast covers one family. For a sender of neither type, both calls
            // receive null and do nothing.
            SetProperty(sender as FiniteNumericControl<double, double>, FiniteNumericControl<double, double>.MinimumProperty, e.NewValue);
            SetRangeBound(sender as NumericTextBase<double, double>, e.NewValue, isMinimum: true);
        }

        /// <summary>
        /// Called when the <see cref="InitialMaximumProperty"/> attached property is changed.
        /// </summary>
        /// <param name="sender">An instance of a UIElement on which the attached property is set.</param>
        /// <param name="e">Event data for the <see cref="DependencyPropertyChangedEventArgs"/> event.</param>
        private static void InitialMaximumChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Maximum likewise differs between the two families, so both casts are needed.
            SetProperty(sender as FiniteNumericControl<double, double>, FiniteNumericControl<double, double>.MaximumProperty, e.NewValue);
            SetRangeBound(sender as NumericTextBase<double, double>, e.NewValue, isMinimum: false);
        }

        /// <summary>
        /// Called when the <see cref="InitialMaximumValueProperty"/> attached property is changed.
        /// </summary>
        /// <param name="sender">An instance of a UIElement on which the attached property is set.</param>
        /// <param name="e">Event data for the <see cref="DependencyPropertyChangedEventArgs"/> event.</param>
        private static void InitialMaximumValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            SetProperty(sender, VehicleNumericControl.MaximumValueProperty, e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="InitialWarningRangePercentageProperty"/> attached property is changed, which sets the <see cref="FuelGauge.WarningArcPercentageProperty"/>
        /// </summary>
        /// <param name="sender">An instance of a UIElement on which the attached property is set.</param>
        /// <param name="e">Event data for the <see cref="DependencyPropertyChangedEventArgs"/> event.</param>
        private static void InitialWarningRangePercentageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // This has the same target as InitialWarningArcPercentageChanged. When both are set,
            // whichever callback runs last decides the value.
            SetProperty(sender, FuelGauge.WarningArcPercentageProperty, e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="InitialWarningArcPercentageProperty"/> attached property is changed.
        /// </summary>
        /// <param name="sender">An instance of a UIElement on which the attached property is set.</param>
        /// <param name="e">Event data for the <see cref="DependencyPropertyChangedEventArgs"/> event.</param>
        private static void InitialWarningArcPercentageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            SetProperty(sender, FuelGauge.WarningArcPercentageProperty, e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="InitialWarningArcThresholdProperty"/> attached property is changed.
        /// </summary>
        /// <param name="sender">An instance of a UIElement on which the attached property is set.</param>
        /// <param name="e">Event data for the <see cref="DependencyPropertyChangedEventArgs"/> event.</param>
        private static void InitialWarningArcThresholdChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Each gauge type declares its own threshold property. Only the cast that matches the
            // sender's type gets through.
            SetProperty(sender as Speedometer, Speedometer.WarningArcThresholdProperty, e.NewValue);
            SetProperty(sender as Tachometer, Tachometer.WarningArcThresholdProperty, e.NewValue);
        }

        #endregion
    }
}
