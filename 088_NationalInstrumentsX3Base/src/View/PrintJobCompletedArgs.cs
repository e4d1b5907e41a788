using System;
namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Class for passing notifications of Completion of the printing job.
    /// </summary>
    public class PrintJobCompletedArgs : EventArgs
    {
        /// <summary>
        /// Indicates whether to show an error dialog, if the printing failed.
        /// </summary>
        public bool ShowError
        { get; set; }

        /// <summary>
        /// Constructor for a print job completed notification.
        /// </summary>
        /// <param name="showError">Whether to show an error dialog after printing or not.</param>
        public PrintJobCompletedArgs(bool showError)
        {
            // The flag only records the caller's choice; nothing in this class decides when an
            // error dialog is shown.
            ShowError = showError;
        }
    }
}
