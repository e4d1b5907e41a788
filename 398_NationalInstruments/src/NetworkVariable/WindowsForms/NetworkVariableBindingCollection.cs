/*
 * Keeps the bindings of one data source, rejecting null items and duplicate non-empty names, and
 * wires each binding to the owner. Attach sets the binding's Context and subscribes the owner's
 * update handler, and Detach undoes both and disconnects the binding. Every insert, replace,
 * remove and clear goes through these overrides, so a binding added to the collection is attached
 * and one taken out is detached.
 */
using System;
using System.Collections.ObjectModel;

using NationalInstruments.NetworkVariable.Internal;

namespace NationalInstruments.NetworkVariable.WindowsForms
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
            // -1 matches no index, so a new item is compared with every existing binding.
            CheckName(item, -1);
            base.InsertItem(index, item);
            Attach(item);
        }

        protected override void SetItem(int index, NetworkVariableBinding item)
        {
            // The replaced slot is skipped, so replacing index 2, named "A", with another binding
            // named "A" passes the check.
            CheckName(item, index);
            // The old binding is detached before it leaves the list, so it stops reporting to the
            // owner and is disconnected.
            Detach(this[index]);
            base.SetItem(index, item);
            Attach(item);
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (NetworkVariableBinding binding in this)
            {
                Detach(binding);
            }
            base.ClearItems();
        }

        private void CheckName(NetworkVariableBinding item, int replacedIndex)
        {
            if (item == null)
            {
                throw ExceptionBuilder.ArgumentNull("item");
            }
            for (int i = 0; i < Count; i++)
            {
                // Empty names are exempt, so any number of unnamed bindings may coexist; the
                // comparison is ordinal, so "a" and "A" are different names.
                if (i != replacedIndex && item.Name.Length != 0 && string.Equals(this[i].Name, item.Name, StringComparison.Ordinal))
                {
                    throw ExceptionBuilder.DuplicateBindingNameNotSupported(item.Name);
                }
            }
        }

        private void Attach(NetworkVariableBinding binding)
        {
            binding.Context = owner;
            // The owner's handler refreshes the bound controls when this binding receives data.
            binding.DataUpdated += owner.OnBindingDataUpdated;
        }

        private void Detach(NetworkVariableBinding binding)
        {
            // Unsubscribing first keeps updates raised during Disconnect from reaching the owner.
            binding.DataUpdated -= owner.OnBindingDataUpdated;
            binding.Disconnect();
            binding.Context = null;
        }
    }
}
