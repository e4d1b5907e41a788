using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Represents the numeric control
    /// </summary>
    [TemplatePart(Name = "UpArrow", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "DownArrow", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "ValueTextBox", Type = typeof(TextBox))]
    public class NumericControl : Control
    {
        #region Public Properties
        /// <summary>
        /// Dependency property of numeric control's MinValue
        /// </summary>
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(double), typeof(NumericControl), new PropertyMetadata(0.0 , OnRangeChanged));

        /// <summary>
        /// Dependency property of numeric control's MaxValue
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(double), typeof(NumericControl), new PropertyMetadata(0.0, OnRangeChanged));

        /// <summary>
        /// Dependency property of numeric control's Value
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(NumericControl), new PropertyMetadata(0.0, OnValueChanged, OnCoerceValue));

        /// <summary>
        /// Dependency property of numeric control's NumericType
        /// </summary>
        public static readonly DependencyProperty NumericTypeProperty =
            DependencyProperty.Register(
            "NumericType",
            typeof(Internal.Uixml.ObjectModel.TextValidationType),
            typeof(NumericControl),
            new PropertyMetadata(Internal.Uixml.ObjectModel.TextValidationType.Double, OnRangeChanged));

        /// <summary>
        /// Gets or sets the minimum value allowed for this control.
        /// </summary>
        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }

            set { SetValue(MinValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the maximum value allowed for this control.
        /// </summary>
        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }

            set { SetValue(MaxValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value assigned for this control.
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }

            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the numeric type for this control.
        /// </summary>
        public Internal.Uixml.ObjectModel.TextValidationType NumericType
        {
            get { return (Internal.Uixml.ObjectModel.TextValidationType)GetValue(NumericTypeProperty); }

            set { SetValue(NumericTypeProperty, value); }
        }
        #endregion

        #region Private Fields
        private double _clickInterval;
        #endregion

        #region Public Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericControl"/> class.
        /// </summary>
        public NumericControl()
        {
            // This makes the control take its default style for the NumericControl type from the
            // theme.
            DefaultStyleKey = typeof(NumericControl);
        }

        /// <summary>
        /// Called when [template is applyed].
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Each template part is optional. A missing part just leaves its button or key
            // handling unwired.
            if (Template.FindName("UpArrow", this) is ButtonBase upArrow)
            {
                upArrow.Click += UpArrow_Click;
            }

            if (Template.FindName("DownArrow", this) is ButtonBase downArrow)
            {
                downArrow.Click += DownArrow_Click;
            }

            if (Template.FindName("ValueTextBox", this) is TextBox valueTextBox)
            {
                valueTextBox.PreviewKeyDown += ValueTextBox_ValidateKeyDown;
            }
        }
        #endregion

        #region Private Methods
        private void UpdateInterval()
        {
            // The step is 0.1 only for a Double type whose range is at most one wide, e.g. 0 to 1
            // steps by 0.1 while 0 to 1.5 steps by 1. It is recomputed only when MinValue,
            // MaxValue or NumericType change.
            if (MaxValue - MinValue > 1 ||
                NumericType != Internal.Uixml.ObjectModel.TextValidationType.Double)
            {
                // not a double, or a range wider than one: step by one
                _clickInterval = 1;
                return;
            }
            _clickInterval = 0.1; // a double with a range of at most one
        }

        private static void OnRangeChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((NumericControl)sender).UpdateInterval();
            ((NumericControl)sender).CoerceValue(ValueProperty);
        }

        private static object OnCoerceValue(DependencyObject sender, object baseValue)
        {
            NumericControl numericControl = (NumericControl)sender;
            if (baseValue is null)
            {
                return baseValue;
            }

            try
            {
                double value = Convert.ToDouble(baseValue);
                if (value < numericControl.MinValue)
                {
                    return numericControl.MinValue;
                }

                if (value > numericControl.MaxValue)
                {
                    return numericControl.MaxValue;
                }
            }
            catch (FormatException)
            {
                // no need to do anything, just ignore it
            }

            return baseValue;
        }

        private static void OnValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            NumericControl numericControl = (NumericControl)sender;

            if (e.NewValue is null)
            {
                return;
            }

            try
            {
                double value = Convert.ToDouble(e.NewValue);
                // Assigning a clamped Value raises this handler again. The new value is then
                // inside the range, so the second pass changes nothing.
                if (value < numericControl.MinValue)
                {
                    numericControl.Value = numericControl.MinValue;
                }
                else if (value > numericControl.MaxValue)
                {
                    numericControl.Value = numericControl.MaxValue;
                }
            }
            catch (FormatException)
            {
                // no need to do anything, just ignore it
            }
        }

        private void UpArrow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stepping replaces Value with a boxed double whatever type it held before.
                double temp = Convert.ToDouble(Value) + _clickInterval;
                // The result is capped at MaxValue, e.g. 0.95 + 0.1 = 1.05 becomes 1 when MaxValue
                // is 1.
                Value = Math.Min(temp, MaxValue);
            }
            catch (FormatException)
            {
                // no need to process anything, just ignore
            }
            catch (OverflowException)
            {
                // no need to process anything, just ignore
            }
        }

        private void DownArrow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                double temp = Convert.ToDouble(Value) - _clickInterval;
                // The result is floored at MinValue, e.g. 0.05 - 0.1 becomes 0 when MinValue is 0.
                Value = Math.Max(temp, MinValue);
            }
            catch (FormatException)
            {
                // no need to process anything, just ignore
            }
            catch (OverflowException)
            {
                // no need to process anything, just ignore
            }
        }

        private void ValueTextBox_ValidateKeyDown(object sender, KeyEventArgs e)
        {
            // Marking the arrow keys handled stops the TextBox from treating them as caret moves,
            // so they only step the value. The click handlers use neither argument, so null is
            // passed for both.
            if (e.Key == Key.Up)
            {
                UpArrow_Click(null, null);
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Down)
            {
                DownArrow_Click(null, null);
                e.Handled = true;
                return;
            }

            // validate the key
            if (!(sender is TextBox obj))
            {
                obj = e.OriginalSource as TextBox;
            }

            // A handled key never reaches the TextBox, so characters that fail validation for
            // NumericType are not typed.
            e.Handled = !TextValidation.IsValidCharacter(obj, e.Key, NumericType);
        }
        #endregion
    }
}
