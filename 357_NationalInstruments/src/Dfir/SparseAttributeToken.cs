using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// An attribute store indexes allows for setting attributes specific to nodes, terminals or data items.
    /// </summary>
    /// <typeparam name="T">The type of the attribute to store.</typeparam>
    public sealed class SparseAttributeToken<T>
        : BaseAttributeTokenCore
        where T : new()
    {
        /// <summary>
        /// The four bins are keyed by UniqueId and never hold entries for graph objects that were
        /// not written or read through this token.
        /// </summary>
        private readonly AttributeMapPair<T> _data;

        internal SparseAttributeToken(DfirRoot dfirRoot, AttributeDescriptor descriptor) : base(dfirRoot, descriptor)
        {
            _data = new AttributeMapPair<T>();
        }

        private AttributeMapPair<T> Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Clears all attributes for this attribute store
        /// </summary>
        public override void ClearAllAttributes()
        {
            // All four bins are cleared, so the token stays registered but answers false to every
            // HasAttributeStorage afterwards.
            Data.DataItemBin.Clear();
            Data.NodeBin.Clear();
            Data.TerminalBin.Clear();
            Data.NonDiagramNodeBin.Clear();
        }

        /// <summary>
        /// Get access to the attribute if this <see cref="DataItem"/>.
        /// </summary>
        /// <param name="dataItem">This <see cref="DataItem"/> to get the attribute for.</param>
        /// <returns>The attribute for this <see cref="DataItem"/></returns>
        public T this[DataItem dataItem]
        {
            // Reading through the indexer is not side-effect free: a missing entry is created with
            // new T() and stored.
            get { return GetAttribute(dataItem); }
            set { SetAttribute(dataItem, value); }
        }

        /// <summary>
        /// Get access to the attribute if this <see cref="Node"/>.
        /// </summary>
        /// <param name="node">This <see cref="Node"/> to get the attribute for.</param>
        /// <returns>The attribute for this <see cref="Node"/></returns>
        public T this[Node node]
        {
            get { return GetAttribute(node); }
            set { SetAttribute(node, value); }
        }

        /// <summary>
        /// Get access to the attribute if this <see cref="Terminal"/>.
        /// </summary>
        /// <param name="terminal">This <see cref="Terminal"/> to get the attribute for.</param>
        /// <returns>The attribute for this <see cref="Terminal"/></returns>
        public T this[Terminal terminal]
        {
            get { return GetAttribute(terminal); }
            set { SetAttribute(terminal, value); }
        }

        /// <summary>
        /// Get access to the attribute if this <see cref="NonDiagramNode"/>.
        /// </summary>
        /// <param name="nonDiagramNode">This <see cref="NonDiagramNode"/> to get the attribute for.</param>
        /// <returns>The attribute for this <see cref="NonDiagramNode"/></returns>
        public T this[NonDiagramNode nonDiagramNode]
        {
            get { return GetAttribute(nonDiagramNode); }
            set { SetAttribute(nonDiagramNode, value); }
        }

        /// <inheritdoc />
        public override string AttributeDataToString(DataItem dataItem)
        {
            if (HasAttributeStorage(dataItem))
            {
                // The lookup is guarded by HasAttributeStorage so that formatting never creates an
                // entry as GetAttribute would.
                return Data.DataItemBin[dataItem.UniqueId].ToString();
            }

            // An object with no stored attribute formats as an empty string rather than as the
            // default T.
            return string.Empty;
        }

        /// <inheritdoc />
        public override string AttributeDataToString(Node node)
        {
            if (HasAttributeStorage(node))
            {
                return Data.NodeBin[node.UniqueId].ToString();
            }

            return string.Empty;
        }

        /// <inheritdoc />
        public override string AttributeDataToString(Terminal terminal)
        {
            if (HasAttributeStorage(terminal))
            {
                return Data.TerminalBin[terminal.UniqueId].ToString();
            }

            return string.Empty;
        }

        /// <inheritdoc />
        public override bool HasAttributeStorage(DataItem dataItem)
        {
            return Data.DataItemBin.ContainsKey(dataItem.UniqueId);
        }
        
        /// <inheritdoc />
        public override bool HasAttributeStorage(Node node)
        {
            return Data.NodeBin.ContainsKey(node.UniqueId);
        }

        /// <inheritdoc />
        public override bool HasAttributeStorage(Terminal terminal)
        {
            return Data.TerminalBin.ContainsKey(terminal.UniqueId);
        }

        /// <inheritdoc />
        public override bool HasAttributeStorage(NonDiagramNode nonDiagramNode)
        {
            return Data.NonDiagramNodeBin.ContainsKey(nonDiagramNode.UniqueId);
        }

        /// <summary>
        /// Gets the attribute stored for a terminal. If the value does not exist yet, returns false.
        /// </summary>
        /// <param name="terminal">The terminal owning the attribute to retrieve.</param>
        /// <param name="value">The returned value of the attribute.</param>
        /// <returns>If the attribute exists yet for the given terminal.</returns>
        public bool TryGetAttributeStorage(Terminal terminal, out T value)
        {
            // Unlike GetAttribute, the TryGet methods never insert a default, so they are the way
            // to probe without growing the bins.
            return Data.TerminalBin.TryGetValue(terminal.UniqueId, out value);
        }

        /// <summary>
        /// Gets the attribute stored for a data item. If the value does not exist yet, returns false.
        /// </summary>
        /// <param name="dataItem">The data item owning the attribute to retrieve.</param>
        /// <param name="value">The returned value of the attribute.</param>
        /// <returns>If the attribute exists yet for the given data item.</returns>
        public bool TryGetAttributeStorage(DataItem dataItem, out T value)
        {
            return Data.DataItemBin.TryGetValue(dataItem.UniqueId, out value);
        }

        /// <summary>
        /// Gets the attribute stored for a node. If the value does not exist yet, returns false.
        /// </summary>
        /// <param name="node">The node owning the attribute to retrieve.</param>
        /// <param name="value">The returned value of the attribute.</param>
        /// <returns>If the attribute exists yet for the given node.</returns>
        public bool TryGetAttributeStorage(Node node, out T value)
        {
            return Data.NodeBin.TryGetValue(node.UniqueId, out value);
        }

        /// <summary>
        /// Gets the attribute stored for a non diagram node. If the value does not exist yet, returns false.
        /// </summary>
        /// <param name="nonDiagramNode">The node owning the attribute to retrieve.</param>
        /// <param name="value">The returned value of the attribute.</param>
        /// <returns>If the attribute exists yet for the given non diagram node.</returns>
        public bool TryGetAttributeStorage(NonDiagramNode nonDiagramNode, out T value)
        {
            return Data.NonDiagramNodeBin.TryGetValue(nonDiagramNode.UniqueId, out value);
        }

        /// <summary>
        /// Copies the attribute from the source node to the destination if it exists.
        /// </summary>
        /// <param name="source">The source of the copy.</param>
        /// <param name="destination">The destination of the copy.</param>
        /// <param name="copyInfo">Node Copy data used to perform the copy, e.g. mapping data.</param>
        public override void CopyAttribute(Node source, Node destination, NodeCopyInfo copyInfo)
        {
            // The check runs against the source so that nothing is created in the destination
            // store when the source has no entry.
            if (source.HasAttributeStorage(this))
            {
                // The destination may belong to a different DfirRoot, so its own token for the
                // same descriptor is fetched or created there.
                SparseAttributeToken<T> sparseAttributeStore = destination.DfirRoot.GetOrCreateNamedSparseAttributeToken<T>(Descriptor);
                
                // The destination indexer is read before the assignment, so a default T is created
                // for it first and handed to CopyAttributeValue as the existing value.
                sparseAttributeStore[destination] = CopyAttributeValue(GetAttribute(source),
                    sparseAttributeStore[destination], copyInfo);
            }
        }

        /// <summary>
        /// Copies the attribute from the source terminal to the destination if it exists.
        /// </summary>
        /// <param name="source">The source of the copy.</param>
        /// <param name="destination">The destination of the copy.</param>
        /// <param name="copyInfo">Node Copy data used to perform the copy, e.g. mapping data.</param>
        public override void CopyAttribute(Terminal source, Terminal destination, NodeCopyInfo copyInfo)
        {
            if (source.HasAttributeStorage(this))
            {
                SparseAttributeToken<T> sparseAttributeStore = destination.DfirRoot.GetOrCreateNamedSparseAttributeToken<T>(Descriptor);

                sparseAttributeStore[destination] = CopyAttributeValue(GetAttribute(source), sparseAttributeStore[destination], copyInfo);
            }
        }

        /// <summary>
        /// Copies the attribute from the source data item to the destination if it exists.
        /// </summary>
        /// <param name="source">The source of the copy.</param>
        /// <param name="destination">The destination of the copy.</param>
        /// <param name="copyInfo">Node Copy data used to perform the copy, e.g. mapping data.</param>
        public override void CopyAttribute(DataItem source, DataItem destination, NodeCopyInfo copyInfo)
        {
            if (source.HasAttributeStorage(this))
            {
                SparseAttributeToken<T> sparseAttributeStore = destination.DfirRoot.GetOrCreateNamedSparseAttributeToken<T>(Descriptor);

                sparseAttributeStore[destination] = CopyAttributeValue(GetAttribute(source), sparseAttributeStore[destination], copyInfo);
            }
        }

        /// <summary>
        /// Copies the attribute from the source non diagram node to the destination if it exists.
        /// </summary>
        /// <param name="source">The source of the copy.</param>
        /// <param name="destination">The destination of the copy</param>
        /// <param name="copyInfo">Node Copy data used to perform the copy, e.g. mapping data.</param>
        public override void CopyAttribute(NonDiagramNode source, NonDiagramNode destination, NodeCopyInfo copyInfo)
        {
            if (source.HasAttributeStorage(this))
            {
                SparseAttributeToken<T> sparseAttributeStore = destination.DfirRoot.GetOrCreateNamedSparseAttributeToken<T>(Descriptor);

                sparseAttributeStore[destination] = CopyAttributeValue(GetAttribute(source), sparseAttributeStore[destination], copyInfo);
            }
        }

        internal override void CloneAttribute(DfirRoot destination, NodeCopyInfo copyInfo)
        {
            // A fresh token is created on the destination root rather than fetched, so this
            // expects the destination to have no token for this descriptor yet.
            SparseAttributeToken<T> sparseAttributeStore = destination.CreateSparseAttributeToken<T>(Descriptor);

            foreach (KeyValuePair<int, T> keyValuePair in Data.NodeBin)
            {
                // Entries whose id the copy info cannot resolve back to a source node are skipped,
                // so attributes of objects outside the copied set are dropped.
                Node sourceNode = copyInfo.GetNodeFromUniqueID(keyValuePair.Key);
                Node destinationNode;
                if (sourceNode != null)
                {
                    destinationNode = copyInfo.GetMappingFor(sourceNode);
                    // As in CopyAttribute, reading the destination indexer inserts a default T
                    // that CopyAttributeValue receives as the old value.
                    sparseAttributeStore[destinationNode] = CopyAttributeValue(keyValuePair.Value, sparseAttributeStore[destinationNode], copyInfo);
                }
            }

            foreach (KeyValuePair<int, T> keyValuePair in Data.TerminalBin)
            {
                Terminal sourceTerminal = copyInfo.GetTerminalFromUniqueID(keyValuePair.Key);
                Terminal destinationTerminal;
                if (sourceTerminal != null)
                {
                    destinationTerminal = copyInfo.GetMappingFor(sourceTerminal);
                    sparseAttributeStore[destinationTerminal] = CopyAttributeValue(keyValuePair.Value, sparseAttributeStore[destinationTerminal], copyInfo);
                }
            }

            foreach (KeyValuePair<int, T> keyValuePair in Data.DataItemBin)
            {
                DataItem sourceDataItem = copyInfo.GetDataItemFromUniqueID(keyValuePair.Key);
                DataItem destinationDataItem;
                if (sourceDataItem != null)
                {
                    destinationDataItem = copyInfo.GetMappingFor(sourceDataItem);
                    sparseAttributeStore[destinationDataItem] = CopyAttributeValue(
                        keyValuePair.Value,
                        sparseAttributeStore[destinationDataItem],
                        copyInfo);
                }
            }

            foreach (KeyValuePair<int, T> keyValuePair in Data.NonDiagramNodeBin)
            {
                NonDiagramNode sourceNode = copyInfo.GetNonDiagramNodeFromUniqueID(keyValuePair.Key);
                NonDiagramNode destinationNode;
                if (sourceNode != null)
                {
                    destinationNode = copyInfo.GetMappingFor(sourceNode);
                    sparseAttributeStore[destinationNode] =
                        CopyAttributeValue(keyValuePair.Value, sparseAttributeStore[destinationNode], copyInfo);
                }
            }
        }

        [SuppressMessage("ReSharper", "ImplicitlyCapturedClosure", Justification = "This is intentional - we know we want to capture the node argument.")]
        internal override Action RemoveAttributeAndGetCallbackToReparentOnNewDfirRoot(Node node)
        {
            // Null, not an empty action, tells the caller there is nothing to restore after the
            // move.
            if (!HasAttributeStorage(node))
            {
                return null;
            }

            // The value is captured before ClearAttribute removes it; swapping these two lines
            // would lose it.
            var tokenObject = this[node];
            ClearAttribute(node);

            return () =>
            {
                // node.DfirRoot is read when the callback runs, not now, so it resolves to
                // whatever root the node was moved into by then.
                SparseAttributeToken<T> sparseAttributeStore = node.DfirRoot.GetOrCreateNamedSparseAttributeToken<T>(Descriptor);
                // There is no copy info after a reparent, so CopyAttributeValue receives null
                // here.
                sparseAttributeStore[node] = CopyAttributeValue(tokenObject, sparseAttributeStore[node], null);
            };
        }

        [SuppressMessage("ReSharper", "ImplicitlyCapturedClosure", Justification = "This is intentional - we know we want to capture the node argument.")]
        internal override Action RemoveAttributeAndGetCallbackToReparentOnNewDfirRoot(Terminal terminal)
        {
            if (!HasAttributeStorage(terminal))
            {
                return null;
            }

            // Captured before clearing for the same reason as the node overload above.
            var tokenObject = this[terminal];
            ClearAttribute(terminal);

            return () =>
            {
                SparseAttributeToken<T> sparseAttributeStore = terminal.DfirRoot.GetOrCreateNamedSparseAttributeToken<T>(Descriptor);
                sparseAttributeStore[terminal] = CopyAttributeValue(tokenObject, sparseAttributeStore[terminal], null);
            };
        }

        /// <summary>
        /// Shared get-or-create: a missing key gets a new T() stored in the bin, so repeated reads
        /// return the same instance.
        /// </summary>
        private static T GetAttribute(Dictionary<int, T> bin, int index)
        {
            T value;
            if (bin.TryGetValue(index, out value))
            {
                return value;
            }
            
            value = new T();
            bin[index] = value;
            return value;
        }
        
        /// <summary>
        /// Gets the attribute stored for the data item and creates a default value if it doesn't exist yet.
        /// </summary>
        /// <param name="dataItem">The data item owning the attribute.</param>
        /// <returns>The attribute value. May be null.</returns>
        public T GetAttribute(DataItem dataItem)
        {
            return GetAttribute(Data.DataItemBin, dataItem.UniqueId);
        }

        /// <summary>
        /// Gets the attribute stored for the node and creates a default value if it doesn't exist yet.
        /// </summary>
        /// <param name="node">The node owning the attribute.</param>
        /// <returns>The attribute value. May be null.</returns>
        public T GetAttribute(Node node)
        {
            return GetAttribute(Data.NodeBin, node.UniqueId);
        }

        /// <summary>
        /// Gets the attribute stored for the terminal and creates a default value if it doesn't exist yet.
        /// </summary>
        /// <param name="terminal">The terminal owning the attribute.</param>
        /// <returns>The attribute value. May be null.</returns>
        public T GetAttribute(Terminal terminal)
        {
            return GetAttribute(Data.TerminalBin, terminal.UniqueId);
        }

        /// <summary>
        /// Gets the attribute stored for the non diagram node and creates a default value if it doesn't exist yet.
        /// </summary>
        /// <param name="nonDiagramNode">The non diagram node owning the attribute.</param>
        /// <returns>The attribute value. May be null.</returns>
        public T GetAttribute(NonDiagramNode nonDiagramNode)
        {
            return GetAttribute(Data.NonDiagramNodeBin, nonDiagramNode.UniqueId);
        }

        /// <summary>
        /// Gets all the stored attributes for all graph objects. This will not cause new instances to be created.
        /// </summary>
        /// <returns>An enumerable collection of all stored attributes in this <see cref="SparseAttributeToken{T}" />.</returns>
        public IEnumerable<T> GetAllAttributes()
        {
            // Enumeration order is data items, nodes, terminals, then non-diagram nodes; the bins
            // are only read, so no defaults are created.
            return Data.DataItemBin.Values.Concat(Data.NodeBin.Values).Concat(Data.TerminalBin.Values).Concat(Data.NonDiagramNodeBin.Values);
        }

        /// <summary>
        /// Sets the attribute stored for the data item
        /// </summary>
        /// <param name="dataItem">The data item owning the attribute</param>
        /// <param name="value">The attribute value</param>
        public void SetAttribute(DataItem dataItem, T value)
        {
            // Overwrites any existing entry and may store a null T, which GetAttribute will then
            // return unchanged.
            Data.DataItemBin[dataItem.UniqueId] = value;
        }

        /// <summary>
        /// Sets the attribute stored for the node
        /// </summary>
        /// <param name="node">The node owning the attribute</param>
        /// <param name="value">The attribute value</param>
        public void SetAttribute(Node node, T value)
        {
            Data.NodeBin[node.UniqueId] = value;
        }

        /// <summary>
        /// Sets the attribute stored for the terminal
        /// </summary>
        /// <param name="terminal">The terminal owning the attribute</param>
        /// <param name="value">The attribute value</param>
        public void SetAttribute(Terminal terminal, T value)
        {
            Data.TerminalBin[terminal.UniqueId] = value;
        }

        /// <summary>
        /// Sets the attribute stored for the non diagram node
        /// </summary>
        /// <param name="nonDiagramNode">The non diagram node owning the attribute</param>
        /// <param name="value">The attribute value</param>
        public void SetAttribute(NonDiagramNode nonDiagramNode, T value)
        {
            Data.NonDiagramNodeBin[nonDiagramNode.UniqueId] = value;
        }

        /// <summary>
        /// Clears the attribute of the DataItem.
        /// </summary>
        /// <param name="dataItem">The DataItem of interest</param>
        public void ClearAttribute(DataItem dataItem)
        {
            // Removing a key that is absent does nothing, so clearing an object twice is harmless.
            Data.DataItemBin.Remove(dataItem.UniqueId);
        }

        /// <summary>
        /// Clears the attribute of the node.
        /// </summary>
        /// <param name="node">The DFIR Node of interest</param>
        public void ClearAttribute(Node node)
        {
            Data.NodeBin.Remove(node.UniqueId);
        }

        /// <summary>
        /// Clears the attribute of the terminal.
        /// </summary>
        /// <param name="terminal">The terminal of interest</param>
        public void ClearAttribute(Terminal terminal)
        {
            Data.TerminalBin.Remove(terminal.UniqueId);
        }

        /// <summary>
        /// Clears the attribute of the node.
        /// </summary>
        /// <param name="nonDiagramNode">The DFIR Node of interest</param>
        public void ClearAttribute(NonDiagramNode nonDiagramNode)
        {
            Data.NonDiagramNodeBin.Remove(nonDiagramNode.UniqueId);
        }

        /// <summary>
        /// Holds one dictionary per kind of graph object, because the UniqueId keys of different
        /// kinds are kept in separate bins.
        /// </summary>
        private sealed class AttributeMapPair<TValue> where TValue : new()
        {
            internal Dictionary<int, TValue> NodeBin { get; private set; }
            internal Dictionary<int, TValue> TerminalBin { get; private set; }
            internal Dictionary<int, TValue> DataItemBin { get; private set; }
            internal Dictionary<int, TValue> NonDiagramNodeBin { get; private set; }

            internal AttributeMapPair()
            {
                NodeBin = new Dictionary<int, TValue>();
                TerminalBin = new Dictionary<int, TValue>();
                DataItemBin = new Dictionary<int, TValue>();
                NonDiagramNodeBin = new Dictionary<int, TValue>();
            }
        }
    }
}
