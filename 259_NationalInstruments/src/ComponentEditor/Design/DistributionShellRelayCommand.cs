using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.ComponentEditor.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The ShellRelayCommand with the added ability auto disable based on
    /// if the document is locked or not.
    /// </summary>
    public class DistributionShellRelayCommand : ShellRelayCommand
    {
        /// <summary>
        /// Gets or sets a value for if this command should disable if the document is locked.
        /// Defaults to true.
        /// </summary>
        public bool DisableIfDocumentLocked { get; set; } = true;

        /// <summary>
        /// Initializes a new instance of the DistributionShellRelayCommand class.
        /// </summary>
        public DistributionShellRelayCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionShellRelayCommand class.
        /// </summary>
        public DistributionShellRelayCommand(ExecuteHandler execute)
            : base(execute)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionShellRelayCommand class.
        /// </summary>
        public DistributionShellRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute)
            : base(execute, canExecute)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DistributionShellRelayCommand class.
        /// </summary>
        public DistributionShellRelayCommand(ExecuteHandler execute, CanExecuteHandler canExecute, AttachToVisualHandler attachToVisual)
            : base(execute, canExecute, attachToVisual)
        {
        }

        #region Overrides

        /// <summary>
        /// Implementation from <see cref="AbstractCommand.CanExecute(object,object)"/>
        /// </summary>
        public override bool CanExecute(object parameter, object target)
        {
            // The base check always runs first, even when a locked document discards its result
            // below.
            var canExecute = base.CanExecute(parameter, target);

            if(DisableIfDocumentLocked)
            {
                var commandParameter = parameter as ICommandParameter;
                // A parameter that is not an ICommandParameter, or has no lock service, counts as
                // unlocked. `== true` turns a null result into false.
                if(commandParameter?.QueryService<IDistributionLockedDocumentCommandParameter>().FirstOrDefault()?.IsLocked() == true)
                {
                    return false;
                }
            }

            // The lock check can only turn an allowed command into a disallowed one. It never
            // enables a command the base rejected.
            return canExecute;
        }
        #endregion
    }
}
