using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// An object model to track SourceModel objects lowered to DfirElements.
    /// The sourcemodel object model is converted to a Dfir object model all at once,
    /// then we find DFIR elements - <see cref="NationalInstruments.Dfir.DfirElement"/> that map
    /// to the source model object as they get lowered.
    /// </summary>
    public class SourceToDfirModelMap
    {
        /// <summary>
        /// Most content ids map to one element and stay here; on a second mapping the entry is
        /// added to the multi map and this copy is kept.
        /// </summary>
        private readonly Dictionary<ContentId, Tuple<DfirElement, string>> _uidToDfirNodeMap = new Dictionary<ContentId, Tuple<DfirElement, string>>();
        private readonly Dictionary<ContentId, List<Tuple<DfirElement, string>>> _uidToMultiDfirNodesMap = new Dictionary<ContentId, List<Tuple<DfirElement, string>>>();

        /// <summary>
        /// Constructor that maps the DFIR model into the SourceModel.
        /// </summary>
        /// <param name="sourceFileName">SourceFileName corresponding to filed in dfirRoot element's SourceModel.</param>
        /// <param name="dfirRoot">The dataflow representation of the code</param>
        public SourceToDfirModelMap(CompilableEnvoyName sourceFileName, DfirRoot dfirRoot)
        {
            MapDfirRoot(sourceFileName, dfirRoot);
        }

        /// <summary>
        /// Gets all Dfir elements associated with the specified content object.
        /// </summary>
        /// <param name="content">The content object to query the dfir elements of</param>
        /// <returns>The collection of dfir elements with the subpart IDs.</returns>
        public IEnumerable<Tuple<DfirElement, string>> GetAbsolutelyAllDfirElements(Content content)
        {
            return GetAllItems(content.Identifier, _uidToMultiDfirNodesMap, _uidToDfirNodeMap);
        }

        /// <summary>
        /// Gets all Dfir elements and subpart IDs associated with the content object with the specified subpart ID.
        /// </summary>
        /// <param name="content">The content object to query the dfir elements of</param>
        /// <param name="subpartId">The subpart ID to query</param>
        /// <returns>The collection of dfir elements with the specified subpart IDs.</returns>
        public IEnumerable<Tuple<DfirElement, string>> GetAllDfirElements(Content content, string subpartId)
        {
            // A null subpart id is treated as empty, so it matches elements mapped with an empty
            // subpart id.
            subpartId = subpartId ?? string.Empty;

            return
                GetAllItems(content.Identifier, _uidToMultiDfirNodesMap, _uidToDfirNodeMap).Where(
                    e => e.Item2.Equals(subpartId));
        }

        /// <summary>
        /// Gets all Dfir elements and subpart IDs associated with the terminal object with the specified terminal ID.
        /// </summary>
        /// <param name="terminal">The terminal object to query the dfir elements of</param>
        /// <returns>The collection of dfir elements with the specified subpart IDs.</returns>
        public IEnumerable<Tuple<DfirElement, string>> GetAllDfirElementsForSourceModelTerminal(SourceModel.Terminal terminal)
        {
            return GetAllDfirElements(terminal.Connectable, terminal.TerminalIdentifier);
        }

        private static IEnumerable<Tuple<DfirElement, string>> GetAllItems(
            ContentId key,
            IDictionary<ContentId, List<Tuple<DfirElement, string>>> multiMap,
            IDictionary<ContentId, Tuple<DfirElement, string>> singleMap)
        {
            List<Tuple<DfirElement, string>> outputList;
            // The multi map is checked first because once a key is there, this single map's entry
            // for the key is stale and already included in the list.
            if (multiMap.TryGetValue(key, out outputList))
            {
                return outputList;
            }

            Tuple<DfirElement, string> outputItem;
            if (singleMap.TryGetValue(key, out outputItem))
            {
                return outputItem.ToReadOnlyList();
            }

            // An unknown content id gives an empty sequence, not null.
            return new Tuple<DfirElement, string>[0];
        }

        private void MapDfirRoot(
            CompilableEnvoyName sourceFileName,
            DfirRoot root)
        {
            // First map all top level items.
            foreach (var dataItem in root.DataItems)
            {
                // Data items and the root come before the diagram nodes, so for a shared content
                // id their mappings come first in the list.
                MapElement(sourceFileName, dataItem);
            }

            MapElement(sourceFileName, root);
            MapElement(sourceFileName, root.BlockDiagram);

            // Then all nodes on the root diagram
            foreach (var node in root.BlockDiagram.GetAllNodes())
            {
                MapElement(sourceFileName, node);

                foreach (var terminal in node.OwnedTerminals)
                {
                    MapElement(sourceFileName, terminal);
                }
            }
        }

        private void MapElement(CompilableEnvoyName sourceFileName, DfirElement element)
        {
            Log.Assert(2316661699, element != null, "Element should not be null.");

            foreach (var sourceModelIdStack in element.SourceModelIds)
            {
                bool found = false;
                // Only stack entries from this source file are mapped; entries from other files
                // inlined into the diagram are skipped.
                foreach (var stackItem in sourceModelIdStack.Where(e => ExtendedQualifiedNameHelper.GetNameOfCompilableEnvoy(e).Equals(sourceFileName)))
                {
                    // A second match in one id stack means the file was inlined into itself;
                    // mapping stops at the first occurrence.
                    if (found)
                    {
                        Verifier.Verify(
                            element,
                            false,
                            ExceptionGenerator.InvalidOperation,
                            "One source file (" + sourceFileName +
                            ") was inlined into itself recursively. The reflection system does not support this.");
                        break;
                    }

                    MapItem(stackItem.SourceModelId, new Tuple<DfirElement, string>(element, stackItem.SubpartId), _uidToMultiDfirNodesMap, _uidToDfirNodeMap);
                    found = true;
                }
            }
        }

        private static void MapItem(
            ContentId key,
            Tuple<DfirElement, string> value,
            IDictionary<ContentId, List<Tuple<DfirElement, string>>> multiMap,
            IDictionary<ContentId, Tuple<DfirElement, string>> singleMap)
        {
            List<Tuple<DfirElement, string>> existingListValue;
            if (multiMap.TryGetValue(key, out existingListValue))
            {
                existingListValue.Add(value);
                return;
            }

            Tuple<DfirElement, string> existingSingleValue;
            if (singleMap.TryGetValue(key, out existingSingleValue))
            {
                // Promoting to a list keeps the first value and leaves it in the single map, where
                // GetAllItems no longer reads it.
                var newList = new List<Tuple<DfirElement, string>> { existingSingleValue, value };
                multiMap.Add(key, newList);
                return;
            }

            singleMap.Add(key, value);
        }
    }
}
