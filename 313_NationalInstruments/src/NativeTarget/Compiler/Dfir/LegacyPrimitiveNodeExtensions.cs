using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Contains extension methods for LegacyPrimitives.
    /// </summary>
    public static class LegacyPrimitiveNodeExtensions
    {
        /// <summary>
        /// Creates a LegacyPrimitive from a PluginPrimitive.
        /// </summary>
        /// <param name="node">PluginPrimitive node from which to create the LegacyPrimitive.</param>
        /// <param name="diagram">The diagram in which to put the node.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="terminalInfo">Terminal info.</param>
        /// <param name="resourceName">The resource file name of the legacy primitive.</param>
        /// <param name="resourceId">The resource id of the legacy primitive.</param>
        /// <returns>LegacyPrimitive.</returns>
        public static LegacyPrimitive CreateLegacyPrimitiveFromPluginPrimitive(this Node node, Diagram diagram, DecompositionTerminalAssociator terminalAssociator, IList<CommonPluginNodeTerminalInfo> terminalInfo, string resourceName, int resourceId)
        {
            // The new primitive gets one terminal per entry in terminalInfo, so the loop below can
            // index primitive.Terminals with the same range.
            var primitive = LegacyPrimitive.Create(diagram, resourceName, resourceId, terminalInfo.Count);

            // Terminals are matched by position: entry i of terminalInfo, terminal i of the new
            // primitive and terminal i of the source node must describe the same terminal. The
            // source node needs at least terminalInfo.Count terminals, or the indexing throws.
            for (int i = 0; i < terminalInfo.Count; i++)
            {
                var termInfo = terminalInfo[i];
                var deTerminal = primitive.Terminals[i];
                // Data type and direction are copied from the source node rather than taken from
                // terminalInfo, so the new terminal matches what is already wired to the source
                // node.
                deTerminal.DataType = node.Terminals[i].DataType;
                deTerminal.Direction = node.Terminals[i].Direction;
                // Linking by name lets later wiring find the new terminal through the source
                // node's terminal identifier.
                terminalAssociator.AssociateTerminalByIdentifier(termInfo.Name, deTerminal);
            }

            return primitive;
        }
    }
}
