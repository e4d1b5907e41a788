using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using Terminal = NationalInstruments.SourceModel.Terminal;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// This is the map used during a DFIR build to map the source model of the model elements
    /// to the DFIR elements and vice versa.
    /// </summary>
    public class DfirVIModelMap : IMapPluginNodeTerminalAssociators
    {
        /// <summary>
        /// Construct a new instance of the DfirVIModelMap class
        /// </summary>
        public DfirVIModelMap()
        {
            // Each kind of mapping keeps a forward and an inverse dictionary. MapNode, MapTerminal
            // and MapDataItem add both entries together so the pair stays symmetric.
            _modelToDfirNodeMap = new Dictionary<Element, Node>();
            _dfirToModelNodeMap = new Dictionary<Node, Element>();

            _modelToDfirTerminalMap = new Dictionary<Terminal, NationalInstruments.Dfir.Terminal>();
            _dfirToModelTerminalMap = new Dictionary<NationalInstruments.Dfir.Terminal, Terminal>();

            _modelToDfirDataItemMap = new Dictionary<DataItem, NationalInstruments.Dfir.DataItem>();
            _dfirToModelDataItemMap = new Dictionary<NationalInstruments.Dfir.DataItem, DataItem>();

            // This map has a single direction, from compiled node to associator. There is no
            // inverse.
            _dfirNodeToTerminalAssociatorMap = new Dictionary<Node, DecompositionTerminalAssociator>();

            // These two maps are written only by MapReplaceElement. The key is always the first
            // original element of a replacement chain.
            _originalToReplaceModelMap = new Dictionary<Element, Element>();
            _replaceToOriginalModelMap = new Dictionary<Element, Element>();
        }

        /// <summary>
        /// Given the source model data item this method returns the corresponding DFIR data item
        /// </summary>
        /// <param name="dataItem">The source model data item</param>
        /// <returns>The corresponding data flow IR data item</returns>
        public NationalInstruments.Dfir.DataItem GetDfirDataItem(DataItem dataItem)
        {
            // The indexer throws KeyNotFoundException for an unmapped data item. There is no Try
            // variant for data items.
            Log.Assert(0x23efa1b4, dataItem != null, "DfirVIModelMap assertion failure");
            return _modelToDfirDataItemMap[dataItem];
        }

        /// <summary>
        /// Given the source model node this method returns the corresponding DFIR node
        /// </summary>
        /// <param name="element">The source model structure</param>
        /// <returns>The corresponding data flow IR node</returns>
        public Node GetDfirNode(Element element)
        {
            Log.Assert(0x3a95e57, element != null, "DfirVIModelMap assertion failure");
            // Throws when the element is unmapped. Use TryGetDfirNode where a missing node is
            // expected.
            return _modelToDfirNodeMap[element];
        }

        /// <summary>
        /// Given the source model door, this method returns the corresponding DFIR node, or null if one hasn't been created yet.
        /// </summary>
        /// <param name="element">The source model door</param>
        /// <returns>The corresponding data flow IR node or null if one doesn't exist yet</returns>
        public Node TryGetDfirNode(Element element)
        {
            Log.Assert(0x293b73a6, element != null, "DfirVIModelMap assertion failure");
            Node node;
            // TryGetValue leaves node as null when the key is absent, so null means not yet
            // mapped.
            _modelToDfirNodeMap.TryGetValue(element, out node);
            return node;
        }

        /// <summary>
        /// Given the source model node terminal this method returns the corresponding DFIR node terminal
        /// Returns null if one is not mapped.  If you want to fail and you know there should be one use GetDfirTerminal instead
        /// </summary>
        /// <param name="terminal">The source model node terminal</param>
        /// <returns>The corresponding data flow IR node terminal</returns>
        public NationalInstruments.Dfir.Terminal TryGetDfirTerminal(Terminal terminal)
        {
            Log.Assert(0x71eb24ab, terminal != null, "DfirVIModelMap assertion failure: tried to map null source model terminal.");
            NationalInstruments.Dfir.Terminal dfirTerminal;
            _modelToDfirTerminalMap.TryGetValue(terminal, out dfirTerminal);
            return dfirTerminal;
        }

        /// <summary>
        /// Given the source model node terminal this method returns the corresponding DFIR node terminal
        /// </summary>
        /// <param name="terminal">The source model node terminal</param>
        /// <returns>The corresponding data flow IR node terminal</returns>
        public NationalInstruments.Dfir.Terminal GetDfirTerminal(Terminal terminal)
        {
            Log.Assert(0x1186b7c8, terminal != null, "DfirVIModelMap assertion failure: tried to map null source model terminal.");
            NationalInstruments.Dfir.Terminal dfirTerminal;
            // Unlike GetDfirNode, a missing key returns null here instead of throwing. The
            // assertion only covers a key that is present but holds a null value.
            if (_modelToDfirTerminalMap.TryGetValue(terminal, out dfirTerminal))
            {
                Log.AssertIsNotNull(0x1ce851d5, dfirTerminal, "Can't find mapped DFIR terminal matching source model terminal.  DFIR builder should ensure this is always valid.");
                return dfirTerminal;
            }
            return null;
        }

        /// <summary>
        /// Given the DFIR data item this method returns the corresponding source model data item
        /// </summary>
        /// <param name="dataItem">The DFIR data item</param>
        /// <returns>The corresponding source model data item</returns>
        public DataItem GetModelDataItem(NationalInstruments.Dfir.DataItem dataItem)
        {
            Log.Assert(0xa46282fb, dataItem != null, "DfirVIModelMap assertion failure");
            return _dfirToModelDataItemMap[dataItem];
        }
        /// <summary>
        /// Given the DFIR node this method returns the corresponding source model node
        /// </summary>
        /// <param name="node">The DFIR node</param>
        /// <returns>The corresponding source model node</returns>
        public Element GetModelElement(Node node)
        {
            Log.Assert(0xd7843c9a, node != null, "DfirVIModelMap assertion failure");
            // Throws KeyNotFoundException when the compiled node was never mapped.
            return _dfirToModelNodeMap[node];
        }

        /// <summary>
        /// Given the DFIR node this method returns the corresponding source model node, or null if one hasn't been created
        /// </summary>
        /// <param name="node">The DFIR node</param>
        /// <returns>The corresponding source model node or null if one doesn't exist</returns>
        public Element TryGetModelElement(Node node)
        {
            Log.Assert(0x50f59456, node != null, "DfirVIModelMap assertion failure");
            Element element;
            _dfirToModelNodeMap.TryGetValue(node, out element);
            return element;
        }

        /// <summary>
        /// Given the DFIR node terminal this method returns the corresponding source model node terminal
        /// </summary>
        /// <param name="terminal">The DFIR node terminal</param>
        /// <returns>The corresponding source model node terminal</returns>
        public Terminal GetModelTerminal(NationalInstruments.Dfir.Terminal terminal)
        {
            Log.Assert(0xb313be67, terminal != null, "DfirVIModelMap assertion failure");
            // Throws KeyNotFoundException when the compiled terminal was never mapped.
            return _dfirToModelTerminalMap[terminal];
        }

        /// <summary>
        /// Given the DFIR node terminal this method returns the corresponding source model node terminal.
        /// Returns null if one is not mapped.  If you want to fail and you know there should be one use GetModelTerminal instead
        /// </summary>
        /// <param name="dfirTerminal">The DFIR node terminal</param>
        /// <returns>The corresponding source model node terminal</returns>
        public Terminal TryGetModelTerminal(NationalInstruments.Dfir.Terminal dfirTerminal)
        {
            Log.Assert(0x9769b26e, dfirTerminal != null, "DfirVIModelMap assertion failure");
            Terminal terminal;
            _dfirToModelTerminalMap.TryGetValue(dfirTerminal, out terminal);
            return terminal;
        }

        /// <summary>
        /// Adds a mapping for a model node data item to a DFIR node data item
        /// </summary>
        /// <param name="modelDataItem">The source model node to associate</param>
        /// <param name="dfirDataItem">The DFIR node to associate</param>
        public void MapDataItem(DataItem modelDataItem, NationalInstruments.Dfir.DataItem dfirDataItem)
        {
            Log.Assert(0x3d0c9bd5, modelDataItem != null, "DfirVIModelMap assertion failure");
            Log.Assert(0xb69e2a38, dfirDataItem != null, "DfirVIModelMap assertion failure");
            // Add throws on a duplicate key. The forward entry is inserted first, so a failure on
            // the inverse leaves the two maps out of step.
            _modelToDfirDataItemMap.Add(modelDataItem, dfirDataItem);
            _dfirToModelDataItemMap.Add(dfirDataItem, modelDataItem);
        }

        /// <summary>
        /// Adds a mapping for a model node to a DFIR node
        /// </summary>
        /// <param name="element">The source model node to associate</param>
        /// <param name="node">The DFIR node to associate</param>
        public void MapNode(Element element, Node node)
        {
            Log.Assert(0x220bcaac, element != null, "DfirVIModelMap assertion failure");
            Log.Assert(0x7f367ebd, node != null, "DfirVIModelMap assertion failure");
            // A source element or compiled node may be mapped only once. Use RemapNode to replace
            // an existing mapping.
            _modelToDfirNodeMap.Add(element, node);
            _dfirToModelNodeMap.Add(node, element);
        }

        /// <summary>
        /// Adds or updates a mapping for a model element to a DFIR node
        /// Note that this API is different then MapNode in that it updates an existing mapping if present
        /// </summary>
        /// <param name="element">The source model node to associate</param>
        /// <param name="node">The DFIR node to associate</param>
        public void RemapNode(Element element, Node node)
        {
            Log.Assert(0xfcc908dc, element != null, "DfirVIModelMap assertion failure");
            Log.Assert(0x5902b028, node != null, "DfirVIModelMap assertion failure");

            Node oldNode;
            // The old mapping is removed in both directions, so the old compiled node no longer
            // points back to the element.
            if (_modelToDfirNodeMap.TryGetValue(element, out oldNode))
            {
                _modelToDfirNodeMap.Remove(element);
                _dfirToModelNodeMap.Remove(oldNode);
            }

            Element oldElement;
            // This second check handles a node that is already bound to a different element.
            // Without it, MapNode would throw on the duplicate inverse key.
            if (_dfirToModelNodeMap.TryGetValue(node, out oldElement))
            {
                _dfirToModelNodeMap.Remove(node);
                _modelToDfirNodeMap.Remove(oldElement);
            }

            // Both stale pairs are removed by this point, so the Add calls in MapNode cannot
            // collide.
            MapNode(element, node);
        }

        /// <summary>
        /// Adds a mapping for a model node terminal to a DFIR node terminal
        /// </summary>
        /// <param name="modelTerminal">The source model node terminal to associate</param>
        /// <param name="dfirTerminal">The DFIR node terminal to associate</param>
        public void MapTerminal(Terminal modelTerminal, NationalInstruments.Dfir.Terminal dfirTerminal)
        {
            Log.Assert(0x404354e7, modelTerminal != null, "DfirVIModelMap assertion failure");
            Log.Assert(0x8c88b474, dfirTerminal != null, "DfirVIModelMap assertion failure");
            _modelToDfirTerminalMap.Add(modelTerminal, dfirTerminal);
            _dfirToModelTerminalMap.Add(dfirTerminal, modelTerminal);
        }

        /// <summary>
        /// Adds or updates a mapping for a model terminal to a DFIR terminal.  Note that destroy the current map if in place
        /// </summary>
        /// <param name="modelTerminal">The source model node terminal to associate</param>
        /// <param name="dfirTerminal">The DFIR node terminal to associate</param>
        public void RemapTerminal(Terminal modelTerminal, NationalInstruments.Dfir.Terminal dfirTerminal)
        {
            Log.Assert(0x46dd4911, modelTerminal != null, "DfirVIModelMap assertion failure");
            Log.Assert(0xc35d1995, dfirTerminal != null, "DfirVIModelMap assertion failure");

            // The clean-up mirrors RemapNode: the old pair on either side is removed before the
            // new pair is added.
            if (_modelToDfirTerminalMap.ContainsKey(modelTerminal))
            {
                NationalInstruments.Dfir.Terminal oldDfirTerminal = _modelToDfirTerminalMap[modelTerminal];
                _modelToDfirTerminalMap.Remove(modelTerminal);
                _dfirToModelTerminalMap.Remove(oldDfirTerminal);
            }

            if (_dfirToModelTerminalMap.ContainsKey(dfirTerminal))
            {
                Terminal oldModelTerminal = _dfirToModelTerminalMap[dfirTerminal];
                _dfirToModelTerminalMap.Remove(dfirTerminal);
                _modelToDfirTerminalMap.Remove(oldModelTerminal);
            }

            MapTerminal(modelTerminal, dfirTerminal);
        }

        /// <summary>
        /// Given the DFIR node this method returns the <see cref="DecompositionTerminalAssociator"/> that was used when building the plugin node
        /// </summary>
        /// <param name="pluginNode">Plugin DFIR node</param>
        /// <returns>The corresponding terminal associator</returns>
        public DecompositionTerminalAssociator GetDecompositionTerminalAssociator(Node pluginNode)
        {
            Log.Assert(0x67065d87, pluginNode != null, "DfirVIModelMap assertion failure");
            return _dfirNodeToTerminalAssociatorMap[pluginNode];
        }

        /// <summary>
        /// Adds a mapping for DFIR node to the DecompositionTerminalAssociator instance that was used to get the plugin node terminal mappings.
        /// </summary>
        /// <param name="pluginNode">Plugin DFIR node</param>
        /// <param name="associator">DecompositionTerminalAssociator used when getting plugin node terminals</param>
        public void MapPluginNodeToTerminalAssociator(Node pluginNode, DecompositionTerminalAssociator associator)
        {
            Log.Assert(0x9aa7815f, pluginNode != null, "DfirVIModelMap assertion failure");
            Log.Assert(0x5e9e9a57, associator != null, "DfirVIModelMap assertion failure");
            // Each plugin node may be registered only once, because Add throws on a duplicate.
            _dfirNodeToTerminalAssociatorMap.Add(pluginNode, associator);
        }

        #region Replacement Elements

        internal void MapReplaceElement(Element originalNode, Element newNode)
        {
            Log.Assert(0xbb085a15, originalNode != null, "DfirVIModelMap assertion failure");
            Log.Assert(4283121394, newNode != null, "DfirVIModelMap assertion failure");

            Element firstOriginalNode;
            // When the element being replaced was itself a replacement, its chain is followed back
            // to the first original. For example, after A is replaced by B and B by C, A maps to C
            // and C maps to A, and the entry for B is dropped.
            if (_replaceToOriginalModelMap.TryGetValue(originalNode, out firstOriginalNode))
            {
                _replaceToOriginalModelMap.Remove(originalNode);
            }
            else
            {
                firstOriginalNode = originalNode;
            }

            // Store the map of the original element to the new replace element
            _originalToReplaceModelMap[firstOriginalNode] = newNode;

            // Store the inverse map of the new replace element to the original element
            _replaceToOriginalModelMap[newNode] = firstOriginalNode;
        }

        internal Element TryGetReplaceElement(Element originalNode)
        {
            Log.Assert(0xD899DB72, originalNode != null, "DfirVIModelMap assertion failure");
            Element newNode;
            // Lookup works only by the first original element. Passing an intermediate replacement
            // returns null.
            _originalToReplaceModelMap.TryGetValue(originalNode, out newNode);
            return newNode;
        }
        #endregion

 
        private readonly Dictionary<Element, Node> _modelToDfirNodeMap;
        private readonly Dictionary<Node, Element> _dfirToModelNodeMap;

        private readonly Dictionary<Terminal, NationalInstruments.Dfir.Terminal> _modelToDfirTerminalMap;
        private readonly Dictionary<NationalInstruments.Dfir.Terminal, Terminal> _dfirToModelTerminalMap;

        private readonly Dictionary<DataItem, NationalInstruments.Dfir.DataItem> _modelToDfirDataItemMap;
        private readonly Dictionary<NationalInstruments.Dfir.DataItem, DataItem> _dfirToModelDataItemMap;

        private readonly Dictionary<Node, DecompositionTerminalAssociator> _dfirNodeToTerminalAssociatorMap;

        private readonly Dictionary<Element, Element> _originalToReplaceModelMap;
        private readonly Dictionary<Element, Element> _replaceToOriginalModelMap;
    }
}
