using NationalInstruments.Core;
using NationalInstruments.Dfir.Transforms;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper that assists in mapping a method call terminal within a subroutine to the corresponding data accessor.
    /// </summary>
    public static class TerminalToDataAccessorHelper
    {
        /// <summary> Takes a MethodCall terminal and tries to map it to the corresponding DataAccessor within the
        /// subroutine that it's calling. If the terminal is for a MethodCall, uses the ConnectorPaneIndex, otherwise uses the name </summary>
        /// <param name="methodCallTerminal"> The terminal on a MethodCall for which to find the corresponding DataAccessor </param>
        /// <param name="subroutine"> The subroutine being called </param>
        /// <returns> The corresponding data accessor within the subroutine that contains the dfir that is being called </returns>
        public static DataAccessor MapMethodCallTerminalToDataAccessor(
            Terminal methodCallTerminal,
            DfirRoot subroutine)
        {
            // MethodCall terminals are matched by connector pane slot; any other terminal, or one
            // with no associated data item, falls back to matching by name.
            DataAccessor matchingAccessor = null;

            MethodCall methodCallNode = methodCallTerminal.ParentNode as MethodCall;
            if (methodCallNode != null)
            {
                var associatedDataItem = InlineSubroutineTransform.GetDataItemFromMethodCall(methodCallNode, methodCallTerminal, subroutine);
                if (associatedDataItem != null)
                {
                    int connectorPaneIndex = associatedDataItem.ConnectorPaneIndex;
                    var connectorPaneConfig = associatedDataItem.ConnectorPaneConfiguration;

                    // A match needs the same connector pane index and the same configuration. The
                    // index alone can repeat across configurations.
                    foreach (var foundAccessor in subroutine.BlockDiagram.GetAllNodes().OfType<DataAccessor>().Where(
                        da => da.DataItem.ConnectorPaneIndex == connectorPaneIndex &&
                            da.DataItem.ConnectorPaneConfiguration == connectorPaneConfig))
                    {
                        if (matchingAccessor == null)
                        {
                            matchingAccessor = foundAccessor;
                        }
                        else
                        {
                            // Exactly one accessor must match. A second match throws immediately
                            // rather than picking one of them.
                            throw new System.ArgumentException(
                                "Subroutine has more than one data accessor that matches MethodCall terminal: " + methodCallTerminal.Identifier, "methodCallTerminal");
                        }
                    }

                    if (matchingAccessor == null)
                    {
                        // Once a data item was found, the lookup never falls back to name
                        // matching; having no accessor with that slot is an error.
                        throw new DataAccessorNotFoundException("Subroutine does not contain a data accessor that matches MethodCall terminal: " + methodCallTerminal.Identifier, "methodCallTerminal");
                    }

                    return matchingAccessor;
                }
            }

            // We must have a match by name.
            string termName = methodCallTerminal.Identifier;
            // The name match uses Identifier, which can be the generated default ("terminal" plus
            // source id) or the empty string when no identifier was set.
            matchingAccessor = null;
            foreach (var foundAccessor in subroutine.BlockDiagram.GetAllNodes().OfType<DataAccessor>().Where(da => da.DataItem.Name == termName))
            {
                if (matchingAccessor == null)
                {
                    matchingAccessor = foundAccessor;
                }
                else
                {
                    throw new System.ArgumentException(
                        "Subroutine has more than one data accessor that matches MethodCall terminal: " + methodCallTerminal.Identifier, "methodCallTerminal");
                }
            }

            if (matchingAccessor == null)
            {
                throw new DataAccessorNotFoundException("Subroutine does not contain a data accessor that matches MethodCall terminal: " + methodCallTerminal.Identifier, "methodCallTerminal");
            }

            return matchingAccessor;
        }

        /// <summary>
        /// Takes a MethodCall terminal and tries to map it to the corresponding DataAccessor within the
        /// subroutine that it's calling, where the subroutine has been copied and inlined. If the terminal is for a MethodCall, uses
        /// the ConnectorPaneIndex, otherwise uses the name.
        /// </summary>
        /// <param name="methodCallTerminal">The terminal on a MethodCall for which to find the corresponding DataAccessor</param>
        /// <param name="subroutine">The subroutine being called</param>
        /// <param name="copyInfo">Provides a mapping of old origin-subroutine DFIR nodes to new DFIR nodes</param>
        /// <returns>The corresponding data accessor within the copyInfo that corresponds to the provided subroutine</returns>
        public static DataAccessor MapMethodCallTermToInlinedDataAccessor(this 
            Terminal methodCallTerminal,
            DfirRoot subroutine,
            NodeCopyInfo copyInfo)
        {
            var origAccessor = MapMethodCallTerminalToDataAccessor(methodCallTerminal, subroutine);
            // The copy lookup must return a DataAccessor. A missing mapping, or a mapping to
            // another node type, both count as not copied.
            DataAccessor copiedAccessor = copyInfo.GetMappingFor(origAccessor) as DataAccessor;
            if (copiedAccessor == null)
            {
                throw new System.ArgumentException(
                    "Although the subroutine does have a data accessor that matches MethodCall terminal, that data accessor was never copied into the copyInfo. MethodCall terminal: " + methodCallTerminal.Identifier,
                    "methodCallTerminal");
            }

            return copiedAccessor;
        }
    }
}
