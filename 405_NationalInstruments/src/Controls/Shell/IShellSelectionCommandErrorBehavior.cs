using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A behavior added to a <see cref="ShellSelectionCommand"/> that reports why the command cannot execute on a
    /// selection; the first behavior with a message gives the command's error message.
    /// </summary>
    public interface IShellSelectionCommandErrorBehavior
    {
        /// <summary>
        /// Returns the error message for the command on the selection, or null when there is none.
        /// </summary>
        IMessage GetErrorMessage(IEnumerable<IViewModel> selection, ShellSelectionCommand command);
    }
}
