/*
 * Modal WPF dialog that asks for a file name, appends a fixed extension, and checks it against the
 * host editor's rules before it accepts. Each text change re-runs the host's regex and character
 * checks to toggle the error message and the OK button. On OK it asks the host whether the name is
 * already used in the project, and if so opens ConfirmOverwriteDialog before accepting.
 * ShowDialog(Action<bool>) reports true only when a name was accepted.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.X3.PluginInterfaces;
using System.Text.RegularExpressions;

namespace NationalInstruments.X3.Plugins
{
    public partial class AddToProjectDialog : Window
    {
        public static readonly DependencyProperty ResponseProperty = DependencyProperty.Register("Response", typeof(string), typeof(AddToProjectDialog), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(AddToProjectDialog), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty OkTextProperty = DependencyProperty.Register("OkText", typeof(string), typeof(AddToProjectDialog), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty CancelTextProperty = DependencyProperty.Register("CancelText", typeof(string), typeof(AddToProjectDialog), new PropertyMetadata(string.Empty));

        private readonly string localizationResource;

        /// <summary>
        /// Appended to the typed text for the regex, character and uniqueness checks; the text box
        /// holds only the base name.
        /// </summary>
        private string extension;

        public AddToProjectDialog(string localizationResource, string extension)
        {
            this.extension = extension;
            this.localizationResource = localizationResource;
            this.InitializeComponent();
            // OK stays disabled until TextBox_OnTextChanged accepts some text.
            this.OKButton.IsEnabled = false;
            // Caps the typed text at the host limit minus 4. For example, a limit of 255 allows
            // 251 characters; MaxLength does not count the appended extension.
            this.ResponseBox.MaxLength = PluginHost.Environment.MaxFileNameLength - 4;
            this.Title = PluginHost.Environment.GetLocalizedString(localizationResource, "SaveDialogTitle");
            this.Message = PluginHost.Environment.GetLocalizedString(localizationResource, "SaveDialogPrompt");
            this.OkText = PluginHost.Environment.GetLocalizedString(localizationResource, "SaveDialogOk");
            this.CancelText = PluginHost.Environment.GetLocalizedString(localizationResource, "SaveDialogCancel");
            // Fills the localized validation template's {0} slot, if it has one, with the host's
            // allowed-character list.
            this.ErrorMessage.Text = string.Format(PluginHost.Environment.GetLocalizedString(localizationResource, "StringValidationFileName"), PluginHost.Environment.FileNameAllowedCharacters);
        }

        public void ShowDialog(Action<bool> complete)
        {
            // Closed fires however the window closes; a null DialogResult becomes false, so
            // complete gets true only after an accepted name.
            this.Closed += (param0, param1) => complete(this.DialogResult ?? false);
            this.ShowDialog();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // A name already in the project does not close this window. The nested confirmation
            // blocks here, and only its OK sets DialogResult, which closes this dialog; declining
            // leaves it open for another name.
            if (PluginHost.Environment.IsFileNameForProjectUnique(this.ResponseBox.Text + this.extension) == false)
            {
                var dialog = new ConfirmOverwriteDialog(this.localizationResource);
                dialog.ShowDialog(result =>
                { if (result) { this.DialogResult = true; } });

                return;
            }

            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        public string Response
        {
            get { return (string)GetValue(ResponseProperty); }
            set { SetValue(ResponseProperty, value); }
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public string OkText
        {
            get { return (string)GetValue(OkTextProperty); }
            set { SetValue(OkTextProperty, value); }
        }

        public string CancelText
        {
            get { return (string)GetValue(CancelTextProperty); }
            set { SetValue(CancelTextProperty, value); }
        }

        /// <summary>
        /// Runs on every edit. The error text is hidden only when the regex matches the full name
        /// and the host's character check passes. OK also needs non-whitespace text, so
        /// whitespace-only input keeps OK disabled even if both checks pass.
        /// </summary>
        private void TextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            Regex rg = new Regex(PluginHost.Environment.FileNameRegexPattern);
            var containsNonValidChar = rg.IsMatch(this.ResponseBox.Text + this.extension);
            var uniquenessValid = PluginHost.Environment.IsFileNameForProjectValidCharacters(this.ResponseBox.Text + this.extension);
            this.ErrorMessage.Visibility = containsNonValidChar && uniquenessValid  ? Visibility.Collapsed : Visibility.Visible;
            OKButton.IsEnabled = string.IsNullOrWhiteSpace(this.ResponseBox.Text) || !containsNonValidChar ? false : uniquenessValid;
        }
    }
}
