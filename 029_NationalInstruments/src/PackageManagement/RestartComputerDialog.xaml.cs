/*
 * Code-behind for a WPF dialog that offers to restart the computer now or later, with an optional
 * "save all" section. The dialog is its own DataContext, so its properties supply the bound texts,
 * and the code that shows it reads ShouldRestart and IsSaveAllChecked. ShouldRestart starts false
 * and becomes true only through DoRestartNow, which the restart-now button calls.
 */
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.PackageManagement
{
    internal partial class RestartComputerDialog
    {
        /// <summary>
        /// InitializeComponent runs first to build the XAML elements. DataContext is assigned last,
        /// after every value is set; the auto-properties raise no change notification, so bindings
        /// only see values present when the context is attached.
        /// </summary>
        public RestartComputerDialog(bool saveSectionVisible)
        {
            InitializeComponent();
            this.InitializeAllProperties(saveSectionVisible);
            DataContext = this;
        }

        private void InitializeAllProperties(bool saveSectionVisible)
        {
            // Starting false means closing the dialog any other way reports no restart.
            this.ShouldRestart = false;

            this.SaveSectionVisible = saveSectionVisible;

            // The save checkbox starts checked only when its section is visible, so a hidden
            // section always leaves it false.
            this.IsSaveAllChecked = saveSectionVisible;

            this.RestartDialogTitle = PackageManagement.Resources.LocalizedStrings.RestartComputerDialog_RestartDialogTitle;
            this.RestartDialogText = PackageManagement.Resources.LocalizedStrings.RestartComputerDialog_RestartDialogText;
            this.WarningText = PackageManagement.Resources.LocalizedStrings.RestartComputerDialog_WarningText;
            this.WarningTextDetails = PackageManagement.Resources.LocalizedStrings.RestartComputerDialog_WarningTextDetails;
            this.SaveFilesText = PackageManagement.Resources.LocalizedStrings.RestartComputerDialog_SaveFilesText;
            this.RestartNowButtonText = PackageManagement.Resources.LocalizedStrings.RestartComputerDialog_RestartNowButtonText;
            this.RestartLaterButtonText = PackageManagement.Resources.LocalizedStrings.RestartComputerDialog_RestartLaterButtonText;
        }

        private void RebootNowButton_OnClick(object sender, RoutedEventArgs e)
        {
            DoRestartNow();
            // The flag is set before Close, so it is already true when the dialog returns to its
            // caller.
            this.Close();
        }

        internal void DoRestartNow()
        {
            this.ShouldRestart = true;
        }

        public bool ShouldRestart
        {
            get;
            private set;
        }

        public bool SaveSectionVisible
        {
            get;
            private set;
        }

        public string RestartNowButtonText
        {
            get;
            private set;
        }

        public string RestartLaterButtonText
        {
            get;
            private set;
        }

        public string RestartDialogTitle
        {
            get;
            private set;
        }

        public string RestartDialogText
        {
            get;
            private set;
        }

        public string SaveFilesText
        {
            get;
            private set;
        }

        public string WarningText
        {
            get;
            private set;
        }

        public string WarningTextDetails
        {
            get;
            private set;
        }

        /// <summary>
        /// This is the only property with a public setter, so a two-way binding or the caller can
        /// change it after construction.
        /// </summary>
        public bool IsSaveAllChecked
        {
            get;
            set;
        }
    }
}
