using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): runs terminal selectors one after another (309's default terminal provider
    // chains the base exact-match selector with its type-distance selector).

    /// <summary>
    /// Chooses terminals with several selectors in turn: each later selector fills only the side (input or output)
    /// the earlier ones left open.
    /// </summary>
    public class ChainedTerminalSelectorStrategy : ITerminalSelector
    {
        private readonly ITerminalSelector[] _strategies;

        /// <summary>
        /// Initializes the chain.
        /// </summary>
        /// <param name="strategies">The selectors, in the order they are asked.</param>
        public ChainedTerminalSelectorStrategy(params ITerminalSelector[] strategies)
        {
            _strategies = strategies ?? new ITerminalSelector[0];
        }

        /// <inheritdoc />
        public bool TrySelectInputOutputTerminalPair(Node node, ValriTor type, out InputOutputTerminalPair terminalPair)
        {
            WireableTerminal input = null;
            WireableTerminal output = null;
            foreach (var strategy in _strategies)
            {
                if (input != null && output != null)
                {
                    break;
                }
                if (strategy == null)
                {
                    continue;
                }
                strategy.TrySelectInputOutputTerminalPair(node, type, out InputOutputTerminalPair pair);
                input = input ?? pair?.InputTerminal;
                output = output ?? pair?.OutputTerminal;
            }
            terminalPair = input == null && output == null ? InputOutputTerminalPair.Empty : new InputOutputTerminalPair(input, output);
            return input != null && output != null;
        }
    }
}
