using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that allows you to display and capture the numeric value of a <see cref="Range{T}.Min" /> / <see cref="Range{T}.Max"/> typed object such as a double.
    /// </summary>
    /// <typeparam name="TData">The type of the <see cref="NumericCore{T}.Value" /> object.</typeparam>
#pragma warning disable SS002 // Public APIs should be documented (Protected and Public Constructors excluded)
    public class NumericTextBox<TData> : NumericTextBase<TData, TData>
    {
        /// <summary>
        /// Identifies the <see cref="AllowUndefinedValues"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
#pragma warning disable SS003 // Public dependency properties should be documented
        public static readonly DependencyProperty AllowUndefinedValuesProperty = DependencyProperty.Register(nameof(AllowUndefinedValues), typeof(bool), typeof(NumericTextBox<TData>),
            new PropertyMetadata(true, AllowUndefinedValuesChangedShim));

        /// <summary>
        /// Identifies the <see cref="InteractionMode"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty InteractionModeProperty = DependencyProperty.Register(nameof(InteractionMode), typeof(NumericTextBoxInteractionModes), typeof(NumericTextBox<TData>),
            new PropertyMetadata(NumericTextBoxInteractionModes.ArrowKeys | NumericTextBoxInteractionModes.ScrollWheel | NumericTextBoxInteractionModes.ButtonClicks | NumericTextBoxInteractionModes.TextInput, InteractionModeChangedShim), DependencyPropertyCallbacks.IsValidEnum<NumericTextBoxInteractionModes>);

        /// <summary>
        /// Identifies the ValueFormatter dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ValueFormatterProperty = DependencyProperty.Register(nameof(ValueFormatter), typeof(ValueFormatter), typeof(NumericTextBox<TData>), new PropertyMetadata(ValuePresenterHelper.DefaultValueFormatter, ValueFormatterChangedShim), DependencyPropertyCallbacks.IsNotNull<ValueFormatter>);

        /// <summary>
        /// Identifies the AllowDigitIncrement dependency property: whether a single digit of the value may be stepped. Written
        /// new (declared in no part): the complex-number text boxes turn it off, as complex numbers have no increment order.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty AllowDigitIncrementProperty = DependencyProperty.Register("AllowDigitIncrement", typeof(bool), typeof(NumericTextBox<TData>), new PropertyMetadata(true));
#pragma warning restore SS003 // Public dependency properties should be documented

        /// <include file='NumericTextBox.cs.xml' path='docs/member[@name="AllowUndefinedValuesProperty"]/*' />
        public bool AllowUndefinedValues
        {
            get { return (bool)GetValue(AllowUndefinedValuesProperty); }
            set { SetValue(AllowUndefinedValuesProperty, value); }
        }

        private static void AllowUndefinedValuesChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ((NumericTextBox<TData>)d).OnAllowUndefinedValuesChanged();
        }

        /// <include file='NumericTextBox.cs.xml' path='docs/member[@name="InteractionModeProperty"]/*' />
        public NumericTextBoxInteractionModes InteractionMode
        {
            get { return (NumericTextBoxInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        private static void InteractionModeChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ((NumericTextBox<TData>)d).OnInteractionModeChanged(
            (NumericTextBoxInteractionModes)e.OldValue, (NumericTextBoxInteractionModes)e.NewValue);
        }

        /// <summary>
        /// A dependency property that represents/indentifies 
        /// a string formatter that is used to format values.
        /// </summary>
        /// <value>
        /// A value of type <see cref="ValueFormatter"/>. The default value is <see cref="ValuePresenterHelper.DefaultValueFormatter"/>.
        /// </value>
        public ValueFormatter ValueFormatter
        {
            get { return (ValueFormatter)GetValue(ValueFormatterProperty); }
            set { SetValue(ValueFormatterProperty, value); }
        }

        private static void ValueFormatterChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericTextBox<TData>)d).OnValueFormatterChanged((ValueFormatter)e.OldValue, (ValueFormatter)e.NewValue);
        }

        /// <summary>
        /// Called when the value of the <see cref="ValueFormatter"/> property effectively changes, and raises the ValueFormatterChanged event.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnValueFormatterChanged(ValueFormatter oldValue, ValueFormatter newValue)
        {
            OnValueFormatterChanged();
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static NumericTextBox()
        {
        }

        /// <include file='NumericTextBox.cs.xml' path='docs/member[@name="LicenseCheck"]/*' />
        override internal IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(NumericTextBox<TData>));
        }

        #region Constructors

        /// <include file='NumericTextBox.cs.xml' path='docs/member[@name="NumericTextBox"]/*' />
        public NumericTextBox()
        {
            Interactor.DoubleClickSelectAll = true;
        }

        #endregion

        #region Overridable Methods

        /// <summary>
        /// Clips an input value to the valid range of the control.
        /// </summary>
        /// <param name="coercedValue">The input value to coerce.</param>
        /// <returns>The coerced value.</returns>
        protected override TData ClipCoercedValue(TData coercedValue)
        {
            // This is read before any change so that an undefined input can fall back to the last
            // committed value.
            TData previousValue = CoercedValue;
            var valueIsDefined = Default<TData>.Comparer.IsDefined(coercedValue);
            // When undefined values are allowed they pass through unclipped, because clipping
            // applies only to defined values.
            if (AllowUndefinedValues)
            {
                return valueIsDefined ? base.ClipCoercedValue(coercedValue) : coercedValue;
            }
            // When undefined values are not allowed, an undefined input keeps the previous value.
            // But if the previous value is also undefined there is nothing to fall back to, and
            // the input goes to the base clip.
            return valueIsDefined || !Default<TData>.Comparer.IsDefined(previousValue) ? base.ClipCoercedValue(coercedValue) : previousValue;
        }

        /// <summary>
        /// Formats the value of the coerced value to be displayed in the text box.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <returns>The formatted value.</returns>
        protected override string FormatValue(TData value)
        {
            return ValueFormatter.Format(value, Args);
        }

        /// <summary>
        /// Parses the formatted value and returns the value of the control.
        /// </summary>
        /// <param name="input">The formatted input.</param>
        /// <returns>The parsed value.</returns>
        protected override TData ParseFormattedValue(string input)
        {
            return ValueFormatter.Parse<TData>(input, Args);
        }

        #endregion

        /// <summary>
        /// Called when the <see cref="AllowUndefinedValues"/> effectively changes.
        /// </summary>
        private void OnAllowUndefinedValuesChanged()
        {
            // A switch of this setting only affects an undefined Value, so coercion is redone only
            // in that case.
            if (!Default<TData>.Comparer.IsDefined(Value)) InvalidateCoercedValue();
        }

        /// <summary>
        /// Called when the <see cref="InteractionMode"/> changes.
        /// </summary>
        /// <param name="oldMode">The old value.</param>
        /// <param name="newMode">The new value.</param>
        private void OnInteractionModeChanged(NumericTextBoxInteractionModes oldMode, NumericTextBoxInteractionModes newMode)
        {
            // The whole box is read-only only when no flag is set. Text editing follows the text
            // input flag, while the arrow and wheel flags are read on their own.
            IsKeyboardIncrementDecrementEnabled = newMode.HasFlag(NumericTextBoxInteractionModes.ArrowKeys);
            IsScrollWheelIncrementDecrementEnabled = newMode.HasFlag(NumericTextBoxInteractionModes.ScrollWheel);
            IsReadOnly = newMode == NumericTextBoxInteractionModes.ReadOnly;
            UpdateValueInputReadOnly();
        }

        /// <inheritdoc/>
        protected override bool IsTextInputEnabled => InteractionMode.HasFlag(NumericTextBoxInteractionModes.TextInput);

        #region FormatInfo Dependency Property

        private ValuePresenterArgs _args;

        private ValuePresenterArgs Args
        {
            // The arguments are refreshed against the current culture on every access. Formatting
            // and parsing therefore follow culture changes without an explicit invalidation.
            get { return ValuePresenterArgs.UpdateCache(ref _args, this, CultureInfo.CurrentCulture); }
        }

        private void OnValueFormatterChanged()
        {
            // A new formatter changes only how the value is displayed, so only the text is
            // invalidated and the value is left as is.
            InvalidateFormattedValue();
        }
        #endregion
    }
}
