using System.Collections.Generic;
using System.Windows.Input;

namespace NationalInstruments.Core
{
    /// <summary>
    /// ICommandEx compare based on their actual wrapped commands, not ShellCommandInstances.
    /// </summary>
    public class CommandComparer : IEqualityComparer<ICommandEx>
    {
        /// <summary>
        /// Determine if the two command instances are equal by comparing their wrapped commands.
        /// </summary>
        public bool Equals(ICommandEx x, ICommandEx y)
        {
            return CommandHelpers.AreEqual(x, y);
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public int GetHashCode(ICommandEx obj)
        {
            // Unwrapped the same way as AreEqual, so objects that compare equal also hash equally,
            // as a hash set needs.
            ICommand command = obj;
            while (command is ShellCommandInstance instance)
            {
                command = instance.Command;
            }
            // A null command hashes to zero.
            return command?.GetHashCode() ?? 0;
        }
    }
}
