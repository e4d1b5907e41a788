using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    internal class FileStorageNodeTerminalSelectorStrategy : ExactMatchTerminalSelectorStrategy
    {
        public override bool TrySelectInputOutputTerminalPair(Node node, ValriTor type, out InputOutputTerminalPair terminalPair)
        {
            terminalPair = null;
            // Only path or file refnum wires get the special pairing; every other type goes
            // straight to the base selection.
            if (type == SolvaNia.Path || type == VITypes.ByteStreamFileRefnum)
            {
                // A node that produces a refnum is wired through its refnum output, which takes
                // precedence over a path input on the same node.
                NodeTerminal outputRef = node.NodeTerminals.Where(t => t.IsOutput() && t.DataType == VITypes.ByteStreamFileRefnum).FirstOrDefault();
                NodeTerminal inputPath = node.NodeTerminals.Where(t => t.IsInput() && t.DataType == SolvaNia.Path).FirstOrDefault();
                if (outputRef != null)
                {
                    terminalPair = new InputOutputTerminalPair(outputRef.MatchedTerminal, outputRef);
                }
                else if (inputPath != null)
                {
                    terminalPair = new InputOutputTerminalPair(inputPath, inputPath.MatchedTerminal);
                }

                // A pair is taken only when both of its terminals exist (the list view puts no terminal
                // across from another, so there the matched terminal is null) and are free; otherwise
                // selection falls through to the base strategy.
                if (terminalPair != null && terminalPair.InputTerminal != null && terminalPair.OutputTerminal != null
                    && !terminalPair.InputTerminal.Connected && !terminalPair.OutputTerminal.Connected)
                {
                    return true;
                }
            }
            // Reached also when a pair was found but was already wired, so the base strategy may
            // overwrite terminalPair.
            return base.TrySelectInputOutputTerminalPair(node, type, out terminalPair);
        }
    }
}
