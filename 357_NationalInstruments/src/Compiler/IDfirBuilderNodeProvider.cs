using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This interface is used by implemented MOCs to provide an implementation for
    /// <see cref="PluginNodeDfirBuilder.BuildDfirNode"/> calls.
    /// </summary>
    public interface IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Builds a Dfir <see cref="Node"/> from the specified parameters.
        /// </summary>
        /// <param name="terminalInfo">Information about the terminals of the node being built.</param>
        /// <param name="helper">The <see cref="IPluginNodeDfirBuilderHelper"/> used to similarly build the dfir</param>
        /// <returns>The Dfir <see cref="Node"/> built using the provided information.</returns>
        Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper);
    }
}
