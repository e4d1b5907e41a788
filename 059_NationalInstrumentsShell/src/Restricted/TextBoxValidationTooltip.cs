namespace NationalInstruments.Shell.Restricted
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Represents a custom TextBox with validation support.
    /// </summary>
    public class TextBoxValidationTooltip : WatermarkTextBox
    {
        /// <summary>
        /// Identifies the ValidationMessage dependency property.
        /// </summary>
        public static readonly DependencyProperty ValidationMessageProperty =
            DependencyProperty.Register(
            "ValidationMessage",
            typeof(string),
            typeof(TextBoxValidationTooltip),
            new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// A border to show when validation has occurred and fails.
        /// </summary>
        private Border _validationErrorElement;

        /// <summary>
        /// Visual tooltip for showing the validation message.
        /// </summary>
        private ToolTip _validationTooltip;

        /// <summary>
        /// Whether the validation message should be shown once the control is loaded.
        /// </summary>
        private bool _showOnLoad;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TextBoxValidationTooltip()
            : base()
        {
            // The style key selects the template with the "ValidationErrorElement" and
            // "validationTooltip" parts.
            DefaultStyleKey = typeof(TextBoxValidationTooltip);
            // Loaded applies a show request that arrived before the template parts existed.
            Loaded += TextBoxValidationTooltip_Loaded;
        }

        /// <summary>
        /// Gets or sets a value that specifies the message to display when validation fails.
        /// </summary>
        public string ValidationMessage
        {
            get { return (string)GetValue(ValidationMessageProperty); }
            set { SetValue(ValidationMessageProperty, value); }
        }

        private void TextBoxValidationTooltip_Loaded(object sender, RoutedEventArgs e)
        {
            // The request is one-shot: the flag is cleared before showing.
            if (_showOnLoad)
            {
                _showOnLoad = false;
                ShowValidationMessage();
            }
        }

        /// <summary>
        /// Executes when the ContentControl's Template is first applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Either part is null if the template lacks it, and ShowValidationMessage then keeps
            // deferring.
            _validationErrorElement =
                (Border)GetTemplateChild("ValidationErrorElement");

            _validationTooltip =
                (ToolTip)GetTemplateChild("validationTooltip");

            GotFocus += TextBoxValidationTooltip_GotFocus;
            LostFocus += TextBoxValidationTooltip_LostFocus;
        }

        private void TextBoxValidationTooltip_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_validationTooltip != null)
            {
                _validationTooltip.IsOpen = false;
            }
        }

        private void TextBoxValidationTooltip_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus opens the tooltip only while the error border is visible.
            if (_validationErrorElement != null && _validationTooltip != null && _validationErrorElement.Visibility == Visibility.Visible)
            {
                _validationTooltip.IsOpen = true;
            }
        }

        /// <summary>
        /// Shows the validation message associated with the TextBox.
        /// </summary>
        public void ShowValidationMessage()
        {
            // Before the template is applied, the request is remembered and replayed on Loaded.
            if (_validationErrorElement == null || _validationTooltip == null)
            {
                _showOnLoad = true;
                return;
            }

            // Clears any pending deferred request, since the message is being shown now.
            _showOnLoad = false;
            _validationErrorElement.Visibility = Visibility.Visible;
            // if we call this directly and this control has the focused, show the validation tooltip
            // otherwise, the gotfocuse handler eventually shows it when focus is acquired.
            if (Keyboard.FocusedElement == this)
            {
                _validationTooltip.IsOpen = true;
            }
        }

        /// <summary>
        /// Hides the validation message associated with the TextBox.
        /// </summary>
        public void HideValidationMessage()
        {
            // Also cancels a pending show-on-load, even if the template has not been applied yet.
            _showOnLoad = false;

            if (_validationErrorElement == null)
            {
                return;
            }

            _validationErrorElement.Visibility = Visibility.Collapsed;
            _validationTooltip.IsOpen = false;
        }
    }
}
