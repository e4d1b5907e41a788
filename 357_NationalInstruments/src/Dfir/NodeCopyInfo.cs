using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Information about copied Nodes and Terminals
    /// </summary>
    /// <remarks>
    /// Do big copy from Dfir to diff Dfir in 16.0.1 so we can't require that the new 
    /// nodes can be added to an existing Dfir.
    /// </remarks>
    public sealed class NodeCopyInfo
    {
        /// <summary>
        /// Keyed by the original terminal; the value is its copy. Add throws on a duplicate
        /// original, so each original maps at most once.
        /// </summary>
        private Dictionary<Terminal, Terminal> TerminalMap { get; set; }
        private Dictionary<Node, Node> NodeMap { get; set; }
        private Dictionary<NonDiagramNode, NonDiagramNode> NonDiagramNodeMap { get; set; }
        /// <summary>
        /// The unique ID maps point back to the original element, not to the copy, so an ID from
        /// the source graph resolves to its source element.
        /// </summary>
        private Dictionary<int, Terminal> UniqueIDToTerminalMap { get; set; }
        private Dictionary<int, Node> UniqueIDToNodeMap { get; set; }
        private Dictionary<int, DataItem> UniqueIDToDataItemMap { get; set; }
        private Dictionary<int, NonDiagramNode> UniqueIDToNonDiagramNodeMap { get; set; }
        /// <summary>
        /// Dictionary of changed DataItem mappings
        /// </summary>
        public Dictionary<DataItem, DataItem> DataItemMap => _dataItemMap;
        /// <summary>
        /// Exposed as the live dictionary, so entries added by callers bypass the null checks and
        /// skip the UniqueIDToDataItemMap entry kept by AddOldToNewMapping.
        /// </summary>
        private readonly Dictionary<DataItem, DataItem> _dataItemMap = new Dictionary<DataItem, DataItem>();

        /// <summary>
        /// Create an empty NodeCopyInfo
        /// </summary>
        public NodeCopyInfo()
        {
            TerminalMap = new Dictionary<Terminal, Terminal>();
            NodeMap = new Dictionary<Node, Node>();
            NonDiagramNodeMap = new Dictionary<NonDiagramNode, NonDiagramNode>();
            UniqueIDToTerminalMap = new Dictionary<int, Terminal>();
            UniqueIDToNodeMap = new Dictionary<int, Node>();
            UniqueIDToDataItemMap = new Dictionary<int, DataItem>();
            UniqueIDToNonDiagramNodeMap = new Dictionary<int, NonDiagramNode>();
            // Defaults to true so callers that never set the option keep copying attributes.
            CopyAttributes = true;
        }

        /// <summary>
        /// Whether or not attributes should be copied as well
        /// </summary>
        /// <remarks>
        /// This is a new option added in 16.0.1.  It was not clear that the previous behavior
        /// should remain for better or for worse.  So I'm defaulting it to true which matches
        /// the old behavior.
        /// The reason that's odd is that this is intended for use with copy/paste, where
        /// it's obviously intended for different uses.  So default is to copy attributes so
        /// we get similar behavior and not break old code unknowingly.
        /// Over time new code can start the call from NodeCopyInfo with CopyAttributes as false
        /// and these usages can be confirmed on a case by case basis.
        /// </remarks>
        public bool CopyAttributes { get; set; }

        /// <summary>
        /// Source Dfir for the NodeCopyInfo
        /// </summary>
        /// <returns>The source Dfir if any information has been copied, otherwise null</returns>
        public DfirRoot SourceDfirRoot
        {
            // The first key of the first non-empty map stands in for the whole copy, so this
            // assumes every original came from one DfirRoot. Nodes are checked before terminals,
            // data items and non-diagram nodes.
            get
            {
                // Dictionary enumeration order is not defined, so if originals came from several
                // roots the one returned can differ between calls.
                if (NodeMap.Count > 0)
                {
                    return NodeMap.Keys.First().DfirRoot;
                }
                if (TerminalMap.Count > 0)
                {
                    return TerminalMap.Keys.First().DfirRoot;
                }
                if (DataItemMap.Count > 0)
                {
                    return DataItemMap.Keys.First().DfirRoot;
                }
                if (NonDiagramNodeMap.Count > 0)
                {
                    return NonDiagramNodeMap.Keys.First().DfirRoot;
                }
                return null;
            }
        }

        /// <summary>
        /// Target Dfir for the NodeCopyInfo
        /// </summary>
        /// <returns>The taret Dfir if any information has been copied, otherwise null</returns>
        public DfirRoot TargetDfirRoot
        {
            // Mirrors SourceDfirRoot but reads the copies, so it assumes all copies belong to one
            // DfirRoot. It is null until some mapping is added.
            get
            {
                if (NodeMap.Count > 0)
                {
                    return NodeMap.Values.First().DfirRoot;
                }
                if (TerminalMap.Count > 0)
                {
                    return TerminalMap.Values.First().DfirRoot;
                }
                if (DataItemMap.Count > 0)
                {
                    return DataItemMap.Values.First().DfirRoot;
                }
                if (NonDiagramNodeMap.Count > 0)
                {
                    return NonDiagramNodeMap.Values.First().DfirRoot;
                }
                return null;
            }
        }

        /// <summary>
        /// Add a mapping from an original Node to a new Node
        /// </summary>
        /// <param name="oldNode">The original node</param>
        /// <param name="newNode">The new node</param>
        public void AddOldToNewMapping(Node oldNode, Node newNode)
        {
            Verifier.VerifyArgumentIsNotNull(oldNode, nameof(oldNode));
            Verifier.VerifyArgumentIsNotNull(newNode, nameof(newNode));

            // Add throws on a second mapping for the same original node. The ID entry below is
            // then never written, so both maps stay in step.
            NodeMap.Add(oldNode, newNode);
            // Keyed by the original's UniqueId. Two different originals that share an id make this
            // Add throw after NodeMap has already taken the pair, which leaves the two maps out of
            // step.
            UniqueIDToNodeMap.Add(oldNode.UniqueId, oldNode);
        }

        /// <summary>
        /// Add a mapping from an original Terminal to a new Terminal
        /// </summary>
        /// <param name="oldTerminal">The original terminal</param>
        /// <param name="newTerminal">The new terminal</param>
        public void AddOldToNewMapping(Terminal oldTerminal, Terminal newTerminal)
        {
            Verifier.VerifyArgumentIsNotNull(oldTerminal, nameof(oldTerminal));
            Verifier.VerifyArgumentIsNotNull(newTerminal, nameof(newTerminal));

            TerminalMap.Add(oldTerminal, newTerminal);
            UniqueIDToTerminalMap.Add(oldTerminal.UniqueId, oldTerminal);
        }

        /// <summary>
        /// Add a mapping from an original DataItem to a new DataItem
        /// </summary>
        /// <param name="oldDataItem">The original dataItem</param>
        /// <param name="newDataItem">The new dataItem</param>
        public void AddOldToNewMapping(DataItem oldDataItem, DataItem newDataItem)
        {
            Verifier.VerifyArgumentIsNotNull(oldDataItem, nameof(oldDataItem));
            Verifier.VerifyArgumentIsNotNull(newDataItem, nameof(newDataItem));

            // Goes through the public DataItemMap, which is the same dictionary as _dataItemMap.
            DataItemMap.Add(oldDataItem, newDataItem);
            UniqueIDToDataItemMap.Add(oldDataItem.UniqueId, oldDataItem);
        }

        /// <summary>
        /// Add a mapping from an original NonDiagramNode to a new NonDiagramNode
        /// </summary>
        /// <param name="oldNonDiagramNode">The original NonDiagramNode</param>
        /// <param name="newNonDiagramNode">The new NonDiagramNode</param>
        public void AddOldToNewMapping(NonDiagramNode oldNonDiagramNode, NonDiagramNode newNonDiagramNode)
        {
            Verifier.VerifyArgumentIsNotNull(oldNonDiagramNode, nameof(oldNonDiagramNode));
            Verifier.VerifyArgumentIsNotNull(newNonDiagramNode, nameof(newNonDiagramNode));

            NonDiagramNodeMap.Add(oldNonDiagramNode, newNonDiagramNode);
            UniqueIDToNonDiagramNodeMap.Add(oldNonDiagramNode.UniqueId, oldNonDiagramNode);
        }

        /// <summary>
        /// Return whether an original node is mapped to a new node
        /// </summary>
        /// <param name="oldNode">The original node</param>
        /// <returns>True if the original node is mapped to a new node</returns>
        public bool IsMapped(Node oldNode)
        {
            Verifier.VerifyArgumentIsNotNull(oldNode, nameof(oldNode));
            return NodeMap.ContainsKey(oldNode);
        }

        /// <summary>
        /// Return whether an original terminal is mapped to a new terminal
        /// </summary>
        /// <param name="oldTerminal">The original terminal</param>
        /// <returns>True if the original terminal is mapped to a new terminal</returns>
        public bool IsMapped(Terminal oldTerminal)
        {
            Verifier.VerifyArgumentIsNotNull(oldTerminal, nameof(oldTerminal));
            return TerminalMap.ContainsKey(oldTerminal);
        }

        /// <summary>
        /// Return whether an original dataItem is mapped to a new dataItem
        /// </summary>
        /// <param name="oldDataItem">The original dataItem</param>
        /// <returns>True if the original dataItem is mapped to a new dataItem</returns>
        public bool IsMapped(DataItem oldDataItem)
        {
            Verifier.VerifyArgumentIsNotNull(oldDataItem, nameof(oldDataItem));
            return DataItemMap.ContainsKey(oldDataItem);
        }

        /// <summary>
        /// Return whether an original NonDiagramNode is mapped to a new NonDiagramNode
        /// </summary>
        /// <param name="oldNonDiagramNode">The original NonDiagramNode</param>
        /// <returns>True if the original NonDiagramNode is mapped to a new NonDiagramNode</returns>
        public bool IsMapped(NonDiagramNode oldNonDiagramNode)
        {
            Verifier.VerifyArgumentIsNotNull(oldNonDiagramNode, nameof(oldNonDiagramNode));
            return NonDiagramNodeMap.ContainsKey(oldNonDiagramNode);
        }

        /// <summary>
        /// Return the new version of an original Node
        /// </summary>
        /// <param name="oldNode">The original Node</param>
        /// <returns>The new version of the original Node, or null if there is no mapping</returns>
        public Node GetMappingFor(Node oldNode)
        {
            Verifier.VerifyArgumentIsNotNull(oldNode, nameof(oldNode));
            // TryGetValue leaves newNode null when there is no mapping, and that null is what the
            // method returns.
            NodeMap.TryGetValue(oldNode, out Node newNode);
            return newNode;
        }

        /// <summary>
        /// Return the new version of an original DfirRoot toplevel diagram element
        /// </summary>
        /// <param name="oldDfirElement">The original DfirRoot toplevel diagram element</param>
        /// <returns>The new version of the original  DfirRoot toplevel diagram element, or null if there is no mapping</returns>
        public DfirElement GetMappingFor(DfirElement oldDfirElement)
        {
            Verifier.VerifyArgumentIsNotNull(oldDfirElement, nameof(oldDfirElement));
            // Node is tested first, so a subclass that is both Node and another tested type
            // resolves as a Node. NonDiagramNode has no branch here and gives null unless it is
            // one of the tested types.
            if (oldDfirElement is Node oldNode)
            {
                return GetMappingFor(oldNode);
            }

            if (oldDfirElement is Terminal oldTerminal)
            {
                return GetMappingFor(oldTerminal);
            }

            if (oldDfirElement is DataItem oldDataItem)
            {
                return GetMappingFor(oldDataItem);
            }

            // Any other DfirElement kind returns null, the same as an original that has no
            // mapping.
            return null;
        }

        /// <summary>
        /// Return the new version of an original Terminal
        /// </summary>
        /// <param name="oldTerminal">The original Terminal</param>
        /// <returns>The new version of the original Terminal, or null if there is no mapping</returns>
        public Terminal GetMappingFor(Terminal oldTerminal)
        {
            Verifier.VerifyArgumentIsNotNull(oldTerminal, nameof(oldTerminal));
            TerminalMap.TryGetValue(oldTerminal, out Terminal newTerminal);
            return newTerminal;
        }

        /// <summary>
        /// Return the new version of an original DataItem
        /// </summary>
        /// <param name="oldDataItem">The original DataItem</param>
        /// <returns>The new version of the original DataItem, or null if there is no mapping</returns>
        public DataItem GetMappingFor(DataItem oldDataItem)
        {
            Verifier.VerifyArgumentIsNotNull(oldDataItem, nameof(oldDataItem));
            DataItemMap.TryGetValue(oldDataItem, out DataItem newDataItem);
            return newDataItem;
        }

        /// <summary>
        /// Return the new version of an original NonDiagramNode
        /// </summary>
        /// <param name="oldNonDiagramNode">The original NonDiagramNode</param>
        /// <returns>The new version of the original NonDiagramNode, or null if there is no mapping</returns>
        public NonDiagramNode GetMappingFor(NonDiagramNode oldNonDiagramNode)
        {
            Verifier.VerifyArgumentIsNotNull(oldNonDiagramNode, nameof(oldNonDiagramNode));
            NonDiagramNodeMap.TryGetValue(oldNonDiagramNode, out NonDiagramNode newNonDiagramNode);
            return newNonDiagramNode;
        }

        /// <summary>
        /// Try to return the new version of an original Node
        /// </summary>
        /// <param name="oldNode">The original Node</param>
        /// <param name="newNode">The new version of the original Node if a mapping exists</param>
        /// <returns>True if a mapping exists</returns>
        public bool TryGetMappingFor(Node oldNode, out Node newNode)
        {
            Verifier.VerifyArgumentIsNotNull(oldNode, nameof(oldNode));
            return NodeMap.TryGetValue(oldNode, out newNode);
        }

        /// <summary>
        /// Try to return the new version of an original Terminal
        /// </summary>
        /// <param name="oldTerminal">The original Terminal</param>
        /// <param name="newTerminal">The new version of the original Terminal if a mapping exists</param>
        /// <returns>True if a mapping exists</returns>
        public bool TryGetMappingFor(Terminal oldTerminal, out Terminal newTerminal)
        {
            Verifier.VerifyArgumentIsNotNull(oldTerminal, nameof(oldTerminal));
            return TerminalMap.TryGetValue(oldTerminal, out newTerminal);
        }

        /// <summary>
        /// Try to return the new version of an original DataItem
        /// </summary>
        /// <param name="oldDataItem">The original DataItem</param>
        /// <param name="newDataItem">The new version of the original DataItem if a mapping exists</param>
        /// <returns>True if a mapping exists</returns>
        public bool TryGetMappingFor(DataItem oldDataItem, out DataItem newDataItem)
        {
            Verifier.VerifyArgumentIsNotNull(oldDataItem, nameof(oldDataItem));
            return DataItemMap.TryGetValue(oldDataItem, out newDataItem);
        }

        /// <summary>
        /// Try to return the new version of an original NonDiagramNode
        /// </summary>
        /// <param name="oldNonDiagramNode">The original NonDiagramNode</param>
        /// <param name="newNonDiagramNode">The new version of the original NonDiagramNode if a mapping exists</param>
        /// <returns>True if a mapping exists</returns>
        public bool TryGetMappingFor(NonDiagramNode oldNonDiagramNode, out NonDiagramNode newNonDiagramNode)
        {
            Verifier.VerifyArgumentIsNotNull(oldNonDiagramNode, nameof(oldNonDiagramNode));
            return NonDiagramNodeMap.TryGetValue(oldNonDiagramNode, out newNonDiagramNode);
        }

        /// <summary>
        /// Returns the original element, not its copy; pass it to GetMappingFor to reach the copy.
        /// Returns null for an unknown id.
        /// </summary>
        internal Node GetNodeFromUniqueID(int uniqueID)
        {
            UniqueIDToNodeMap.TryGetValue(uniqueID, out Node node);
            return node;
        }

        internal Terminal GetTerminalFromUniqueID(int uniqueID)
        {
            UniqueIDToTerminalMap.TryGetValue(uniqueID, out Terminal terminal);
            return terminal;
        }

        internal DataItem GetDataItemFromUniqueID(int uniqueID)
        {
            UniqueIDToDataItemMap.TryGetValue(uniqueID, out DataItem dataItem);
            return dataItem;
        }

        internal NonDiagramNode GetNonDiagramNodeFromUniqueID(int uniqueID)
        {
            UniqueIDToNonDiagramNodeMap.TryGetValue(uniqueID, out NonDiagramNode nonDiagramNode);
            return nonDiagramNode;
        }

        /// <summary>
        /// Return whether a new node already has a mapping from an old node to it
        /// </summary>
        /// <param name="newNode">The new node</param>
        /// <returns>True if a mapping already exists from an old node to the new node</returns>
        public bool IsNewNodeMapped(Node newNode)
        {
            // ContainsValue scans every entry, so this is linear in the number of mappings. There
            // is no null check, unlike the lookups keyed by originals.
            return NodeMap.ContainsValue(newNode);
        }

        /// <summary>
        /// Return whether a new terminal already has a mapping from an old terminal to it
        /// </summary>
        /// <param name="newTerminal">The new terminal</param>
        /// <returns>True if a mapping already exists from an old terminal to the new terminal</returns>
        public bool IsNewTerminalMapped(Terminal newTerminal)
        {
            return TerminalMap.ContainsValue(newTerminal);
        }

        /// <summary>
        /// Return whether a new dataItem already has a mapping from an old dataItem to it
        /// </summary>
        /// <param name="newDataItem">The new dataItem</param>
        /// <returns>True if a mapping already exists from an old dataItem to the new dataItem</returns>
        public bool IsNewDataItemMapped(DataItem newDataItem)
        {
            return DataItemMap.ContainsValue(newDataItem);
        }
    }
}
