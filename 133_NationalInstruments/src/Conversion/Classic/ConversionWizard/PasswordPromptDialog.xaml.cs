using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Dialog for asking the user to input password for a password protected file.
    /// </summary>
    public partial class PasswordPromptDialog : BaseWindow
    {
        /// <summary>
        /// Backing field for FileName; setting the property also rewrites the header text.
        /// </summary>
        private string _fileName;
        private bool _finished;

        public PasswordPromptDialog()
        {
            InitializeComponent();
            _finished = false;
            this.FileName = string.Empty;
            _passwordBox.Focus();
            // The dialog is its own data context so the Skip button's trigger can bind to NoSkip.
            this.DataContext = this;
        }

        /// <summary>
        /// The file name of the VI being prompted for a password.
        /// </summary>
        public string FileName {
            get => _fileName;
            set
            {
                _fileName = value;
                header.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    ConversionWizardResources.PasswordHeaderText, _fileName);
            }
        }

        /// <summary>
        /// The password for which the user inputed.
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// Whether or not a user clicked the check box to never be prompted again.
        /// </summary>
        public bool NeverPrompt { get; private set; }

        /// <summary>
        /// If true, then disable the Skip Current option.
        /// </summary>
        public bool NoSkip { get; set; }

        /// <summary>
        /// Tell user what the user selected.
        /// </summary>
        public PasswordPromptDialogAction UserAction { get; private set; }

        /// <summary>
        /// Close the dialog.
        /// </summary>
        /// <param name="action"></param>
        private void Finish(PasswordPromptDialogAction action)
        {
            // Password and checkbox state are captured for every action, not only Confirm, so
            // callers read them whatever the user chose.
            if (!_finished)
            {
                _finished = true;
                Password = _passwordBox.Password;
                NeverPrompt = _neverPromptCheckBox.IsChecked == true;
                UserAction = action;
                this.Close();
            }
        }

        /// <summary>
        /// Close the dialog and skip the current file.
        /// </summary>
        private void OnSkipCurrent(object sender, RoutedEventArgs e)
        {
            Finish(PasswordPromptDialogAction.SkipCurrent);
        }

        /// <summary>
        /// Close the dialog and ignore all further prompts for passwords.
        /// </summary>
        private void OnSkipAll(object sender, RoutedEventArgs e)
        {
            Finish(PasswordPromptDialogAction.SkipAll);
        }

        /// <summary>
        /// Close the dialog, use the entered password and try to open the VI.
        /// </summary>
        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            HandleConfirm();
        }

        internal void HandleConfirm()
        {
            Finish(PasswordPromptDialogAction.Confirm);
        }

        /// <summary>
        /// Close the dialog and stop conversion.
        /// </summary>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            HandleCancel();
        }

        internal void HandleCancel()
        {
            Finish(PasswordPromptDialogAction.Cancel);
        }

        /// <summary>
        /// Close the dialog same as skipping the current file.
        /// </summary>
        private void OnClose(object sender, System.EventArgs e)
        {
            HandleClose();
        }

        /// <summary>
        /// With skipping disabled, closing the window cannot mean SkipCurrent, so it falls back to
        /// Cancel.
        /// </summary>
        internal void HandleClose()
        {
            if (this.NoSkip)
            {
                Finish(PasswordPromptDialogAction.Cancel);
                return;
            }
            Finish(PasswordPromptDialogAction.SkipCurrent);
        }
    }
}
