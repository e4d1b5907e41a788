namespace NationalInstruments.Core
{
    /// <summary>
    /// A class for extending the features of <see cref="ShellCommandInstance"/>.
    /// </summary>
    public static class ShellCommandInstanceExtensions
    {
        /// <summary>
        /// Sets a parameter for the command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The command with the parameter set.</returns>
        public static ShellCommandInstance SetParameter(this ICommandEx command, object parameter)
        {
            // An existing ShellCommandInstance is changed in place and returned, so anyone else
            // holding it sees the new parameter. Any other command gets a new wrapper that carries
            // the value, so chained calls wrap only once.
            var commandInstance = command as ShellCommandInstance;
            if (commandInstance == null)
            {
                commandInstance = new ShellCommandInstance(command);
            }
            commandInstance.CommandParameter = parameter;
            return commandInstance;
        }

        /// <summary>
        /// Sets a command's weight.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="weight">The weight.</param>
        /// <returns>The command with the appropriate weight.</returns>
        public static ShellCommandInstance SetWeight(this ICommandEx command, double weight)
        {
            // This follows the same reuse-or-wrap rule as SetParameter. A plain ICommandEx gets a
            // fresh wrapper on every call, so call further setters on the returned instance to
            // keep the values together.
            var commandInstance = command as ShellCommandInstance;
            if (commandInstance == null)
            {
                commandInstance = new ShellCommandInstance(command);
            }
            commandInstance.Weight = weight;
            return commandInstance;
        }

        /// <summary>
        /// Sets a command's label title.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="labelTitle">The label title.</param>
        /// <returns>The command with the appropriate label title.</returns>
        public static ShellCommandInstance SetLabelTitle(this ICommandEx command, string labelTitle)
        {
            var commandInstance = command as ShellCommandInstance;
            if (commandInstance == null)
            {
                commandInstance = new ShellCommandInstance(command);
            }
            commandInstance.LabelTitle = labelTitle;
            return commandInstance;
        }

        /// <summary>
        /// Sets a command's unique id.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="uniqueId">The unique id.</param>
        /// <returns>The command with the appropriate unique id.</returns>
        public static ShellCommandInstance SetUniqueId(this ICommandEx command, string uniqueId)
        {
            var commandInstance = command as ShellCommandInstance;
            if (commandInstance == null)
            {
                commandInstance = new ShellCommandInstance(command);
            }
            commandInstance.UniqueId = uniqueId;
            return commandInstance;
        }
    }
}
