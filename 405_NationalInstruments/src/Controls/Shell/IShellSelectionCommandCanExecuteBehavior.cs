using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A behavior added to a <see cref="ShellSelectionCommand"/> that takes part in whether the command can execute on
    /// a selection: the command executes only when all of its behaviors allow it.
    /// </summary>
    public interface IShellSelectionCommandCanExecuteBehavior
    {
        /// <summary>
        /// Returns whether the command can execute on the selection.
        /// </summary>
        bool CanExecute(ShellSelectionCommand command, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
            DocumentEditSite site);
    }
}
