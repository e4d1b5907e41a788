using System.Windows;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Messages can have the following levels of impact on the dialog.
    /// </summary>
    public enum MessageSeverity
    {
        /// <summary>Information messages are extra informational messages that are not required to value of the dialog.</summary>
        Information,

        /// <summary>Warning messages are messages that do not block the user.</summary>
        Warning,

        /// <summary>Error messages are messages that declare to the user that the current dialog data is not valid.</summary>
        Error,
    }
}
