using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A behavior added to a <see cref="ShellRelayCommand"/> that takes part in whether the command can execute: the
    /// command executes only when all of its behaviors allow it.
    /// </summary>
    public interface IShellRelayCommandCanExecuteBehavior
    {
        /// <summary>
        /// Returns whether the command can execute.
        /// </summary>
        bool CanExecute(ShellRelayCommand command, ICommandParameter parameter, ICompositionHost host, DocumentEditSite site);
    }
}
