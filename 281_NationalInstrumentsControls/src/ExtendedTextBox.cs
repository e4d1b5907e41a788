using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a System.Windows.Controls.TextBox that exposes watermark text and behavior.
    /// </summary>
    [TemplateVisualState(Name = WatermarkedStateName)]
    [TemplateVisualState(Name = UnwatermarkedStateName)]
    public class ExtendedTextBox : TextBox
    {
        private const string WatermarkedStateName = "Watermarked";
        private const string UnwatermarkedStateName = "Unwatermarked";

        private bool _hasFocus;

        /// <summary>
        /// Identifies the NationalInstruments.Controls.ExtendedTextBox.WatermarkBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkBrushProperty =
            DependencyProperty.Register("WatermarkBrush",
                                        typeof(Brush),
                                        typeof(ExtendedTextBox),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Identifies the NationalInstruments.Controls.ExtendedTextBox.WatermarkText dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkTextProperty =
            DependencyProperty.Register("WatermarkText",
                                        typeof(string),
                                        typeof(ExtendedTextBox),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Identifies the NationalInstruments.Controls.ExtendedTextBox.FocusSelectionMode dependency property.
        /// </summary>
        public static readonly DependencyProperty FocusSelectionModeProperty
            = DependencyProperty.Register(
                "FocusSelectionMode",
                typeof(FocusSelectionMode),
                typeof(ExtendedTextBox),
                new PropertyMetadata(FocusSelectionMode.Caret, FocusSelectionModeChangedShim));

        /// <summary>
        /// Initializes a new instance of the ExtendedTextBox class.
        /// </summary>
        public ExtendedTextBox()
        {
            // InitializeInstance sets DefaultStyleKey again; the repeat sets the same value and
            // does no harm.
            DefaultStyleKey = typeof(ExtendedTextBox);
            InitializeInstance();
        }

        private void InitializeInstance()
        {
            DefaultStyleKey = typeof(ExtendedTextBox);
            // The watermark depends on the text, so every text change re-evaluates the visual
            // state.
            TextChanged += OnTextChanged;
        }

        /// <summary>
        /// Invoked whenever an unhandled System.Windows.UIElement.LostFocus event reaches this element in its route.
        /// </summary>
        /// <param name="e">The System.Windows.RoutedEventArgs that contains event data.</param>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            // Focus is cleared after the base call, and the state recomputed, so an empty box
            // shows its watermark again once it loses focus.
            _hasFocus = false;
            ChangeVisualState(true);
        }

        /// <summary>
        /// Invoked whenever an unhandled System.Windows.UIElement.GotFocus event reaches this element in its route.
        /// </summary>
        /// <param name="e">The event data for the System.Windows.UIElement.GotFocus event.</param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // The flag must be set before ChangeVisualState, because WatermarkVisible reads it to
            // hide the watermark while the box has focus.
            _hasFocus = true;
            ChangeVisualState(true);

            // When the user tabs to the ExtendedTextBox, select all of its text.
            if (FocusSelectionMode != FocusSelectionMode.Caret)
            {
                // If mouse button is down, we need to release the capture on the mouse after select.
                SelectAll();
                // A mouse click that gives focus would otherwise keep the capture, and the
                // following drag would replace the select-all with a partial selection.
                ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call System.Windows.Controls.Control.ApplyTemplate().
        /// In simplest terms, this means the method is called just before a UI element displays in an application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ChangeVisualState(false);
        }

        /// <summary>
        /// Updates the visual state of the control.
        /// </summary>
        /// <param name="useTransitions">true to use transitions when updating the visual state, false to snap directly to the new visual state.</param>
        protected void ChangeVisualState(bool useTransitions)
        {
            string state = WatermarkVisible ? WatermarkedStateName : UnwatermarkedStateName;
            VisualStateManager.GoToState(this, state, useTransitions);
        }

        /// <summary>
        /// Gets a value that indicates whether the watermark should be displayed.
        /// </summary>
        protected virtual bool WatermarkVisible
        {
            get
            {
                // Shown only when the text is null or empty and the box does not have focus;
                // typing or focusing hides it.
                return string.IsNullOrEmpty(Text) && !_hasFocus;
            }
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeVisualState(true);
        }

        /// <summary>
        /// Gets or sets the watermark brush.
        /// </summary>
        public Brush WatermarkBrush
        {
            get { return (Brush)GetValue(WatermarkBrushProperty); }
            set { SetValue(WatermarkBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the watermark text.
        /// </summary>
        public string WatermarkText
        {
            get { return (string)GetValue(WatermarkTextProperty); }
            set { SetValue(WatermarkTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the behavior exhibited when the ExtendedTextBox receives focus.
        /// </summary>
        public FocusSelectionMode FocusSelectionMode
        {
            get { return (FocusSelectionMode)GetValue(FocusSelectionModeProperty); }
            set { SetValue(FocusSelectionModeProperty, value); }
        }

        /// <summary>
        /// Set while an invalid value is being reverted, so that the nested change callback raised
        /// by the revert returns immediately.
        /// </summary>
        private bool _privateBackingFieldForProperty_FocusSelectionMode_RevertingDependencyPropertyChange_SL;

        private static void FocusSelectionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (ExtendedTextBox)d;
            // Stops the recursion when the callback below writes the old value back.
            if (source._privateBackingFieldForProperty_FocusSelectionMode_RevertingDependencyPropertyChange_SL)
            {
                return;
            }

            object value = e.NewValue;
            // The enum is checked after the value is stored because Silverlight lacks
            // validate-value callbacks; an invalid value is rolled back and then reported.
            bool isValid = DependencyPropertyCallbacks.IsValidEnum<FocusSelectionMode>(value);
            if (!isValid)
            {
                source._privateBackingFieldForProperty_FocusSelectionMode_RevertingDependencyPropertyChange_SL = true;
                // The old value is restored before the exception is thrown, so the property never
                // keeps an undefined enum value.
                source.SetValue(FocusSelectionModeProperty, e.OldValue);
                source._privateBackingFieldForProperty_FocusSelectionMode_RevertingDependencyPropertyChange_SL = false;

                var xValue = DalneLix.GuardParam(value, "value");
                // A false condition makes this call always report the invalid value, with the
                // message naming it.
                xValue.Satisfies(false, "'{0}' is not a valid value for property 'FocusSelectionMode'.", value);
            }
        }
    }
}
