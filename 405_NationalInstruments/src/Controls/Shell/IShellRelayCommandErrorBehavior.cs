using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A behavior added to a <see cref="ShellRelayCommand"/> that reports why the command cannot execute; the first
    /// behavior with a message gives the command's error message.
    /// </summary>
    public interface IShellRelayCommandErrorBehavior
    {
        /// <summary>
        /// Returns the error message for the command, or null when there is none.
        /// </summary>
        IMessage GetErrorMessage(ShellRelayCommand command);
    }
}
