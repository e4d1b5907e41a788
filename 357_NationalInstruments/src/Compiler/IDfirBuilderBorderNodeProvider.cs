using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This interface is used by implemented MOCs to provide an implementation for
    /// <see cref="PluginBorderNodeDfirBuilder.BuildDfirBorderNode"/> calls.
    /// </summary>
    public interface IDfirBuilderBorderNodeProvider
    {
        /// <summary>
        /// Builds a Dfir <see cref="BorderNode"/> from the specified parameters.
        /// </summary>
        /// <param name="terminalInfo">Information about the terminals of the node being built.</param>
        /// <returns>The Dfir <see cref="BorderNode"/> built using the provided information.</returns>       
        BorderNode BuildDfirBorderNode(PluginNodeTerminalInfo terminalInfo);
    }
}
