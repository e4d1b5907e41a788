using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A numeric text box for the shell's panes whose value is of whatever numeric type is given to it (a command binds
    /// an int, a double, a uint...). The text shows the value; an edit is committed on Enter or when the box loses the
    /// keyboard focus, parsed as the value's type (else the range's, else double) and clipped to the
    /// <see cref="Range"/>; Escape restores the text of the value.
    /// </summary>
    public class ShellNumericTextBox : TextBox
    {
        /// <summary>
        /// Identifies the Value property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(object),
            typeof(ShellNumericTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (sender, e) => ((ShellNumericTextBox)sender).OnValueChanged()));

        /// <summary>
        /// Identifies the Range property: a <see cref="IRange"/> (a Range of the value's type) or null for no limits.
        /// </summary>
        public static readonly DependencyProperty RangeProperty = DependencyProperty.Register(
            "Range",
            typeof(object),
            typeof(ShellNumericTextBox),
            new PropertyMetadata(null, (sender, e) => ((ShellNumericTextBox)sender).OnRangeChanged()));

        /// <summary>
        /// Identifies the InteractionMode property.
        /// </summary>
        public static readonly DependencyProperty InteractionModeProperty = DependencyProperty.Register(
            "InteractionMode",
            typeof(NumericTextBoxInteractionModes),
            typeof(ShellNumericTextBox),
            new PropertyMetadata(NumericTextBoxInteractionModes.TextInput, (sender, e) => ((ShellNumericTextBox)sender).OnInteractionModeChanged()));

        /// <summary>
        /// Raised when the value has changed.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the range the value is clipped to.
        /// </summary>
        public object Range
        {
            get { return GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }

        /// <summary>
        /// Gets or sets how the value can be changed: the text can be typed over only with
        /// <see cref="NumericTextBoxInteractionModes.TextInput"/>, and the arrow keys step it by the <see cref="Interval"/> with
        /// <see cref="NumericTextBoxInteractionModes.ArrowKeys"/> (this box has no up and down buttons).
        /// </summary>
        public NumericTextBoxInteractionModes InteractionMode
        {
            get { return (NumericTextBoxInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the step of the arrow keys, or null for one.
        /// </summary>
        public object Interval { get; set; }

        /// <summary>
        /// Gets or sets the width of the box; <see cref="double.NaN"/> sizes it to its text.
        /// </summary>
        public double TextBoxWidth
        {
            get { return Width; }
            set { Width = value; }
        }

        /// <inheritdoc />
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.Key == Key.Up || e.Key == Key.Down) && InteractionMode.HasFlag(NumericTextBoxInteractionModes.ArrowKeys) && Value != null)
            {
                try
                {
                    var interval = Interval == null ? 1 : Convert.ToDouble(Interval, CultureInfo.InvariantCulture);
                    var step = Convert.ToDouble(Value, CultureInfo.InvariantCulture) + (e.Key == Key.Up ? interval : -interval);
                    SetCurrentValue(ValueProperty, Clip(Convert.ChangeType(step, Value.GetType(), CultureInfo.InvariantCulture)));
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is InvalidCastException)
                {
                }
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
            {
                CommitText();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                ShowValue();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        /// <inheritdoc />
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            CommitText();
            base.OnLostKeyboardFocus(e);
        }

        private void OnValueChanged()
        {
            ShowValue();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnInteractionModeChanged()
        {
            IsReadOnly = !InteractionMode.HasFlag(NumericTextBoxInteractionModes.TextInput);
        }

        private void OnRangeChanged()
        {
            var clipped = Clip(Value);
            if (!Equals(clipped, Value))
            {
                SetCurrentValue(ValueProperty, clipped);
            }
        }

        /// <summary>Gets or sets the unit shown after the number (341's clock frequency in MHz); null or empty shows none.
        /// Typed text may end with it.</summary>
        public string UnitAnnotations { get; set; }

        /// <summary>Gets or sets the formatter of the text, or null to show the value as it is.</summary>
        public ValueFormatter ValueFormatter { get; set; }

        /// <summary>Gets or sets whether a typed infinity is accepted (else the text of the value is restored).</summary>
        public bool AllowsInfinity { get; set; } = true;

        private void ShowValue()
        {
            var formattable = Value as IFormattable;
            Text = ValueFormatter != null && Value != null ? ValueFormatter.Format(Value, new ValuePresenterArgs(this, CultureInfo.CurrentCulture))
                : formattable != null ? formattable.ToString(null, CultureInfo.CurrentCulture) : Value?.ToString() ?? string.Empty;
            if (!string.IsNullOrEmpty(UnitAnnotations) && Value != null)
            {
                Text += " " + UnitAnnotations;
            }
        }

        /// <summary>
        /// Parses the text as the value's type; text that does not parse restores the text of the value.
        /// </summary>
        private void CommitText()
        {
            var range = Range as IRange;
            var valueType = Value?.GetType() ?? range?.DataType ?? typeof(double);
            object parsed;
            try
            {
                var text = Text.Trim();
                if (!string.IsNullOrEmpty(UnitAnnotations) && text.EndsWith(UnitAnnotations, StringComparison.CurrentCultureIgnoreCase))
                {
                    text = text.Substring(0, text.Length - UnitAnnotations.Length).TrimEnd();
                }
                parsed = Convert.ChangeType(text, valueType, CultureInfo.CurrentCulture);
                if (!AllowsInfinity && (parsed is double d && double.IsInfinity(d) || parsed is float f && float.IsInfinity(f)))
                {
                    throw new FormatException();
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is InvalidCastException)
            {
                ShowValue();
                return;
            }

            parsed = Clip(parsed);
            if (Equals(parsed, Value))
            {
                ShowValue();
            }
            else
            {
                SetCurrentValue(ValueProperty, parsed);
            }
        }

        /// <summary>
        /// Clips a value to the range when both are of one comparable type.
        /// </summary>
        private object Clip(object value)
        {
            var range = Range as IRange;
            var comparable = value as IComparable;
            if (range == null || comparable == null || range.DataType != value.GetType())
            {
                return value;
            }

            var minimum = range.GetMinimum();
            var maximum = range.GetMaximum();
            if (comparable.CompareTo(minimum) < 0)
            {
                return minimum;
            }
            return comparable.CompareTo(maximum) > 0 ? maximum : value;
        }
    }
}
