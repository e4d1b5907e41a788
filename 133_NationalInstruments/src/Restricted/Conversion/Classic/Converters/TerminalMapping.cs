using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Conversion.Classic.Heap.Node;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Helper class to convert data nodes
    /// </summary>
    public class TerminalMapping : ITerminalMapping
    {
        /// <summary>
        /// Values are kept as object, and GetTerminal returns them as object, though
        /// CreateTerminalMapping only stores next-gen terminals.
        /// </summary>
        private readonly Dictionary<Terminal, object> _terminalMapping;

        private readonly List<Terminal> _removedTerminals;

        internal IMessageLog ConversionMessages { get; }

        /// <summary>
        /// Host object for looking up services and interface implementations.
        /// </summary>
        public ICompositionHost Host { get; private set; } // Host reference so we can rebuild with get again if necessary.

        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalMapping"/> class.
        /// </summary>
        /// <param name="host">Composition host object for looking up services and interface implementations</param>
        /// <param name="conversionMessages">Loggable conversion messages.</param>
        public TerminalMapping(ICompositionHost host, IMessageLog conversionMessages)
        {
            _terminalMapping = new Dictionary<Terminal, object>();
            _removedTerminals = new List<Terminal>();
            Host = host;
            ConversionMessages = conversionMessages;
        }

        /// <summary>
        /// Create mapping between classic and next-gen terminals
        /// </summary>
        /// <param name="currentGenTerminal">Terminal from current generation (classic) node</param>
        /// <param name="nextGenTerminal">Terminal from next generation node.</param>
        public void CreateTerminalMapping(Terminal currentGenTerminal, NationalInstruments.SourceModel.Terminal nextGenTerminal)
        {
            if (currentGenTerminal == null) // we might get a null terminal from the MultiConnectorActionTerminalMapper
            {
                return;
            }

            Verifier.VerifyArgumentIsNotNull(nextGenTerminal, "nextGenTerminal");
            // The indexer overwrites, so mapping the same classic terminal again keeps only the
            // last next-gen terminal.
            _terminalMapping[currentGenTerminal] = nextGenTerminal;
        }

        /// <summary>
        /// Determines if the terminal is removed.
        /// Used in legacy conversion, so a removed terminal can be handled specifically
        /// </summary>
        /// <param name="currentGenTerminal">Terminal from current generation (classic) node</param>
        /// <returns>Determines if the terminal is removed</returns>
        public bool IsRemovedTerminal(Terminal currentGenTerminal)
        {
            return _removedTerminals.Contains(currentGenTerminal);
        }

        /// <summary>
        /// Marks terminal as remove.
        /// In legacy conversion if a terminal has been removed we customarily place a warning
        /// about a possible incorrect connection.
        /// </summary>
        /// <param name="currentGenTerminal">Terminal from current generation (classic) node</param>
        public void MarkTerminalRemoved(Terminal currentGenTerminal)
        {
            // Duplicates are not checked; IsRemovedTerminal is a linear search over this list.
            _removedTerminals.Add(currentGenTerminal);
        }

        /// <summary>
        /// Creates mapping between classic and next-gen nodes using the custom terminal mapper if available
        /// </summary>
        /// <param name="classicNode">Classic 8.5 node</param>
        /// <param name="nextGenNode">Node from next generation</param>
        /// <param name="terminalMapper">
        /// nodeTerminalMapper true for using the custom terminal mapper that contains the list of
        /// terminal connector pairs. If false, the classic node contains the list of terminal connector pairs to be mapped
        /// </param>
        public void CreateTerminalMappingForNode(Node classicNode, NationalInstruments.SourceModel.Node nextGenNode, INodeTerminalMapper terminalMapper)
        {
            // Without a mapper given, a standard mapper built from both nodes supplies the
            // terminal pairs.
            terminalMapper = terminalMapper ?? new StandardNodeTerminalMapper(classicNode, nextGenNode);

            // The log local is not read later in this method; when Host is set, the lookup still
            // runs.
            var log = Host?.GetSharedExportedValue<ConversionLogManager>().Log;
            (terminalMapper as NodeMutationTerminalMapper)?.WarnAboutRemovedTerminals(ConversionMessages, this);
            (terminalMapper as PersistedNameTerminalMapper)?.WarnAboutRemovedTerminals(ConversionMessages, classicNode, this);

            // A changed connector pattern hides the per-terminal lookup misses and logs one
            // connector-pane message per node after the loop.
            var isPatternChanged = (terminalMapper as StandardSubVITerminalMapper)?.IsPatternChanged() ?? false;

            // This allows you to lookup named terminals by their terminal arrow label for VIs that declare named terminals
            var nonLocalizedDescriptions = new Dictionary<NationalInstruments.SourceModel.Terminal, string>();
            var methodCall = nextGenNode as NationalInstruments.SourceModel.MethodCall;
            var cache = methodCall?.SelectedMethodCallTarget?.AssociatedEnvoy?.GetFunctionDefinitionSignatureCache();

            if (cache != null)
            {
                foreach (NodeTerminal terminal in nextGenNode.NodeTerminals)
                {
                    // The signature cache links each terminal identifier to its parameter name, so
                    // pairs can match by name when no identifier matches.
                    var cachedParameter = cache.CachedParameters.FirstOrDefault(parameter => object.Equals(parameter.SideIndex.SideIndexIdentifier, terminal.TerminalIdentifier));

                    if (cachedParameter != null)
                    {
                        nonLocalizedDescriptions[terminal] = cachedParameter.Name;
                    }
                }
            }

            foreach (KeyValuePair<byte, string> terminalPair in terminalMapper.GetTerminalPairs())
            {
                // NOTE  In BDVIs VI Scripts that use the InvokeNode, you can specify the magic string of the default
                // element on your method call since its non-locializable. The null/empty check here allows setting 
                // the default on invoke nodes created from the palette but doesn't throw a null exception and 
                // accidentally sets the mapping to the wrong if there is a use default element on the pattern that
                // doesn't correspond to the node you are trying to convert
                if (string.IsNullOrEmpty(terminalPair.Value))
                {
                    continue;
                }

                // Identifiers are compared exactly first; the parameter-name fallback ignores
                // case.
                NodeTerminal terminal =
                    nextGenNode.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == terminalPair.Value) ??
                    nextGenNode.NodeTerminals.FirstOrDefault(t => nonLocalizedDescriptions.TryGetValue(t, out var nonLocalizedName) && nonLocalizedName.Equals(terminalPair.Value, System.StringComparison.OrdinalIgnoreCase));

                // Keys are indexes into the classic node's terminals, and an index past the end
                // counts as a missed lookup, the same as an unmatched name.
                if (terminal != null && terminalPair.Key < classicNode.Terminals.Count)
                {
                    CreateTerminalMapping(classicNode.Terminals[terminalPair.Key], terminal);
                }
                else if (!isPatternChanged)
                {
                    ConversionEventSource.Log.TerminalMappingCouldNotFindSpecifiedTerminal(terminalPair.Value, nextGenNode);
                }
            }

            if (isPatternChanged)
            {
                // An InstrumentUse is reported by file name, and any other node by its label text.
                var fileName = ((classicNode as InstrumentUse)?.FileName) ?? classicNode.Label.Text.Value;
                ConversionMessages.LogMessage(ConversionMessageFactory.SubVIConnectorPaneDoesNotMatchCall(fileName));
            }
        }

        /// <summary>
        /// Returns matching next-gen terminal of given generation terminal
        /// </summary>
        /// <param name="currentGenTerminal">Terminal from current generation (classic) node</param>
        /// <returns>terminal from corresponding next-gen node. Returns null if classic terminal is not mapped</returns>
        public object GetTerminal(Terminal currentGenTerminal)
        {
            // A classic terminal that was never mapped returns null instead of throwing.
            if (!_terminalMapping.ContainsKey(currentGenTerminal))
            {
                return null;
            }

            return _terminalMapping[currentGenTerminal];
        }
    }
}
