/*
 * Modal yes/no window asking whether an existing project file should be overwritten. Its title,
 * prompt and both button labels are read from the host's localization under the given resource.
 * ShowDialog(Action<bool>) blocks until the window closes, then reports true only when OK set
 * DialogResult; Cancel, or closing the window any other way, reports false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.X3.Plugins
{
    public partial class ConfirmOverwriteDialog : Window
    {
        /// <summary>
        /// These are dependency properties so that XAML bindings see updates; each defaults to an
        /// empty string.
        /// </summary>
        public static readonly DependencyProperty ResponseProperty = DependencyProperty.Register("Response", typeof(string), typeof(ConfirmOverwriteDialog), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(ConfirmOverwriteDialog), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty OkTextProperty = DependencyProperty.Register("OkText", typeof(string), typeof(ConfirmOverwriteDialog), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty CancelTextProperty = DependencyProperty.Register("CancelText", typeof(string), typeof(ConfirmOverwriteDialog), new PropertyMetadata(string.Empty));

        /// <summary>
        /// The resource name is used only here, so it is not stored.
        /// </summary>
        public ConfirmOverwriteDialog(string localizationResource)
        {
            this.InitializeComponent();
            this.Title = PluginHost.Environment.GetLocalizedString(localizationResource, "ConfirmFileOverwriteDialogTitle");
            this.Message = PluginHost.Environment.GetLocalizedString(localizationResource, "ConfirmFileOverwriteDialogPrompt");
            this.OkText = PluginHost.Environment.GetLocalizedString(localizationResource, "ConfirmFileOverwriteDialogOk");
            this.CancelText = PluginHost.Environment.GetLocalizedString(localizationResource, "ConfirmFileOverwriteDialogCancel");
        }

        public void ShowDialog(Action<bool> complete)
        {
            // DialogResult stays null when the window closes without either button; ?? false
            // treats that as a decline.
            this.Closed += (param0, param1) => complete(this.DialogResult ?? false);
            this.ShowDialog();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window closes it, which runs the Closed callback
            // with true.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // An explicit false gives the callback the same result as closing without a choice.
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
    }
}
