using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Custom ShellRelayCommand type that adds additional logic for automatically disabling command when locked by distribution.
    /// The shell will not automatically pass the DistributionLockedDocumentCommandParameter object since the IDistributionOutput
    /// instance tracking it is not located within the same document as the command parameter instance,
    /// so you want to attach the Document as the parameter, or private service.
    /// </summary>
    public class DistributionShellRelayCommand : ShellRelayCommand
    {
        /// <summary>
        /// Whether the command should be disabled if the document is locked by a distribution.
        /// If the command parameter cannot be queried or the instance is not present, it will be enabled as normal.
        /// Default = true
        /// </summary>
        public bool DisableIfDocumentLocked { get; set; } = true;

        /// <summary>
        /// Initializes a new instance of <see cref="DistributionShellRelayCommand"/>
        /// </summary>
        public DistributionShellRelayCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DistributionShellRelayCommand"/> with an execute handler
        /// </summary>
        /// <param name="execute">Handler for command execute.</param>
        public DistributionShellRelayCommand(ExecuteHandler execute)
            :base(execute)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DistributionShellRelayCommand"/> with an execute handler and canExecute handler
        /// </summary>
        /// <param name="execute">Handler for command execute.</param>
        /// <param name="canExecute">Handler for command canExecute.</param>
        public DistributionShellRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute)
            : base(execute, canExecute)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DistributionShellRelayCommand"/> with an execute handler and canExecute handler,
        /// AttachToVisual handler:
        /// </summary>
        /// <param name="execute">Handler for command execute.</param>
        /// <param name="canExecute">Handler for command canExecute.</param>
        /// <param name="attachToVisual">Handler for command attaching to visual.</param>
        public DistributionShellRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute, AttachToVisualHandler attachToVisual)
            : base(execute, canExecute, attachToVisual)
        {
        }

        /// <inheritdoc/>
        public override bool CanExecute(object parameter, object target)
        {
            bool baseCanExecute = base.CanExecute(parameter, target);

            // Only a locked document disables the command; when the service is missing or the
            // parameter is not an ICommandParameter, the base result stands. The base is evaluated
            // first in every case.
            if (DisableIfDocumentLocked && (parameter is ICommandParameter commandParameter && commandParameter.QueryService<IDistributionLockedDocumentCommandParameter>().FirstOrDefault()?.IsLocked() == true))
            {
                return false;
            }

            return baseCanExecute;
        }
    }

    /// <summary>Like <see cref="DistributionShellRelayCommand"/>, but derives from ShellSelectionRelayCommand instead.</summary>
    public class DistributionShellSelectionRelayCommand : ShellSelectionRelayCommand
    {
        /// <inheritdoc cref="DistributionShellRelayCommand.DisableIfDocumentLocked"/>
        public bool DisableIfDocumentLocked { get; set; } = true;

        /// <inheritdoc/>
        public DistributionShellSelectionRelayCommand(ExecuteHandler execute)
            : base(execute)
        {
        }

        /// <inheritdoc/>
        public DistributionShellSelectionRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute)
            : base(execute, canExecute)
        {
        }

        /// <inheritdoc/>
        public DistributionShellSelectionRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute, AttachToVisualHandler attachToVisual)
            : base(execute, canExecute, attachToVisual)
        {
        }

        /// <inheritdoc/>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            bool baseCanExecute = base.CanExecute(parameter, selection, host, site);

            // The same lock rule applies here, with a null parameter treated as unlocked.
            if (DisableIfDocumentLocked && parameter?.QueryService<IDistributionLockedDocumentCommandParameter>().FirstOrDefault()?.IsLocked() == true)
            {
                return false;
            }

            return baseCanExecute;
        }
    }
}
