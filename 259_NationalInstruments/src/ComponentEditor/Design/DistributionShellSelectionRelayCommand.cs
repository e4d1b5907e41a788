using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A specialized version of ShellSelectionRelayCommand for use inside the DistributionGroupViewModels.
    /// </summary>
    public class DistributionShellSelectionRelayCommand : ShellSelectionRelayCommand
    {
        /// <summary>
        /// Gets or sets a value for if this command should disable if the document is locked.
        /// Defaults to true.
        /// </summary>
        public bool DisableIfDocumentLocked { get; set; } = true;

        /// <summary>
        /// Initializes a new instance of the DistributionShellSelectionRelayCommand class.
        /// </summary>
        public DistributionShellSelectionRelayCommand(ExecuteHandler execute)
            : base(execute)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionShellSelectionRelayCommand class.
        /// </summary>
        public DistributionShellSelectionRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute)
            : base(execute, canExecute)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionShellSelectionRelayCommand class.
        /// </summary>
        public DistributionShellSelectionRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute, AttachToVisualHandler attachToVisual)
            : base(execute, canExecute, attachToVisual)
        {
        }

        #region Overrides

        /// <summary>
        /// Implementation from <see cref="ShellSelectionRelayCommand.CanExecute(ICommandParameter, IEnumerable{IViewModel}, ICompositionHost, DocumentEditSite)"/>
        /// </summary>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The base check runs first in every case. Its result is kept until the lock check has
            // run.
            var canExecute = base.CanExecute(parameter, selection, host, site);

            // A null parameter, no lock service, or a null IsLocked result all count as unlocked.
            // The lock check is skipped entirely when DisableIfDocumentLocked is false.
            if (DisableIfDocumentLocked && parameter?.QueryService<IDistributionLockedDocumentCommandParameter>().FirstOrDefault()?.IsLocked() == true)
            {
                return false;
            }

            // A lock can only disable a command. The base result is returned unchanged otherwise.
            return canExecute;
        }
        #endregion
    }
}
