/*
 * Keeps column definitions in a list that calls an owner-given callback before each change:
 * setting, inserting, removing or clearing. The callback runs ahead of the base change, so it sees
 * the old contents, and if it throws, the change is not made.
 */
using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The column definitions of a <see cref="ShellTable"/>.
    /// </summary>
    public class ShellTableColumnDefinitionCollection : Collection<ShellTableColumnDefinition>
    {
        /// <summary>
        /// Called after every change; may be null.
        /// </summary>
        private readonly Action _changedCallback;

        /// <summary>
        /// A null callback is allowed; changes then go through unreported.
        /// </summary>
        internal ShellTableColumnDefinitionCollection(Action changedCallBack)
        {
            _changedCallback = changedCallBack;
        }

        /// <inheritdoc />
        protected override void SetItem(int index, ShellTableColumnDefinition item)
        {
            _changedCallback?.Invoke();
            base.SetItem(index, item);
        }

        /// <inheritdoc />
        protected override void InsertItem(int index, ShellTableColumnDefinition item)
        {
            _changedCallback?.Invoke();
            base.InsertItem(index, item);
        }

        /// <inheritdoc />
        protected override void RemoveItem(int index)
        {
            _changedCallback?.Invoke();
            base.RemoveItem(index);
        }

        /// <inheritdoc />
        protected override void ClearItems()
        {
            // Clearing reports once, not once per removed definition, because the base clear does
            // not go through RemoveItem.
            _changedCallback?.Invoke();
            base.ClearItems();
        }
    }
}
