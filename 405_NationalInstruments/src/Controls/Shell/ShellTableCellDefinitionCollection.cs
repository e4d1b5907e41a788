/*
 * Keeps an ordered list of cell definitions and invokes a callback supplied at construction after
 * each set, insert, remove or clear. The callback takes no arguments, so it learns only that the
 * contents changed, not which item or index was affected.
 */
using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A collection of <see cref="ShellTableCellDefinition"/> defining layout for a <see cref="ShellTableRow"/>.
    /// </summary>
    public class ShellTableCellDefinitionCollection : Collection<ShellTableCellDefinition>
    {
        private Action _changedCallback;
        
        /// <summary>
        /// Only code in this assembly can create the collection; a null callback is accepted and
        /// leaves changes unreported.
        /// </summary>
        internal ShellTableCellDefinitionCollection(Action changedCallBack)
        {
            _changedCallback = changedCallBack;
        }

        /// <inheritdoc />
        protected override void SetItem(int index, ShellTableCellDefinition item)
        {
            base.SetItem(index, item);
            // The callback runs after the base change, so it already sees the updated contents; if
            // it throws, the change has still taken effect.
            OnCollectionChanged();
        }

        /// <inheritdoc />
        protected override void InsertItem(int index, ShellTableCellDefinition item)
        {
            base.InsertItem(index, item);
            OnCollectionChanged();
        }

        /// <inheritdoc />
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnCollectionChanged();
        }

        /// <inheritdoc />
        protected override void ClearItems()
        {
            base.ClearItems();
            OnCollectionChanged();
        }

        private void OnCollectionChanged()
        {
            _changedCallback?.Invoke();
        }
    }
}
