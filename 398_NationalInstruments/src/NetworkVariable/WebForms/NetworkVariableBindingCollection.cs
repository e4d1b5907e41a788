/*
 * Keeps a data source's bindings in order and ties each one to that source. Every binding inserted
 * or set in gets the owner as its Context, and every binding removed, replaced or cleared gets
 * null. Before an insert or a replacement, CheckName rejects a null item and any non-empty name
 * that another binding already uses, compared ordinally. Find looks a binding up by that same
 * name, so names stay usable as keys.
 */
using System;
using System.Collections.ObjectModel;

using NationalInstruments.NetworkVariable.Internal;

namespace NationalInstruments.NetworkVariable.WebForms
{
    /// <summary>
    /// The bindings of a NetworkVariableDataSource; binding names are unique within it.
    /// </summary>
    public class NetworkVariableBindingCollection : Collection<NetworkVariableBinding>
    {
        private readonly NetworkVariableDataSource owner;

        internal NetworkVariableBindingCollection(NetworkVariableDataSource owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, NetworkVariableBinding item)
        {
            // -1 matches no index, so the new item is compared with every existing binding.
            CheckName(item, -1);
            base.InsertItem(index, item);
            // Context is set only after the base insert succeeds, so a rejected item is never
            // attached to the owner.
            item.Context = owner;
        }

        protected override void SetItem(int index, NetworkVariableBinding item)
        {
            CheckName(item, index);
            // The outgoing binding is detached before the replacement goes in, so it no longer
            // refers to this source.
            this[index].Context = null;
            base.SetItem(index, item);
            item.Context = owner;
        }

        protected override void RemoveItem(int index)
        {
            this[index].Context = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (NetworkVariableBinding binding in this)
            {
                binding.Context = null;
            }
            base.ClearItems();
        }

        /// <summary>
        /// Returns the binding of the given name, or null.
        /// </summary>
        internal NetworkVariableBinding Find(string name)
        {
            foreach (NetworkVariableBinding binding in this)
            {
                // The match is case-sensitive and returns the first match; an unknown name gives
                // null.
                if (string.Equals(binding.Name, name, StringComparison.Ordinal))
                {
                    return binding;
                }
            }
            return null;
        }

        private void CheckName(NetworkVariableBinding item, int replacedIndex)
        {
            if (item == null)
            {
                throw ExceptionBuilder.ArgumentNull("item");
            }
            for (int i = 0; i < Count; i++)
            {
                // The replaced slot is skipped, so setting a binding over one of the same name is
                // allowed. Empty names are never compared, so several unnamed bindings can
                // coexist.
                if (i != replacedIndex && item.Name.Length != 0 && string.Equals(this[i].Name, item.Name, StringComparison.Ordinal))
                {
                    throw ExceptionBuilder.DuplicateBindingNameNotSupported(item.Name);
                }
            }
        }
    }
}
