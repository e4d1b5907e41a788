using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A descriptor which uniquely identifies a given attribute token on a Dfir root.
    /// </summary>
    public struct AttributeDescriptor : IEquatable<AttributeDescriptor>
    {
        /// <summary>
        /// Equality and hashing use both the name and the copy flag, so two descriptors with the
        /// same name but different flags are not equal.
        /// </summary>
        private readonly string _name;
        private readonly bool _shouldCopy;

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeDescriptor"/> structure.
        /// </summary>
        /// <param name="name">The name associated with the attribute.</param>
        /// <param name="shouldCopy">True if the attribute should be copied for a copy
        /// of a node, terminal or data item.</param>
        public AttributeDescriptor(string name, bool shouldCopy)
        {
            _name = name;
            _shouldCopy = shouldCopy;
        }

        /// <summary>
        /// Gets the name associated with the attribute.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets a value indicating whether the attribute should be copied for a copy
        /// of a node, terminal or data item.
        /// </summary>
        public bool ShouldCopy
        {
            get { return _shouldCopy; }
        }

        /// <inheritdoc/>
        public bool Equals(AttributeDescriptor other)
        {
            // The static object.Equals treats two null names as equal.
            return Equals(other._name, _name) && other._shouldCopy.Equals(_shouldCopy);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            if (obj.GetType() != typeof(AttributeDescriptor))
            {
                return false;
            }

            return Equals((AttributeDescriptor)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 before the XOR spreads the name hash so that the one-bit flag
                // does not cancel it out. A null name hashes as 0.
                return ((_name != null ? _name.GetHashCode() : 0) * 397) ^ _shouldCopy.GetHashCode();
            }
        }

        /// <summary>
        /// Equality comparison
        /// </summary>
        /// <param name="left">An object on the left of the comparison</param>
        /// <param name="right">An object on the right of the comparison</param>
        /// <returns>True if equal, otherwise false</returns>
        public static bool operator ==(AttributeDescriptor left, AttributeDescriptor right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality comparison
        /// </summary>
        /// <param name="left">An object on the left of the comparison</param>
        /// <param name="right">An object on the right of the comparison</param>
        /// <returns>True if inequal, otherwise false</returns>
        public static bool operator !=(AttributeDescriptor left, AttributeDescriptor right)
        {
            return !left.Equals(right);
        }
    }

    /// <summary>
    /// Dictionary of attributes - indexed by int index
    /// </summary>
    internal sealed class AttributeDictionary
    {
        /// <summary>
        /// Counts up without reuse, so each token made on the same dictionary gets a distinct
        /// index. Unregistering a token does not free its number.
        /// </summary>
        private int _nextToken;

        private readonly Dictionary<string, BaseAttributeTokenCore> _namedAttributeTokens;

        internal AttributeDictionary()
        {
            _nextToken = 0;
            _namedAttributeTokens = new Dictionary<string, BaseAttributeTokenCore>();
        }

        internal int NewAttribute()
        {
            return _nextToken++;
        }

        internal BaseAttributeTokenCore GetNamedBaseAttributeTokenCore(string name)
        {
            return _namedAttributeTokens[name];
        }

        internal AttributeToken<T> GetNamedAttributeToken<T>(string name) where T : new()
        {
            // Throws KeyNotFoundException when the name is missing, and InvalidCastException when
            // the name was registered with a different value type or as a sparse token.
            return (AttributeToken<T>)this._namedAttributeTokens[name];
        }

        internal bool TryGetNamedAttributeToken<T>(string name, out AttributeToken<T> token) where T : new()
        {
            token = null;
            BaseAttributeTokenCore tokenValue;
            if (_namedAttributeTokens.TryGetValue(name, out tokenValue))
            {
                // The cast throws rather than returning false when the name exists under a
                // different token type.
                token = (AttributeToken<T>)tokenValue;
                return true;
            }

            return false;
        }

        internal SparseAttributeToken<T> GetNamedSparseAttributeToken<T>(string name) where T : new()
        {
            return (SparseAttributeToken<T>)this._namedAttributeTokens[name];
        }

        internal bool TryGetNamedSparseAttributeToken<T>(string name, out SparseAttributeToken<T> token) where T : new()
        {
            token = null;
            BaseAttributeTokenCore tokenValue;
            if (_namedAttributeTokens.TryGetValue(name, out tokenValue))
            {
                token = (SparseAttributeToken<T>)tokenValue;
                return true;
            }

            return false;
        }

        internal bool HasNamedBaseAttributeToken(string name)
        {
            return _namedAttributeTokens.ContainsKey(name);
        }

        internal void RegisterToken(BaseAttributeTokenCore attributeToken)
        {
            // Tokens without a name are never stored here, so they cannot be looked up, copied by
            // name or reparented. A duplicate name throws instead of replacing the first token.
            if (attributeToken.Name != null)
            {
                if (_namedAttributeTokens.ContainsKey(attributeToken.Name))
                {
                    throw new ArgumentException("An attribute by this name already exists");
                }
                _namedAttributeTokens.Add(attributeToken.Name, attributeToken);
            }
        }

        internal void UnregisterToken(BaseAttributeTokenCore attributeToken)
        {
            if (attributeToken.Name != null)
            {
                _namedAttributeTokens.Remove(attributeToken.Name);
            }
        }

        internal IEnumerable<BaseAttributeTokenCore> AllNamedAttributes()
        {
            return _namedAttributeTokens.Values;
        }
    }

    /// <summary>
    /// Container to pair attributes of different types for different DFIR data structures together.
    /// </summary>
    /// <typeparam name="T">Typeparam of attribute.</typeparam>
    public class AttributeToken<T> : BaseAttributeTokenCore where T : new()
    {
        /// <summary>
        /// One list for each kind of graph element, indexed by that element's UniqueId. Only
        /// NodeBin is created up front; the other lists stay null until first accessed through
        /// GetAttribute or SetAttribute.
        /// </summary>
        private sealed class AttributeListPair<U> where U : new()
        {
            internal AutoGrowList<U> NodeBin { get; set; }
            internal AutoGrowList<U> TerminalBin { get; set; }
            internal AutoGrowList<U> DataItemBin { get; set; }
            internal AutoGrowList<U> NonDiagramNodeBin { get; set; }

            internal AttributeListPair()
            {
                // Node access paths therefore never check for null. Other code that reads the
                // other lists must check them for null.
                NodeBin = new AutoGrowList<U>(64);
            }
        }

        private readonly AttributeListPair<T> _data = new AttributeListPair<T>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeToken{T}"/> class.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root this attribute should be attached to.</param>
        /// <param name="descriptor">Descriptor to identify the attribute.</param>
        public AttributeToken(DfirRoot dfirRoot, AttributeDescriptor descriptor) : base(dfirRoot, descriptor)
        {
        }

        private AttributeListPair<T> Data
        {
            get
            {
                return _data;
            }
        }

        /// <summary>
        /// Get or set the attribute state for an item in the dfir.
        /// </summary>
        /// <param name="dataItem">Item for which to get or set attribute information.</param>
        /// <returns>The attribute state for the given item.</returns>
        public T this[DataItem dataItem]
        {
            get
            {
                return GetAttribute(dataItem);
            }

            set
            {
                SetAttribute(dataItem, value);
            }
        }

        /// <summary>
        /// Get or set the attribute state for an item in the dfir.
        /// </summary>
        /// <param name="node">Node for which to get or set attribute information.</param>
        /// <returns>The attribute state for the given item.</returns>
        public T this[Node node]
        {
            get
            {
                return GetAttribute(node);
            }

            set
            {
                SetAttribute(node, value);
            }
        }

        /// <summary>
        /// Get or set the attribute state for an item in the dfir.
        /// </summary>
        /// <param name="terminal">Terminal for which to get or set attribute information.</param>
        /// <returns>The attribute state for the given item.</returns>
        public T this[Terminal terminal]
        {
            get
            {
                return GetAttribute(terminal);
            }

            set
            {
                SetAttribute(terminal, value);
            }
        }

        /// <summary>
        /// Get or set the attribute state for an item in the dfir.
        /// </summary>
        /// <param name="nonDiagramNode">Non-diagram node for which to get or set attribute information.</param>
        /// <returns>The attribute state for the given item.</returns>
        public T this[NonDiagramNode nonDiagramNode]
        {
            get
            {
                return GetAttribute(nonDiagramNode);
            }

            set
            {
                SetAttribute(nonDiagramNode, value);
            }
        }

        /// <summary>
        /// Resets all DataItem attributes to a zeroed out state.
        /// </summary>
        public override void ClearAllAttributes()
        {
            if (Data.DataItemBin != null)
            {
                Data.DataItemBin.Clear();
            }

            // Clearing refills every slot with new T() and keeps the list length, so
            // HasAttributeStorage still reports true for items that were stored before.
            Data.NodeBin.Clear();

            if (Data.TerminalBin != null)
            {
                Data.TerminalBin.Clear();
            }

            if (Data.NonDiagramNodeBin != null)
            {
                Data.NonDiagramNodeBin.Clear();
            }
        }

        /// <inheritdoc/>
        public override string AttributeDataToString(NationalInstruments.Dfir.DataItem dataItem)
        {
            if (!this.HasAttributeStorage(dataItem))
            {
                return string.Empty;
            }

            // Storage is judged only by list length. An item whose id is below another stored id
            // counts as stored, even if it was never set.
            return Data.DataItemBin[dataItem.UniqueId].ToString();
        }

        /// <inheritdoc/>
        public override string AttributeDataToString(NationalInstruments.Dfir.Node node)
        {
            if (!this.HasAttributeStorage(node))
            {
                return string.Empty;
            }

            return Data.NodeBin[node.UniqueId].ToString();
        }

        /// <inheritdoc/>
        public override string AttributeDataToString(NationalInstruments.Dfir.Terminal terminal)
        {
            if (!this.HasAttributeStorage(terminal))
            {
                return string.Empty;
            }

            return Data.TerminalBin[terminal.UniqueId].ToString();
        }

        /// <inheritdoc/>
        public override bool HasAttributeStorage(DataItem dataItem)
        {
            return (Data.DataItemBin != null)
                && (Data.DataItemBin.Count > dataItem.UniqueId);
        }

        /// <inheritdoc/>
        public override bool HasAttributeStorage(Node node)
        {
            // True for any id below the highest one touched so far, because growing the list fills
            // every earlier slot.
            return Data.NodeBin.Count > node.UniqueId;
        }

        /// <inheritdoc/>
        public override bool HasAttributeStorage(Terminal terminal)
        {
            return (Data.TerminalBin != null)
                && (Data.TerminalBin.Count > terminal.UniqueId);
        }

        /// <inheritdoc/>
        public override bool HasAttributeStorage(NonDiagramNode nonDiagramNode)
        {
            return (Data.NonDiagramNodeBin != null)
                && (Data.NonDiagramNodeBin.Count > nonDiagramNode.UniqueId);
        }

        /// <inheritdoc/>
        public override void CopyAttribute(Node source, Node destination, NodeCopyInfo copyInfo)
        {
            if (source.HasAttributeStorage(this))
            {
                var destinationToken = destination.DfirRoot.GetOrCreateNamedAttributeToken<T>(Descriptor);
                // Reading destinationToken[destination] first grows the destination list and gives
                // CopyAttributeValue an existing instance to copy into.
                destinationToken[destination] = CopyAttributeValue(GetAttribute(source), destinationToken[destination], copyInfo);
            }
        }

        /// <inheritdoc/>
        public override void CopyAttribute(Terminal source, Terminal destination, NodeCopyInfo copyInfo)
        {
            if (source.HasAttributeStorage(this))
            {
                var destinationToken = destination.DfirRoot.GetOrCreateNamedAttributeToken<T>(Descriptor);
                destinationToken[destination] = CopyAttributeValue(GetAttribute(source), destinationToken[destination], copyInfo);
            }
        }

        /// <inheritdoc/>
        public override void CopyAttribute(DataItem source, DataItem destination, NodeCopyInfo copyInfo)
        {
            if (source.HasAttributeStorage(this))
            {
                var destinationToken = destination.DfirRoot.GetOrCreateNamedAttributeToken<T>(Descriptor);
                destinationToken[destination] = CopyAttributeValue(GetAttribute(source), destinationToken[destination], copyInfo);
            }
        }

        /// <inheritdoc/>
        public override void CopyAttribute(NonDiagramNode source, NonDiagramNode destination, NodeCopyInfo copyInfo)
        {
            if (source.HasAttributeStorage(this))
            {
                var destinationToken = destination.DfirRoot.GetOrCreateNamedAttributeToken<T>(Descriptor);
                destinationToken[destination] = CopyAttributeValue(GetAttribute(source), destinationToken[destination], copyInfo);
            }
        }

        /// <inheritdoc />
        internal override void CloneAttribute(DfirRoot destination, NodeCopyInfo copyInfo)
        {
            // CreateAttributeToken registers the name on the destination root, so it throws when
            // the destination already has an attribute with that name.
            var destinationToken = destination.CreateAttributeToken<T>(Descriptor);
            if (Data.NodeBin != null)
            {
                for (var i = 0; i < Data.NodeBin.Count; i++)
                {
                    // The list position is the source UniqueId. Ids with no element in copyInfo
                    // are skipped, so only elements that are part of this copy are carried over.
                    var node = copyInfo.GetNodeFromUniqueID(i);
                    if (node != null)
                    {
                        var newNode = copyInfo.GetMappingFor(node);
                        destinationToken[newNode] = CopyAttributeValue(Data.NodeBin[i], destinationToken[newNode], copyInfo);
                    }
                }
            }

            if (Data.TerminalBin != null)
            {
                for (var i = 0; i < Data.TerminalBin.Count; i++)
                {
                    var terminal = copyInfo.GetTerminalFromUniqueID(i);
                    if (terminal != null)
                    {
                        var newTerminal = copyInfo.GetMappingFor(terminal);
                        destinationToken[newTerminal] = CopyAttributeValue(Data.TerminalBin[i], destinationToken[newTerminal], copyInfo);
                    }
                }
            }

            if (Data.DataItemBin != null)
            {
                for (var i = 0; i < Data.DataItemBin.Count; i++)
                {
                    var dataItem = copyInfo.GetDataItemFromUniqueID(i);
                    if (dataItem != null)
                    {
                        var newDataItem = copyInfo.GetMappingFor(dataItem);
                        destinationToken[newDataItem] = CopyAttributeValue(Data.DataItemBin[i], destinationToken[newDataItem], copyInfo);
                    }
                }
            }

            if (Data.NonDiagramNodeBin != null)
            {
                for (var i = 0; i < Data.NonDiagramNodeBin.Count; i++)
                {
                    var nonDiagramDataItem = copyInfo.GetNonDiagramNodeFromUniqueID(i);
                    if (nonDiagramDataItem != null)
                    {
                        var newNonDiagramDataItem = copyInfo.GetMappingFor(nonDiagramDataItem);
                        destinationToken[newNonDiagramDataItem] =
                            CopyAttributeValue(Data.NonDiagramNodeBin[i], destinationToken[newNonDiagramDataItem], copyInfo);
                    }
                }
            }
        }

        internal override Action RemoveAttributeAndGetCallbackToReparentOnNewDfirRoot(Node node)
        {
            // Returns null when there is nothing stored, and the caller filters nulls out, so no
            // callback is created for an element without storage.
            if (!HasAttributeStorage(node))
            {
                return null;
            }

            // The value is read before clearing, because ClearAttribute writes default(T) into the
            // same slot.
            var originalAttribute = this[node];

            ClearAttribute(node);

            return () =>
            {
                // node.DfirRoot is read when the callback runs, not when it is created, so the
                // value goes to whichever root the node belongs to at that point. The token is
                // created there by name if that root lacks it.
                var token = node.DfirRoot.GetOrCreateNamedAttributeToken<T>(Descriptor);
                // copyInfo is null here, so any IAttributeCopier implementation must accept a null
                // copyInfo.
                token[node] = CopyAttributeValue(originalAttribute, token[node], null);
            };
        }

        internal override Action RemoveAttributeAndGetCallbackToReparentOnNewDfirRoot(Terminal terminal)
        {
            if (!HasAttributeStorage(terminal))
            {
                return null;
            }

            var originalAttribute = this[terminal];

            ClearAttribute(terminal);

            return () =>
            {
                var token = terminal.DfirRoot.GetOrCreateNamedAttributeToken<T>(Descriptor);
                token[terminal] = CopyAttributeValue(originalAttribute, token[terminal], null);
            };
        }

        /// <summary>
        /// Get the attribute for the given DataItem.
        /// </summary>
        /// <param name="dataItem">The DataItem on which to get the attribute.</param>
        /// <returns>Attribute provided</returns>
        public T GetAttribute(DataItem dataItem)
        {
            var dfirUniqueId = dataItem.UniqueId;
            if (Data.DataItemBin == null)
            {
                // The first capacity is 64 for small ids, or 2.5 times the id otherwise. For
                // example, id 100 gives a capacity of 250, so the next ids do not trigger another
                // regrowth.
                Data.DataItemBin = new AutoGrowList<T>(dfirUniqueId < 32 ? 64 : (int)(dfirUniqueId * 2.5));
            }

            return Data.DataItemBin[dfirUniqueId];
        }

        /// <summary>
        /// Get the attribute for the given Node.
        /// </summary>
        /// <param name="node">The node on which to get the attribute.</param>
        /// <returns>Attribute provided</returns>
        public T GetAttribute(Node node)
        {
            // Reading an id beyond the end grows the list, so even a plain read makes
            // HasAttributeStorage true for that node afterwards.
            return Data.NodeBin[node.UniqueId];
        }

        /// <summary>
        /// Get the attribute for the given Terminal.
        /// </summary>
        /// <param name="terminal">The terminal on which to get the attribute.</param>
        /// <returns>Attribute provided</returns>
        public T GetAttribute(Terminal terminal)
        {
            var dfirUniqueId = terminal.UniqueId;
            if (Data.TerminalBin == null)
            {
                Data.TerminalBin = new AutoGrowList<T>(dfirUniqueId < 32 ? 64 : (int)(dfirUniqueId * 2.5));
            }

            return Data.TerminalBin[dfirUniqueId];
        }

        /// <summary>
        /// Get the attribute for the given NonDiagramNode.
        /// </summary>
        /// <param name="nonDiagramNode">The NonDiagramNode on which to get the attribute.</param>
        /// <returns>Attribute provided</returns>
        public T GetAttribute(NonDiagramNode nonDiagramNode)
        {
            var dfirUniqueId = nonDiagramNode.UniqueId;
            if (Data.NonDiagramNodeBin == null)
            {
                Data.NonDiagramNodeBin = new AutoGrowList<T>(dfirUniqueId < 32 ? 64 : (int)(dfirUniqueId * 2.5));
            }

            return Data.NonDiagramNodeBin[dfirUniqueId];
        }

        /// <summary>
        /// Get the attribute state for an item in the dfir.
        /// </summary>
        /// <param name="terminal">Terminal for which to get attribute information.</param>
        /// <param name="value">The attribute state for the given item.</param>
        /// <returns>True if there is an attribute set.</returns>
        public bool TryGetAttributeStorage(Terminal terminal, out T value)
        {
            var dfirUniqueId = terminal.UniqueId;
            // The length is checked first, so a miss returns default(T) without growing the list.
            // GetAttribute would add storage on the same call.
            if (Data.TerminalBin == null || Data.TerminalBin.Count <= dfirUniqueId)
            {
                value = default(T);
                return false;
            }

            value = GetAttribute(terminal);
            return true;
        }

        /// <summary>
        /// Get the attribute state for an item in the dfir.
        /// </summary>
        /// <param name="dataItem">DataItem for which to get attribute information.</param>
        /// <param name="value">The attribute state for the given item.</param>
        /// <returns>True if there is an attribute set.</returns>
        public bool TryGetAttributeStorage(DataItem dataItem, out T value)
        {
            var dfirUniqueId = dataItem.UniqueId;
            if (Data.DataItemBin == null || Data.DataItemBin.Count <= dfirUniqueId)
            {
                value = default(T);
                return false;
            }

            value = GetAttribute(dataItem);
            return true;
        }

        /// <summary>
        /// Get the attribute state for an item in the dfir.
        /// </summary>
        /// <param name="node">Node for which to get attribute information.</param>
        /// <param name="value">The attribute state for the given item.</param>
        /// <returns>True if there is an attribute set.</returns>
        public bool TryGetAttributeStorage(Node node, out T value)
        {
            var dfirUniqueId = node.UniqueId;
            if (Data.NodeBin == null || Data.NodeBin.Count <= dfirUniqueId)
            {
                value = default(T);
                return false;
            }

            value = GetAttribute(node);
            return true;
        }

        /// <summary>
        /// Get the attribute state for an item in the dfir.
        /// </summary>
        /// <param name="nonDiagramNode">NonDiagramNode for which to get attribute information.</param>
        /// <param name="value">The attribute state for the given item.</param>
        /// <returns>True if there is an attribute set.</returns>
        public bool TryGetAttributeStorage(NonDiagramNode nonDiagramNode, out T value)
        {
            var dfirUniqueId = nonDiagramNode.UniqueId;
            if (Data.NonDiagramNodeBin == null || Data.NonDiagramNodeBin.Count <= dfirUniqueId)
            {
                value = default(T);
                return false;
            }

            value = GetAttribute(nonDiagramNode);
            return true;
        }

        /// <summary>
        /// Set the attribute for the given DataItem.
        /// </summary>
        /// <param name="dataItem">The DataItem on which to set the attribute.</param>
        /// <param name="value">Desired attribute</param>
        public void SetAttribute(DataItem dataItem, T value)
        {
            var dfirUniqueId = dataItem.UniqueId;
            if (Data.DataItemBin == null)
            {
                Data.DataItemBin = new AutoGrowList<T>(dfirUniqueId < 32 ? 64 : (int)(dfirUniqueId * 2.5));
            }

            Data.DataItemBin[dfirUniqueId] = value;
        }

        /// <summary>
        /// Set the attribute for the given node.
        /// </summary>
        /// <param name="node">The node on which to set the attribute.</param>
        /// <param name="value">Desired attribute</param>
        public void SetAttribute(Node node, T value)
        {
            Data.NodeBin[node.UniqueId] = value;
        }

        /// <summary>
        /// Set the attribute for the given node.
        /// </summary>
        /// <param name="terminal">The node on which to set the attribute.</param>
        /// <param name="value">Desired attribute</param>
        public void SetAttribute(Terminal terminal, T value)
        {
            var dfirUniqueId = terminal.UniqueId;
            if (Data.TerminalBin == null)
            {
                Data.TerminalBin = new AutoGrowList<T>(dfirUniqueId < 32 ? 64 : (int)(dfirUniqueId * 2.5));
            }

            Data.TerminalBin[dfirUniqueId] = value;
        }

        /// <summary>
        /// Set the attribute for the given NonDiagramNode.
        /// </summary>
        /// <param name="nonDiagramNode">The NonDiagramNode on which to set the attribute.</param>
        /// <param name="value">Desired attribute</param>
        public void SetAttribute(NonDiagramNode nonDiagramNode, T value)
        {
            var dfirUniqueId = nonDiagramNode.UniqueId;
            if (Data.NonDiagramNodeBin == null)
            {
                Data.NonDiagramNodeBin = new AutoGrowList<T>(dfirUniqueId < 32 ? 64 : (int)(dfirUniqueId * 2.5));
            }

            Data.NonDiagramNodeBin[dfirUniqueId] = value;
        }

        /// <summary>
        /// Clear the attribute for the given DataItem.
        /// </summary>
        /// <param name="dataItem">The DataItem on which to clear the attribute.</param>
        public void ClearAttribute(DataItem dataItem)
        {
            if (Data.DataItemBin != null)
            {
                // Writes default(T), which is null for reference types, rather than new T(). The
                // list is not shrunk, so storage still reports true afterwards.
                Data.DataItemBin[dataItem.UniqueId] = default(T);
            }
        }

        /// <summary>
        /// Clear the attribute for the given node.
        /// </summary>
        /// <param name="node">The node on which to clear the attribute.</param>
        public void ClearAttribute(Node node)
        {
            Data.NodeBin[node.UniqueId] = default(T);
        }

        /// <summary>
        /// Clear the attribute for the given node.
        /// </summary>
        /// <param name="terminal">The terminal on which to clear the attribute.</param>
        public void ClearAttribute(Terminal terminal)
        {
            if (Data.TerminalBin != null)
            {
                Data.TerminalBin[terminal.UniqueId] = default(T);
            }
        }

        /// <summary>
        /// Clear the attribute for the given NonDiagramNode.
        /// </summary>
        /// <param name="nonDiagramNode">The NonDiagramNode on which to clear the attribute.</param>
        public void ClearAttribute(NonDiagramNode nonDiagramNode)
        {
            if (Data.NonDiagramNodeBin != null)
            {
                Data.NonDiagramNodeBin[nonDiagramNode.UniqueId] = default(T);
            }
        }
    }
}
