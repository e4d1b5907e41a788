using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// A collection of extensions for <see cref="NodeMutation"/>.
    /// </summary>
    public static class NodeMutationExtensions
    {
        /// <summary>
        /// Performs terminal name mapping using name based mapping algorithm
        /// (with restoring old index behavior, see: <see cref="BreakOutNodeMutationInterpreter.GenerateCallNode"/>).
        /// First mapping entry with name given as parameter is taken.
        /// If there is no mapping entry with specified name,
        /// then original terminal name is returned.
        /// If there is more than one terminal with the same name,
        /// then if no index based mapping is available the terminal name unmapped and
        /// calculations are left to the compiler.
        /// </summary>
        /// <param name="nodeMutation">
        /// Node mutation source mapping.
        /// </param>
        /// <param name="terminalNames">
        /// Old terminal names to be mapped.
        /// </param>
        /// <returns>
        /// New terminals mappings.
        /// </returns>
        public static TerminalMappingResult[] MapTerminalNamesByName(this NodeMutation nodeMutation, string[] terminalNames)
        {
            TerminalMappingResult[] result = new TerminalMappingResult[terminalNames.Length];
            // Null names are skipped, so their slots keep the default UnmappedTerminal. Grouping
            // by name finds terminals that share one old name.
            var mappedDupTerms = terminalNames.Select((name, index) => new KeyValuePair<string, int>(name, index))
                                              .Where(pair => pair.Key != null)
                                              .GroupBy(t => t.Key);
            foreach (var terminalGroup in mappedDupTerms)
            {
                string terminalName = terminalGroup.Key;
                var terminals = terminalGroup.ToArray();
                foreach (var terminal in terminals)
                {
                    var index = terminal.Value;
                    TerminalMapping matchingMapping = nodeMutation.TerminalMappings
                        .FirstOrDefault(m => ((m.OldName == terminalName) && (terminals.Length == 1 || m.OldIndex == index)));
                    if (matchingMapping != null)
                    {
                        if (matchingMapping.RemovedInNextGen)
                        {
                            result[index] = TerminalMappingResult.RemovedTerminal;
                        }
                        else
                        {
                            result[index] = new TerminalMappingResult(matchingMapping.NewName);
                        }
                    } 
                    else if (terminals.Length == 1)
                    { 
                        // no mapping entry
                        result[index] = new TerminalMappingResult(terminalName);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Performs terminal name mapping using index based mapping algorithm
        /// (without restoring old index behavior, see: <see cref="BreakOutNodeMutationInterpreter.GenerateCallNode"/>).
        /// First mapping entry with given old index is taken.
        /// If there is no mapping entry with given old index,
        /// then the terminal name is unmapped and it will be calculated
        /// by the compiler.
        /// </summary>
        /// <param name="nodeMutation">
        /// Node mutation source mapping.
        /// </param>
        /// <param name="terminalNames">
        /// Old terminal names to be mapped.
        /// </param>
        /// <returns>
        /// New terminals mappings.
        /// </returns>
        public static TerminalMappingResult[] MapTerminalNamesByIndex(this NodeMutation nodeMutation, string[] terminalNames)
        {
            TerminalMappingResult[] result = new TerminalMappingResult[terminalNames.Length];
            // Names serve only to skip null slots. Matching is done purely by position.
            foreach (var terminalIndex in terminalNames.Select((name, index) => new KeyValuePair<string, int>(name, index))
                                                       .Where(pair => pair.Key != null)
                                                       .Select(pair => pair.Value))
            {
                // Entries with the default OldIndex of -1 never match here. Unmatched positions
                // stay UnmappedTerminal.
                var matchingMapping = nodeMutation.TerminalMappings.FirstOrDefault(m => m.OldIndex == terminalIndex);
                if (matchingMapping != null)
                {
                    result[terminalIndex] = matchingMapping.RemovedInNextGen
                        ? TerminalMappingResult.RemovedTerminal
                        : new TerminalMappingResult(matchingMapping.NewName);
                }
            }

            return result;
        }
    }
}
