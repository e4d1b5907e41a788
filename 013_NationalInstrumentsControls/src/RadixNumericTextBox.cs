using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

// ReSharper disable CheckNamespace
namespace NationalInstruments.Controls
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// A text box that provides advanced capabilities for editing numeric values.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <see cref="RadixNumericTextBox{TData}"/> is intended for applications that need to display integral data.
    /// </para>
    /// <para>
    /// Mouse wheel and arrow key interactions are supported by default. To disable these interactions, use the
    /// <see cref="InteractionMode"/> property. By default, you can edit the value by clicking on a section of the
    /// numeric text and typing directly.
    /// </para>
    /// <para>
    /// By default, the editing interactions affect the value using the <see cref="NumericTextBase{TData,TDisplayData}.Increment"/>
    /// value. To use a different increment for each interaction, use the following properties:
    /// <list type="bullet">
    ///     <item>
    ///         <description><see cref="NumericTextBase{TData,TDisplayData}.KeyboardIncrement"/></description>
    ///     </item>
    ///     <item>
    ///         <description><see cref="NumericTextBase{TData,TDisplayData}.MouseWheelIncrement"/></description>
    ///     </item>
    ///     <item>
    ///         <description><see cref="NumericTextBase{TData,TDisplayData}.ButtonIncrement"/></description>
    ///     </item>
    /// </list>
    /// </para>
    /// </remarks>
    public class RadixNumericTextBox<TData> : NumericTextBase<TData, TData>
    {
        private ValuePresenterArgs _args;
        private RadixValueFormatter _privateBackingFieldForProperty_ValueFormatter;

        /// <summary>Identifies the <see cref="RadixVisibility"/> dependency property.</summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty RadixVisibilityProperty =
            DependencyProperty.Register(
                "RadixVisibility",
                typeof(Visibility),
                typeof(RadixNumericTextBox<TData>),
                new PropertyMetadata(Visibility.Visible),
                DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>Identifies the <see cref="IsRadixEnabled"/> dependency property.</summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty IsRadixEnabledProperty =
            DependencyProperty.Register(
                "IsRadixEnabled",
                typeof(bool),
                typeof(RadixNumericTextBox<TData>),
                new PropertyMetadata(true));

        /// <summary>Identifies the <see cref="InteractionMode"/> dependency property.</summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty InteractionModeProperty =
            DependencyProperty.Register(
                "InteractionMode",
                typeof(NumericTextBoxInteractionModes),
                typeof(RadixNumericTextBox<TData>),
                new PropertyMetadata(
                    NumericTextBoxInteractionModes.ArrowKeys
                    | NumericTextBoxInteractionModes.ScrollWheel
                    | NumericTextBoxInteractionModes.ButtonClicks
                    | NumericTextBoxInteractionModes.TextInput,
                    InteractionModeChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<NumericTextBoxInteractionModes>);

        /// <summary>Identifies the <see cref="RadixBase"/> dependency property.</summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty RadixBaseProperty =
            DependencyProperty.Register(
                "RadixBase",
                typeof(RadixBase),
                typeof(RadixNumericTextBox<TData>),
                new PropertyMetadata(RadixBase.Decimal, RadixBaseChangedShim));

        /// <summary>
        /// Initializes a new instance of the <see cref="RadixNumericTextBox{TData}"/> class.
        /// </summary>
        public RadixNumericTextBox()
        {
            // A double click selects the whole number rather than one section, which helps when
            // replacing a value in a non-decimal base.
            Interactor.DoubleClickSelectAll = true;
        }

        /// <summary>
        /// Gets a value indicating whether the value input will process exponential numbers.
        /// </summary>
        protected override bool HandleExponentialInput
        {
            // Exponent notation is parsed only in base 10, because in base 16 the letter e is a
            // digit.
            get { return RadixBase == RadixBase.Decimal; }
        }

        /// <summary>
        /// Returns a string representation of the given value as displayed by the control.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <returns>The formatted value.</returns>
        protected override string FormatValue(TData value)
        {
            return ValueFormatter.Format(value, Args);
        }

        /// <summary>Returns the value for the given string.</summary>
        /// <param name="input">The string to parse.</param>
        /// <returns>The value associated with the given text.</returns>
        protected override TData ParseFormattedValue(string input)
        {
            return ValueFormatter.Parse<TData>(input, Args);
        }


        /// <summary>
        /// Creates a new value formatter for this control.
        /// </summary>
        /// <returns>The new value formatter.</returns>
        protected virtual RadixValueFormatter CreateValueFormatter()
        {
            return new RadixValueFormatter { Uppercase = false };
        }

        /// <summary>
        /// Invalidates the value formatter, causing it to be updated.
        /// </summary>
        protected virtual void InvalidateValueFormatter()
        {
            // Setting the field to null makes the ValueFormatter getter call CreateValueFormatter
            // again on next use, so overrides take effect.
            ValueFormatter = null;
            OnRadixBaseChanged();
        }

        /// <summary>
        /// Gets or sets the <see cref="Visibility" /> of the radix display of this control.
        /// </summary>
        /// <value>The visibility of the radix visibility.</value>
        /// <remarks>
        /// The visibility is defaulted to Visible.
        /// </remarks>
        public Visibility RadixVisibility
        {
            get { return (Visibility)GetValue(RadixVisibilityProperty); }
            set { SetValue(RadixVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the radix of this control is enabled.
        /// </summary>
        /// <value>Whether the radix is enabled.</value>
        /// <remarks>
        /// The value is defaulted to <see langword="true"/>.
        /// </remarks>
        public bool IsRadixEnabled
        {
            get { return (bool)GetValue(IsRadixEnabledProperty); }
            set { SetValue(IsRadixEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether value of the control can be changed by the user using arrow keys. Valid values
        /// are any combination of device modifiers to enable, or <see cref="NumericTextBoxInteractionModes.None"/>.
        /// </summary>
        /// <value>The interaction mode.</value>
        /// <remarks>
        /// The interaction mode is defaulted to <see cref="NumericTextBoxInteractionModes.ArrowKeys"/>.
        /// </remarks>
        public NumericTextBoxInteractionModes InteractionMode
        {
            get { return (NumericTextBoxInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadixNumericTextBox<TData>)d).OnInteractionModeChanged();
        }

        /// <summary>
        /// Determines whether the round-away-from-zero case should be applied, based upon the first character
        /// of the fractional input string.
        /// </summary>
        /// <param name="lastIntegralCharacter">The last character in the integer text.</param>
        /// <param name="fractionalCharacters">The fractional text.</param>
        /// <returns>Whether the value should be rounded away from zero.</returns>
        protected override bool ShouldCharacterCauseRoundingAwayFromZero(
          char lastIntegralCharacter, string fractionalCharacters)
        {
            // Base 10 keeps the inherited rule. Other bases round away from zero when the first
            // fractional digit is at least half the base.
            if (RadixBase == RadixBase.Decimal)
            {
                return base.ShouldCharacterCauseRoundingAwayFromZero(
                    lastIntegralCharacter, fractionalCharacters);
            }
            // Only the first fractional character is checked. Octal "7.4" rounds up because 4 is
            // half of 8, and "7.3" does not.
            return GetRoundingCharacters(RadixBase).IndexOf(fractionalCharacters[0]) >= 0;
        }

        /// <summary>
        /// Gets the characters that cause rounding away from zero in the given base.
        /// </summary>
        private static string GetRoundingCharacters(RadixBase radix)
        {
            // Remember that the first character is the last positive and lowest-magnitude value.
            switch (radix)
            {
                case RadixBase.Binary:
                    return "1";
                case RadixBase.Octal:
                    return "4567";
                case RadixBase.Hexadecimal:
                    return LocalizationHelpers.NotLocalized("89abcdefABCDEF");
                case RadixBase.Decimal:
                default:
                    return "56789";
            }
        }

        /// <summary>
        /// Called internally whenever the base used to convert an integer to a string is changed.
        /// </summary>
        private void OnRadixBaseChanged()
        {
            // The radix is pushed into the cached formatter directly. If the formatter is later
            // recreated, InvalidateValueFormatter pushes the radix into the new one again.
            RadixBase value = RadixBase;
            ValueFormatter.RadixBase = value;
            // Casts the enum to a byte. For a power-of-two value, Signed is forced to false;
            // otherwise it is left null.
            ValueFormatter.Signed = MathUtility.IsPowerOfTwo((byte)value) ? (bool?)false : null;
            InvalidateFormattedValue();
        }

        /// <summary>
        /// Occurs when the <see cref="InteractionMode"/> property changes.
        /// </summary>
        /// <remarks>
        /// This method allows the <see cref="NumericTextBoxInteractionModes"/> enum to simplify the API surface
        /// rather than having to use a large number of independent Boolean properties.
        /// </remarks>
        private void OnInteractionModeChanged()
        {
            NumericTextBoxInteractionModes value = InteractionMode;
            IsKeyboardIncrementDecrementEnabled = value.HasFlag(NumericTextBoxInteractionModes.ArrowKeys);
            IsScrollWheelIncrementDecrementEnabled = value.HasFlag(NumericTextBoxInteractionModes.ScrollWheel);
            // The whole box is read-only only when the mode is exactly ReadOnly; text editing
            // follows the text input flag.
            IsReadOnly = value == NumericTextBoxInteractionModes.ReadOnly;
            UpdateValueInputReadOnly();
        }

        /// <inheritdoc/>
        protected override bool IsTextInputEnabled => InteractionMode.HasFlag(NumericTextBoxInteractionModes.TextInput);

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(RadixNumericTextBox<TData>));
        }

        /// <summary>
        /// Gets or sets the base used to display an integral value as a string.
        /// </summary>
        /// <value>The base.</value>
        /// <remarks>
        /// The radix base is defaulted to <see cref="Controls.RadixBase.Decimal"/>.
        /// </remarks>
        public RadixBase RadixBase
        {
            get { return (RadixBase)GetValue(RadixBaseProperty); }
            set { SetValue(RadixBaseProperty, value); }
        }

        private static void RadixBaseChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadixNumericTextBox<TData>)d).OnRadixBaseChanged();
        }

        private ValuePresenterArgs Args
        {
            // The cache is refreshed with the current culture on every access, so formatting
            // follows culture changes.
            get { return ValuePresenterArgs.UpdateCache(ref _args, this, CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// The formatter is created lazily on first access, so a subclass override of
        /// CreateValueFormatter is used rather than one built in the base constructor.
        /// </summary>
        private RadixValueFormatter ValueFormatter
        {
            get
            {
                if (_privateBackingFieldForProperty_ValueFormatter == null)
                {
                    ValueFormatter = CreateValueFormatter();
                }
                return _privateBackingFieldForProperty_ValueFormatter;
            }
            set
            {
                if (!Equals(_privateBackingFieldForProperty_ValueFormatter, value))
                {
                    _privateBackingFieldForProperty_ValueFormatter = value;
                }
            }
        }
    }
}
