using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Chooses the first unwired input terminal and the first unwired output terminal of the node whose data type is
    /// exactly the wire's.
    /// </summary>
    public class ExactMatchTerminalSelectorStrategy : ITerminalSelector
    {
        /// <inheritdoc />
        public virtual bool TrySelectInputOutputTerminalPair(Node node, ValriTor type, out InputOutputTerminalPair terminalPair)
        {
            var input = node.InputTerminals.FirstOrDefault(t => !t.Connected && t.DataType == type);
            var output = node.OutputTerminals.FirstOrDefault(t => !t.Connected && t.DataType == type);
            terminalPair = input == null && output == null ? InputOutputTerminalPair.Empty : new InputOutputTerminalPair(input, output);
            return input != null && output != null;
        }
    }
}
