/*
 * Keeps two-way lookups between source-model objects and the DFIR objects built from them,
 * covering elements and nodes, terminals and data items. Each Map method adds a pair to both the
 * forward and reverse dictionaries, and each Remap method first removes any pairing held by either
 * side, so the two directions stay mirror images. Get lookups index the dictionary directly and
 * throw when nothing is mapped, while TryGet lookups return null instead. The class also holds a
 * one-way table from plugin nodes to their terminal associators, and a chain-collapsing record of
 * which model element replaced which.
 */
using System.Collections.Generic;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

using Log = NationalInstruments.Core.Log;
using Terminal = NationalInstruments.SourceModel.Terminal;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// An implementation of a Dfir view model map that is used by Dfir Plugins.
    /// </summary>
    public class DfirVIModelMap : IMapPluginNodeTerminalAssociators
    {
        /// <summary>
        /// Each forward dictionary is paired with the reverse one below it; every mapping method
        /// writes both, so a key in one is always a value in the other.
        /// </summary>
        private readonly Dictionary<Element, Node> _modelToDfirNodeMap;
        private readonly Dictionary<Node, Element> _dfirToModelNodeMap;
        private readonly Dictionary<Terminal, NationalInstruments.Dfir.Terminal> _modelToDfirTerminalMap;
        private readonly Dictionary<NationalInstruments.Dfir.Terminal, Terminal> _dfirToModelTerminalMap;
        private readonly Dictionary<DataItem, NationalInstruments.Dfir.DataItem> _modelToDfirDataItemMap;
        private readonly Dictionary<NationalInstruments.Dfir.DataItem, DataItem> _dfirToModelDataItemMap;
        /// <summary>
        /// One-way only: associators are looked up by node and never the other way round.
        /// </summary>
        private readonly Dictionary<Node, DecompositionTerminalAssociator> _dfirNodeToTerminalAssociatorMap;
        /// <summary>
        /// Keyed by the first element in a replacement chain, valued by the latest replacement; the
        /// reverse map below points each latest replacement back to that first element.
        /// </summary>
        private readonly Dictionary<Element, Element> _originalToReplaceModelMap;                   
        private readonly Dictionary<Element, Element> _replaceToOriginalModelMap;

        /// <summary>
        /// Creates a new instance of <see cref="DfirVIModelMap"/>
        /// </summary>
        public DfirVIModelMap()
        {
            _modelToDfirNodeMap = new Dictionary<Element, Node>();
            _dfirToModelNodeMap = new Dictionary<Node, Element>();
            _modelToDfirTerminalMap = new Dictionary<Terminal, NationalInstruments.Dfir.Terminal>();
            _dfirToModelTerminalMap = new Dictionary<NationalInstruments.Dfir.Terminal, Terminal>();
            _modelToDfirDataItemMap = new Dictionary<DataItem, NationalInstruments.Dfir.DataItem>();
            _dfirToModelDataItemMap = new Dictionary<NationalInstruments.Dfir.DataItem, DataItem>();
            _dfirNodeToTerminalAssociatorMap = new Dictionary<Node, DecompositionTerminalAssociator>();
            _originalToReplaceModelMap = new Dictionary<Element, Element>();                   
            _replaceToOriginalModelMap = new Dictionary<Element, Element>();                   
        }

        #region Look-up methods

        /// <summary>
        /// Indexes the dictionary directly, so an unmapped data item throws KeyNotFoundException;
        /// use TryGetDfirDataItem when absence is expected.
        /// </summary>
        public NationalInstruments.Dfir.DataItem GetDfirDataItem(DataItem dataItem)
        {
            Log.Assert(602907060U, dataItem != null, "DfirVIModelMap assertion failure");
            return _modelToDfirDataItemMap[dataItem];
        }

        public NationalInstruments.Dfir.DataItem TryGetDfirDataItem(DataItem dataItem)
        {
            Log.Assert(3635962110U, dataItem != null, "DfirVIModelMap assertion failure");
            NationalInstruments.Dfir.DataItem dfirDataItem;
            // The return value of TryGetValue is ignored because the out value is already null on
            // a miss, which is what callers receive.
            _modelToDfirDataItemMap.TryGetValue(dataItem, out dfirDataItem);
            return dfirDataItem;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an element with no DFIR node; TryGetDfirNode returns
        /// null instead.
        /// </summary>
        public Node GetDfirNode(Element element)
        {
            Log.Assert(61431383U, element != null, "DfirVIModelMap assertion failure");
            return _modelToDfirNodeMap[element];
        }

        public Node TryGetDfirNode(Element element)
        {
            Log.Assert(691762086U, element != null, "DfirVIModelMap assertion failure");
            Node dfirNode;
            _modelToDfirNodeMap.TryGetValue(element, out dfirNode);
            return dfirNode;
        }

        public NationalInstruments.Dfir.Terminal TryGetDfirTerminal(Terminal terminal)
        {
            Log.Assert(1911235755U, terminal != null, "DfirVIModelMap assertion failure: tried to map null source model terminal.");
            NationalInstruments.Dfir.Terminal dfirTerminal;
            _modelToDfirTerminalMap.TryGetValue(terminal, out dfirTerminal);
            return dfirTerminal;
        }

        /// <summary>
        /// Despite the name, this behaves like the Try variant: an unmapped terminal yields null,
        /// not an exception.
        /// </summary>
        public NationalInstruments.Dfir.Terminal GetDfirTerminal(Terminal terminal)
        {
            Log.Assert(294041544U, terminal != null, "DfirVIModelMap assertion failure: tried to map null source model terminal.");
            NationalInstruments.Dfir.Terminal dfirTerminal;
            if (_modelToDfirTerminalMap.TryGetValue(terminal, out dfirTerminal))
            {
                // MapTerminal asserts its DFIR terminal is non-null, so a null value found here
                // means the dictionary was filled by some other route.
                Log.AssertIsNotNull(484987349U, dfirTerminal, "Can't find mapped DFIR terminal matching source model terminal.  DFIR builder should ensure this is always valid.");
                return dfirTerminal;
            }

            return null;
        }

        /// <summary>
        /// Throws KeyNotFoundException when the DFIR data item was never registered through
        /// MapDataItem.
        /// </summary>
        public DataItem GetModelDataItem(NationalInstruments.Dfir.DataItem dataItem)
        {
            Log.Assert(2757919483U, dataItem != null, "DfirVIModelMap assertion failure");
            return _dfirToModelDataItemMap[dataItem];
        }

        /// <summary>
        /// Throws KeyNotFoundException for a node with no model element; TryGetModelElement returns
        /// null instead.
        /// </summary>
        public Element GetModelElement(Node node)
        {
            Log.Assert(3615767706U, node != null, "DfirVIModelMap assertion failure");
            return _dfirToModelNodeMap[node];
        }

        public Element TryGetModelElement(Node node)
        {
            Log.Assert(1358271574U, node != null, "DfirVIModelMap assertion failure");
            Element element;
            _dfirToModelNodeMap.TryGetValue(node, out element);
            return element;
        }
        
        /// <summary>
        /// Throws KeyNotFoundException when the DFIR terminal has no model terminal.
        /// </summary>
        public Terminal GetModelTerminal(NationalInstruments.Dfir.Terminal terminal)
        {
            Log.Assert(3004415591U, terminal != null, "DfirVIModelMap assertion failure");
            return _dfirToModelTerminalMap[terminal];
        }
        
        public Terminal TryGetModelTerminal(NationalInstruments.Dfir.Terminal dfirTerminal)
        {
            Log.Assert(2540286574U, dfirTerminal != null, "DfirVIModelMap assertion failure");
            Terminal terminal;
            _dfirToModelTerminalMap.TryGetValue(dfirTerminal, out terminal);
            return terminal;
        }
        #endregion


        #region Element/DataItem mapping methods
        /// <summary>
        /// Maps a source data item to a DFIR data item.
        /// </summary>
        public void MapDataItem(DataItem modelDataItem, NationalInstruments.Dfir.DataItem dfirDataItem)
        {
            Log.Assert(1024236501U, modelDataItem != null, "DfirVIModelMap assertion failure");
            Log.Assert(3063818808U, dfirDataItem != null, "DfirVIModelMap assertion failure");
            // Dictionary.Add throws ArgumentException if either object is already mapped, so an
            // existing pairing must go through a remap rather than a second map call.
            _modelToDfirDataItemMap.Add(modelDataItem, dfirDataItem);
            _dfirToModelDataItemMap.Add(dfirDataItem, modelDataItem);
        }

        /// <summary>
        /// Maps a source element to a DFIR node.
        /// </summary>
        public void MapNode(Element element, Node node)
        {
            Log.Assert(571198124U, element != null, "DfirVIModelMap assertion failure");
            Log.Assert(2134277821U, node != null, "DfirVIModelMap assertion failure");
            // Add throws on a duplicate element or node; RemapNode is the way to change an
            // existing pairing.
            _modelToDfirNodeMap.Add(element, node);
            _dfirToModelNodeMap.Add(node, element);
        }

        /// <summary>
        /// Replaces whatever pairings the element and the node already have with a pairing between
        /// the two. Example: with A mapped to X and B mapped to Y, RemapNode(A, Y) drops A to X and
        /// B to Y and adds A to Y, leaving B and X unmapped.
        /// </summary>
        public void RemapNode(Element element, Node node)
        {
            Log.Assert(4241033436U, element != null, "DfirVIModelMap assertion failure");
            Log.Assert(1493348392U, node != null, "DfirVIModelMap assertion failure");

            Node dfirNode;
            // Clearing the element's old node from both directions keeps that node from pointing
            // back to an element that no longer maps to it.
            if (_modelToDfirNodeMap.TryGetValue(element, out dfirNode))
            {
                _modelToDfirNodeMap.Remove(element);
                _dfirToModelNodeMap.Remove(dfirNode);
            }

            Element modelElement;
            // This second pass is needed because the new node may belong to a different element;
            // without it MapNode's Add would throw on the duplicate node key.
            if (_dfirToModelNodeMap.TryGetValue(node, out modelElement))
            {
                _dfirToModelNodeMap.Remove(node);
                _modelToDfirNodeMap.Remove(modelElement);
            }

            // Both keys are now free in both dictionaries, so the Add calls inside MapNode cannot
            // collide.
            MapNode(element, node);
        }
        #endregion

        #region Terminal mapping methods
        /// <summary>
        /// Maps a source terminal to a DFIR terminal.
        /// </summary>
        public void MapTerminal(Terminal modelTerminal, NationalInstruments.Dfir.Terminal dfirTerminal)
        {
            Log.Assert(1078154471U, modelTerminal != null, "DfirVIModelMap assertion failure");
            Log.Assert(2357769332U, dfirTerminal != null, "DfirVIModelMap assertion failure");
            // Add throws ArgumentException on a duplicate terminal in either direction.
            _modelToDfirTerminalMap.Add(modelTerminal, dfirTerminal);
            _dfirToModelTerminalMap.Add(dfirTerminal, modelTerminal);
        }

        /// <summary>
        /// Maps a source terminal to a DFIR terminal. Used when replacing one terminal with another
        /// </summary>
        public void RemapTerminal(Terminal modelTerminal, NationalInstruments.Dfir.Terminal dfirTerminal)
        {
            Log.Assert(1188907281U, modelTerminal != null, "DfirVIModelMap assertion failure");
            Log.Assert(3277658517U, dfirTerminal != null, "DfirVIModelMap assertion failure");
            if (_modelToDfirTerminalMap.ContainsKey(modelTerminal))
            {
                NationalInstruments.Dfir.Terminal iTerminal = _modelToDfirTerminalMap[modelTerminal];
                _modelToDfirTerminalMap.Remove(modelTerminal);
                _dfirToModelTerminalMap.Remove(iTerminal);
            }
            if (_dfirToModelTerminalMap.ContainsKey(dfirTerminal))
            {
                Terminal iTerminal = _dfirToModelTerminalMap[dfirTerminal];
                _dfirToModelTerminalMap.Remove(dfirTerminal);
                _modelToDfirTerminalMap.Remove(iTerminal);
            }
            MapTerminal(modelTerminal, dfirTerminal);
        }
        #endregion

        #region Methods to create special terminals, etc
        /// <summary>
        /// Given a node, return the terminal associator for that node.
        /// </summary>
        /// <param name="pluginNode">Node that represents a plugin</param>
        /// <returns>The terminal associator</returns>
        public DecompositionTerminalAssociator GetDecompositionTerminalAssociator(Node pluginNode)
        {
            Log.Assert(1728470407U, pluginNode != null, "DfirVIModelMap assertion failure");
            // Throws KeyNotFoundException if MapPluginNodeToTerminalAssociator was never called
            // for this node.
            return _dfirNodeToTerminalAssociatorMap[pluginNode];
        }

        /// <summary>
        /// Called to associate a Plugin's TerminalAssociator with its Node
        /// </summary>
        /// <param name="pluginNode">Node that represents a plugin</param>
        /// <param name="associator">Terminal Associator</param>
        public void MapPluginNodeToTerminalAssociator(Node pluginNode, DecompositionTerminalAssociator associator)
        {
            Log.Assert(2594668895U, pluginNode != null, "DfirVIModelMap assertion failure");
            Log.Assert(1587452503U, associator != null, "DfirVIModelMap assertion failure");
            // Add throws if the node already has an associator; there is no remap for this table.
            _dfirNodeToTerminalAssociatorMap.Add(pluginNode, associator);
        }
        #endregion

        /// <summary>
        /// Records that newNode replaces originalNode, folding chains back to the first element.
        /// Example: after replacing A with B, calling this with B and C finds B in the reverse map,
        /// so the key stays A; the result is A mapped to C and C mapped back to A, with B dropped.
        /// </summary>
        internal void MapReplaceElement(Element originalNode, Element newNode)
        {
            Log.Assert(3137886741U, originalNode != null, "DfirVIModelMap assertion failure");
            Log.Assert(4283121394U, newNode != null, "DfirVIModelMap assertion failure");
            
            Element key;
            // A hit here means originalNode is itself a replacement, so its own origin becomes the
            // key and its reverse entry is removed, since it is no longer the latest replacement.
            if (_replaceToOriginalModelMap.TryGetValue(originalNode, out key))
            {
                _replaceToOriginalModelMap.Remove(originalNode);
            }
            else
            {
                key = originalNode;
            }

            // Indexer assignment rather than Add, so a later replacement overwrites the earlier
            // one instead of throwing.
            _originalToReplaceModelMap[key] = newNode;
            _replaceToOriginalModelMap[newNode] = key;
        }

        /// <summary>
        /// Returns null when the element was never replaced. Because chains are keyed by their
        /// first element, an intermediate replacement also returns null here.
        /// </summary>
        internal Element TryGetReplaceElement(Element originalNode)
        {
            Log.Assert(3633961842U, originalNode != null, "DfirVIModelMap assertion failure");
            Element replaceNode;
            _originalToReplaceModelMap.TryGetValue(originalNode, out replaceNode);
            return replaceNode;
        }
    }
}
