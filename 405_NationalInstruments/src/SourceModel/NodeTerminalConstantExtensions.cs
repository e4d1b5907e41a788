using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Whether a constant can be made for a terminal. Written new (declared in no part): 309's change-to-constant command
    /// asks it of a data accessor's terminal before it makes the constant from the terminal (LiteralHelpers).
    /// </summary>
    public static class NodeTerminalConstantExtensions
    {
        /// <summary>
        /// Gets whether a constant can be made for the terminal: it has a data type a value can be given for (set and not
        /// void) and stands in a model with a host whose literal builders make the constant.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>Whether a constant can be made.</returns>
        public static bool CanCreateConstantFromTerminal(this NodeTerminal terminal)
        {
            var dataType = terminal?.DataType ?? ValriTor.Unset;
            return !dataType.IsUnset() && !dataType.IsVoid() && terminal.Host != null;
        }
    }
}
