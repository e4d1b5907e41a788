using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The provider for connections to NodeHosts (like pointers).
    /// </summary>
    [ExportConnectionProviderForInsert(null, null)]
    public class DefaultTerminalProvider : ConnectionProviderForInsertBase
    {
        /// <inheritdoc />
        public override double GetMatchScoreForTerminals(Node node)
        {
            // use mods over the default mod
            return 0.1;
        }

        /// <inheritdoc/>
        protected override ITerminalSelector GetTerminalSelectorStrategies()
        {
            // The base strategies run first, then type distance chooses among the remaining
            // terminals.
            return new ChainedTerminalSelectorStrategy(base.GetTerminalSelectorStrategies(), new TypeDistanceTerminalSelectorStrategy());
        }
    }
}
