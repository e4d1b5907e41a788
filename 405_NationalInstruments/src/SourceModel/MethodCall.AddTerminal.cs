using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new: a terminal added for one parameter of the call (351's call by reference and its type reflection add
    // the terminals of a signature one by one).
    public abstract partial class MethodCall
    {
        /// <summary>
        /// Adds a terminal for a parameter of the call's signature, named as <see cref="UpdateTerminalsFromSignature"/>
        /// names it: by the parameter, and for the output of an in/out parameter by the parameter and
        /// <see cref="InOutOutputTerminalSuffix"/>.
        /// </summary>
        /// <param name="index">The terminal's place among the node's terminals.</param>
        /// <param name="dataType">The terminal's data type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="direction">The terminal's direction.</param>
        /// <param name="directionIndex">Its place among the node's terminals of that direction (the terminals are laid out
        /// in their order, which <paramref name="index"/> gives).</param>
        /// <param name="isVisibleGenericTerminal">Whether it is a generic terminal that shows; this layout shows every terminal.</param>
        /// <returns>The terminal.</returns>
        public NodeTerminal AddTerminal(int index, ValriTor dataType, ValriTor parameter, Direction direction, int directionIndex, bool isVisibleGenericTerminal)
        {
            var name = parameter.GetName();
            var isInOut = !parameter.IsOutputOnlyParameter() && !parameter.IsInputOnlyParameter();
            var terminal = new NodeTerminal(direction, dataType, direction == Direction.Output && isInOut ? name + InOutOutputTerminalSuffix : name);
            InsertTerminal(index, terminal);
            return terminal;
        }

        /// <summary>
        /// Gets the call's terminal of a parameter: the one whose identifier is the name given (a parameter's input
        /// terminal by the parameter's name, the output of an in/out parameter by the name and
        /// <see cref="InOutOutputTerminalSuffix"/>).
        /// </summary>
        /// <param name="parameterName">The terminal's identifier.</param>
        /// <param name="terminal">The terminal, or null.</param>
        /// <returns>Whether the call has it.</returns>
        public bool TryGetMethodParameterTerminal(string parameterName, out NodeTerminal terminal)
        {
            terminal = GetMethodParameterTerminal(parameterName);
            return terminal != null;
        }

        /// <summary>
        /// Gets the call's terminal of a parameter (see <see cref="TryGetMethodParameterTerminal"/>), or null when the
        /// call has none.
        /// </summary>
        /// <param name="parameterName">The terminal's identifier.</param>
        /// <returns>The terminal, or null.</returns>
        public NodeTerminal GetMethodParameterTerminal(string parameterName)
        {
            return Components.OfType<NodeTerminal>().FirstOrDefault(t => t.TerminalIdentifier == parameterName);
        }
    }
}
