using NationalInstruments.Common;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Pairs a <see cref="RibbonCommand"/> and its parameters and provides a convenience object
    /// for associating them.
    /// </summary>
    public class RibbonCommandInstance : ICommandProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonCommandInstance"/> class.
        /// </summary>
        /// <param name="command">The command to invoke.</param>
        /// <param name="parameter">The parameter to pass to the command.</param>
        public RibbonCommandInstance(RibbonCommand command, object parameter)
            : this(command)
        {
            // Command has already been set by the chained constructor; a missing parameter stays
            // null.
            Parameter = parameter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonCommandInstance"/> class.
        /// </summary>
        /// <param name="command">The command to invoke.</param>
        public RibbonCommandInstance(RibbonCommand command)
        {
            // Null is accepted, and consumers must handle an instance without a command.
            Command = command;
        }

        /// <summary>
        /// Gets or sets the <see cref="RibbonCommand"/> to invoke.
        /// </summary>
        public RibbonCommand Command { get; set; }

        /// <summary>
        /// Gets or sets the parameter to pass to the <see cref="Command"/>.
        /// </summary>
        public object Parameter { get; set; }
    }
}
