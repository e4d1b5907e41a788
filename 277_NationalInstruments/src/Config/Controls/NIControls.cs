using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Config.Controls
{
    /// <summary>
    /// Custom ComboBox control to encapsulate use of a custom ComboBoxItem.
    /// </summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
        #region Overrides
        /// <summary>
        /// Creates the custom ComboBoxItem container.
        /// </summary>
        /// <returns></returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every item container is the custom ComboBoxItem, so all items in this list select on
            // release rather than on press.
            return new ComboBoxItem();
        }
        #endregion
    }

    /// <summary>
    /// Custom ComboBox item that ignores the left mouse button down event
    /// and processes the click when the left mouse button is released.
    /// </summary>
    public class ComboBoxItem : System.Windows.Controls.ComboBoxItem
    {
        #region Overrides
        /// <summary>
        /// Process the left mouse click.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Mark the event as handled so the base routine is not called.
            e.Handled = true;
        }

        /// <summary>
        /// Process the left mouse click.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Runs the base press handling on release, so an item is only selected when the mouse
            // button comes up; the press itself is swallowed in OnMouseLeftButtonDown.
            base.OnMouseLeftButtonDown(e);

            // Mark the event as non-handled so the ComboBoxItem
            // processes it as expected.
            e.Handled = false;

            // Must follow the deferred press handling and the reset of Handled, so the base
            // release logic sees the same sequence as an ordinary click.
            base.OnMouseLeftButtonUp(e);
        }
        #endregion
    }

    /// <summary>
    /// NumericControl - Represents an encapsulation of a TextBox and its associated spinner.
    /// </summary>
    [TemplatePart(Name = "UpArrow", Type = typeof(System.Windows.Controls.Primitives.ButtonBase))]
    [TemplatePart(Name = "DownArrow", Type = typeof(System.Windows.Controls.Primitives.ButtonBase))]
    [TemplatePart(Name = "ValueTextBox", Type = typeof(System.Windows.Controls.TextBox))]
    [TemplatePart(Name = "ValidationTooltip", Type = typeof(ToolTip))]
    public class NumericControl : System.Windows.Controls.Control
    {
        #region Fields
        /// <summary>
        /// The defaults leave the range effectively unbounded until MinValue or MaxValue is set.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(
            "MinValue",
            typeof(double),
            typeof(NumericControl),
            new PropertyMetadata(double.MinValue, OnRangeChanged));

        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(
            "MaxValue",
            typeof(double),
            typeof(NumericControl),
            new PropertyMetadata(double.MaxValue, OnRangeChanged));

        /// <summary>
        /// Typed as object so bindings can supply text or other numeric types; the default is a
        /// boxed double 0.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(object),
            typeof(NumericControl),
            new PropertyMetadata((double)0, OnValueChanged));

        /// <summary>
        /// Shares OnRangeChanged because the numeric type also decides the spinner step.
        /// </summary>
        public static readonly DependencyProperty NumericTypeProperty =
            DependencyProperty.Register("NumericType",
                                        typeof(TextBoxFilterType),
                                        typeof(NumericControl),
                                        new PropertyMetadata(TextBoxFilterType.Decimal, OnRangeChanged));

        #endregion

        #region Construction

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public NumericControl() : base()
        {
            // Use type instead of hard coding the name to avoid
            // name mismatches that will not be detected at compile time.
            DefaultStyleKey = typeof(NumericControl);
            UpdateInterval();
        }

        #endregion Construction

        #region Public


        /// <summary>
        /// Gets or sets the Minimum value for the control.
        /// </summary>
        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }


        /// <summary>
        /// Gets or sets the Maximum value for the control.
        /// </summary>
        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the current value for the control.
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the numeric type for the control.
        /// </summary>
        public TextBoxFilterType NumericType
        {
            get { return (TextBoxFilterType)GetValue(NumericTypeProperty); }
            set { SetValue(NumericTypeProperty, value); }
        }

        #endregion Public

        #region Overrides

        /// <summary>
        /// Retreives all template parts and configures any event handlers.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Connect button click events.
            ButtonBase upArrow = GetTemplateChild("UpArrow") as ButtonBase;
            // Each template part is optional; when one is missing, only its feature is left off.
            if (upArrow != null)
            {
                upArrow.Click += new RoutedEventHandler(UpArrow_Click);
            }

            ButtonBase downArrow = GetTemplateChild("DownArrow") as ButtonBase;
            if (downArrow != null)
            {
                downArrow.Click += new RoutedEventHandler(DownArrow_Click);
            }

            // Process any up/down arrow keys within the TextBox.
            TextBox valueTextBox = GetTemplateChild("ValueTextBox") as TextBox;
            if (valueTextBox != null)
            {
                valueTextBox.KeyDown += new KeyEventHandler(ValueTextBox_ValidateKeyDown);
            }

            // Register the validation error tool tip.
            _toolTip = GetTemplateChild("ValidationTooltip") as ToolTip;

            // Connect GotFocus/LostFocus events with the custom control (instead of any child controls) to capture the event bubbling up.
            GotFocus += new RoutedEventHandler(Control_GotFocus);
            // These handlers are attached to the control itself, so focus changes bubbling up from
            // the TextBox or the buttons also reach them.
            LostFocus += new RoutedEventHandler(Control_LostFocus);
        }
        #endregion

        #region Private, Internal and Protected Methods

        /// <summary>
        /// Helper method that calculates the interval for each up/down arrow button click.
        /// </summary>
        private void UpdateInterval()
        {
            // A step of 0.1 applies only to Decimal controls whose range is 1 or narrower;
            // otherwise the step is 1. For example, 0 to 0.5 as Decimal steps by 0.1, and 0 to 10
            // steps by 1. The default range overflows to infinity and gives 1.
            _clickInterval = (((MaxValue - MinValue) > 1) || (NumericType != TextBoxFilterType.Decimal)) ? 1 : 0.1;
        }

        /// <summary>
        /// Property changed callback for the MinValue, MaxValue, and NumericType properties.
        /// </summary>
        /// <param name="sender">Control that raised the change.</param>
        /// <param name="e">Event arguments</param>
        private static void OnRangeChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            NumericControl optionsField = sender as NumericControl;
            // The constructor computes the interval for the defaults; after that it is recomputed
            // only here, so it reflects the last change to MinValue, MaxValue or NumericType.
            optionsField.UpdateInterval();
        }

        /// <summary>
        /// Property changed callback the Value property.
        /// </summary>
        /// <param name="sender">Control that raised the change.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // No need to validate if the value is null. 
            // Null values are passed in when binding is being initialized.
            if(e.NewValue == null)
                return;

            // Values that cannot be converted, such as unparsable text, are left in Value
            // unclamped.
            try
            {
                // Setting Value below re-enters this callback with an in-range value, so the clamp
                // settles after one extra pass. A clamped Value becomes a double, whatever type
                // was bound.
                NumericControl control = (NumericControl)sender;
                double newValue = Convert.ToDouble(e.NewValue);

                // Clamp the value to the valid range.
                if (newValue < control.MinValue )
                    control.Value = control.MinValue;
                else if(newValue > control.MaxValue)
                    control.Value = control.MaxValue;
            }
            catch (InvalidCastException) { }
            catch (FormatException) { }
            catch (OverflowException) { }
        }


        /// <summary>
        /// Event handler invoked when the up spinner is clicked.
        /// </summary>
        /// <param name="sender">Control that raised the change.</param>
        /// <param name="e">Event arguments</param>
        private void UpArrow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Calculate the value based on the upper value limit.
                double upIntervalCap = Convert.ToDouble(Value) + _clickInterval;
                // With Value 9.5, a step of 1 and MaxValue 10, the result is capped at 10. A null
                // Value converts to 0 before stepping.
                Value = Math.Min(upIntervalCap, MaxValue);
            }
            catch (FormatException) { }
            catch (OverflowException) { }
        }


        /// <summary>
        /// Event handler invoked when the down spinner is clicked.
        /// </summary>
        /// <param name="sender">Control that raised the change.</param>
        /// <param name="e">Event arguments</param>
        private void DownArrow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Calculate the value based on the lower value limit.
                double downIntervalCap = Convert.ToDouble(Value) - _clickInterval;

                // With Value 0.05, a step of 0.1 and MinValue 0, the result is held at 0.
                Value = Math.Max(downIntervalCap, MinValue);
            }
            catch (FormatException) { }
            catch (OverflowException) { }
        }

        /// <summary>
        /// Event handler invoked when the up/down arrow key is clicked within the TextBox.
        /// </summary>
        /// <param name="sender">TextBox invoked upon KeyDown event.</param>
        /// <param name="e">KeyDown event arguments.</param>
        void ValueTextBox_ValidateKeyDown(object sender, KeyEventArgs e)
        {
            // The arrow keys reuse the spinner handlers, which never read their sender or event
            // arguments, so passing null is acceptable.
            if (e.Key == Key.Up)
            {
                // Turn up spinner and turn of this key event.
                UpArrow_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Down)
            {
                // Turn down spinner and turn of this key event.
                DownArrow_Click(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event handler invoked when the NumericControl receives focus.
        /// </summary>
        /// <param name="sender">Control that raised the change.</param>
        /// <param name="e">Event arguments</param>
        private void Control_GotFocus(object sender, RoutedEventArgs e)
        {
            // Show the tooltip.
            if (_toolTip != null && Validation.GetHasError(this) == true)
            {
                // Shown only when the control carries a validation error at the moment focus
                // arrives.
                _toolTip.Visibility = Visibility.Visible;
                _toolTip.IsOpen = true;
            }
        }

        /// <summary>
        /// Event handler invoked when the NumericControl loses focus.
        /// </summary>
        /// <param name="sender">Control that raised the change.</param>
        /// <param name="e">Event arguments</param>
        private void Control_LostFocus(object sender, RoutedEventArgs e)
        {
            // Hide the tooltip.
            if (_toolTip != null)
            {
                // Hidden on every loss of focus, whether or not an error is present.
                _toolTip.Visibility = Visibility.Collapsed;
                _toolTip.IsOpen = false;
            }
        }

        #endregion Private, Internal and Protected Methods

        #region Local Members

        // Store the tooltip for validation messages.
        ToolTip _toolTip;

        // Store the interval for each up/down arrow button click.
        double _clickInterval;

        #endregion Local Members
    }
}
