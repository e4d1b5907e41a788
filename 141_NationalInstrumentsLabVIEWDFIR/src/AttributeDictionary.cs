/*
 * Attribute values for nodes, terminals and data items are read and written through tokens: each
 * token's own Data object holds three bins (node, terminal, data item), and the methods here only
 * choose the bin by the AttributeBin argument and index it by an integer token. Dense tokens use
 * AttributeListPair bins, where presence means the token is below the bin's Count. Sparse tokens
 * use AttributeMapPair bins keyed by token, created on first read. The class also keeps the
 * counter that hands out integer tokens and a registry of attribute tokens by name, filled by
 * RegisterToken and emptied by UnregisterToken.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Stores attribute values for nodes, terminals and data items, and a table of attribute tokens
    /// registered by name.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Eventhoughclassdoesn'tderivefromDictionary, itconceptuallyactsasaDictionary")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal sealed class AttributeDictionary
    {
        /// <summary>
        /// Next integer handed out by NewAttribute; it starts at 0 and only grows, so a number is
        /// never given out twice by one instance.
        /// </summary>
        private int _nextToken;
        /// <summary>
        /// Registry of tokens that have a name; tokens without a name are never stored here.
        /// </summary>
        private Dictionary<string, BaseAttributeTokenCore> _namedAttributeTokens;

        internal AttributeDictionary()
        {
            _nextToken = 0;
            _namedAttributeTokens = new Dictionary<string, BaseAttributeTokenCore>();
        }

        internal int NewAttribute()
        {
            // Post-increment returns the current value before advancing, so successive calls yield
            // 0, 1, 2 and so on.
            return _nextToken++;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal T GetAttribute<T>(AttributeToken<T> whichAttribute, int token, AttributeBin bin) where T : new()
        {
            // The value lives in the token's own Data, so an AttributeDictionary instance holds
            // none of it; this is why the method touches no instance field.
            AttributeListPair<T> data = whichAttribute.Data;
            switch (bin)
            {
                case AttributeBin.NodeBin:
                    return data.NodeBin[token];
                case AttributeBin.TerminalBin:
                    return data.TerminalBin[token];
                case AttributeBin.DataItemBin:
                    return data.DataItemBin[token];
                default:
                    // Any bin value other than the three handled ones is rejected rather than read
                    // from a wrong bin.
                    throw new ArgumentOutOfRangeException(nameof(bin), "Enum value out of range");
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal T GetAttribute<T>(SparseAttributeToken<T> whichAttribute, int token, AttributeBin bin) where T : new()
        {
            AttributeMapPair<T> data = whichAttribute.Data;
            switch (bin)
            {
                case AttributeBin.NodeBin:
                    if (data.NodeBin.TryGetValue(token, out var nodeAttribValue))
                    {
                        return nodeAttribValue;
                    }

                    // On a miss a new T is created and stored before it is returned, so reading a
                    // sparse attribute adds an entry, and a later HasAttribute for the same token
                    // and bin returns true.
                    nodeAttribValue = new T();
                    data.NodeBin[token] = nodeAttribValue;
                    return nodeAttribValue;

                case AttributeBin.TerminalBin:
                    if (data.TerminalBin.TryGetValue(token, out var terminalAttribValue))
                    {
                        return terminalAttribValue;
                    }

                    terminalAttribValue = new T();
                    data.TerminalBin[token] = terminalAttribValue;
                    return terminalAttribValue;

                case AttributeBin.DataItemBin:
                    if (data.DataItemBin.TryGetValue(token, out var dataItemAttribValue))
                    {
                        return dataItemAttribValue;
                    }

                    dataItemAttribValue = new T();
                    data.DataItemBin[token] = dataItemAttribValue;

                    return dataItemAttribValue;
                default:
                    throw new ArgumentOutOfRangeException(nameof(bin), "Enum value out of range");
            }
        }

        internal AttributeToken<T> GetNamedAttributeToken<T>(string name) where T : new()
        {
            // A name that was never registered makes the dictionary indexer throw
            // KeyNotFoundException; a name registered for a sparse token or a different T makes
            // the cast throw InvalidCastException.
            return (AttributeToken<T>)_namedAttributeTokens[name];
        }

        internal SparseAttributeToken<T> GetNamedSparseAttributeToken<T>(string name) where T : new()
        {
            // Same lookup as GetNamedAttributeToken, but the cast succeeds only for a sparse token
            // of the same T.
            return (SparseAttributeToken<T>)_namedAttributeTokens[name];
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal bool HasAttribute<T>(AttributeToken<T> whichAttribute, int token, AttributeBin bin) where T : new()
        {
            AttributeListPair<T> data = whichAttribute.Data;
            switch (bin)
            {
                case AttributeBin.NodeBin:
                    // Presence is judged by length alone: with a Count of 3, tokens 0 to 2 report
                    // true and token 3 reports false, even when the stored value was never set
                    // explicitly.
                    return data.NodeBin.Count > token;
                case AttributeBin.TerminalBin:
                    return data.TerminalBin.Count > token;
                case AttributeBin.DataItemBin:
                    return data.DataItemBin.Count > token;
                default:
                    throw new ArgumentOutOfRangeException(nameof(bin), "Enum value out of range");
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal bool HasAttribute<T>(SparseAttributeToken<T> whichAttribute, int token, AttributeBin bin) where T : new()
        {
            AttributeMapPair<T> data = whichAttribute.Data;
            switch (bin)
            {
                case AttributeBin.NodeBin:
                    // A key is present only after a SetAttribute or a GetAttribute for that token
                    // and bin, since the sparse GetAttribute stores a default on a miss.
                    return data.NodeBin.ContainsKey(token);
                case AttributeBin.TerminalBin:
                    return data.TerminalBin.ContainsKey(token);
                case AttributeBin.DataItemBin:
                    return data.DataItemBin.ContainsKey(token);
                default:
                    throw new ArgumentOutOfRangeException(nameof(bin), "Enum value out of range");
            }
        }

        internal bool HasNamedBaseAttributeToken(string name)
        {
            return _namedAttributeTokens.ContainsKey(name);
        }

        internal void RegisterToken(BaseAttributeTokenCore attributeToken)
        {
            // A token with a null name is accepted silently and simply cannot be looked up by
            // name.
            if (attributeToken.Name != null)
            {
                if (!_namedAttributeTokens.ContainsKey(attributeToken.Name))
                {
                    _namedAttributeTokens.Add(attributeToken.Name, attributeToken);
                }
                else
                {
                    // The first token registered under a name is kept; registering a second token
                    // with the same name throws and leaves the registry unchanged.
                    throw new ArgumentException("An attribute by this name already exists");
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal void SetAttribute<T>(AttributeToken<T> whichAttribute, int token, AttributeBin bin, T value) where T : new()
        {
            AttributeListPair<T> data = whichAttribute.Data;

            switch (bin)
            {
                case AttributeBin.NodeBin:
                    data.NodeBin[token] = value;
                    break;
                case AttributeBin.TerminalBin:
                    data.TerminalBin[token] = value;
                    break;
                case AttributeBin.DataItemBin:
                    data.DataItemBin[token] = value;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(bin), "Enum value out of range");
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal void SetAttribute<T>(SparseAttributeToken<T> whichAttribute, int token, AttributeBin bin, T value) where T : new()
        {
            AttributeMapPair<T> data = whichAttribute.Data;
            switch (bin)
            {
                case AttributeBin.NodeBin:
                    // The dictionary indexer adds the key when absent and overwrites it when
                    // present, so setting twice keeps only the last value.
                    data.NodeBin[token] = value;
                    break;
                case AttributeBin.TerminalBin:
                    data.TerminalBin[token] = value;
                    break;
                case AttributeBin.DataItemBin:
                    data.DataItemBin[token] = value;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(bin), "Enum value out of range");
            }
        }

        internal void UnregisterToken(BaseAttributeTokenCore attributeToken)
        {
            if (attributeToken.Name != null)
            {
                // Removing a name that is not registered leaves the dictionary unchanged and
                // raises no error.
                _namedAttributeTokens.Remove(attributeToken.Name);
            }
        }
    }
}
