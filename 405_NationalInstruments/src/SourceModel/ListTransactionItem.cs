using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The record of a change of a list that an element keeps without saving it: undo and redo change the list (found
    /// on the element when they run) back and forth.
    /// </summary>
    /// <typeparam name="T">The type of the list's items.</typeparam>
    public sealed class ListTransactionItem<T> : ValueListTransaction
    {
        private readonly string _propertyName;
        private readonly Func<Element, IList<T>> _getList;
        private readonly ListChangeType _change;
        private readonly T _oldItem;
        private readonly T _newItem;
        private readonly int _index;
        private readonly List<T> _clearedItems;

        /// <summary>
        /// Initializes the record; enlisted before the list changes, so a clear keeps the items it removes.
        /// </summary>
        /// <param name="element">The element that keeps the list.</param>
        /// <param name="propertyName">The name of the list.</param>
        /// <param name="getList">Gets the list of the element.</param>
        /// <param name="change">How the list changed.</param>
        /// <param name="oldItem">The item removed (or replaced).</param>
        /// <param name="newItem">The item added or inserted (or put in its place).</param>
        /// <param name="index">The index of the change.</param>
        /// <param name="hints">What kind of change it is.</param>
        public ListTransactionItem(Element element, string propertyName, Func<Element, IList<T>> getList, ListChangeType change, T oldItem, T newItem, int index, TransactionHints hints)
            : base(element, hints)
        {
            _propertyName = propertyName;
            _getList = getList;
            _change = change;
            _oldItem = oldItem;
            _newItem = newItem;
            _index = index;
            if (change == ListChangeType.Clear)
            {
                _clearedItems = getList(element).ToList();
            }
        }

        /// <inheritdoc />
        public override string PropertyName => _propertyName;

        /// <inheritdoc />
        public override ListChangeType ChangeType => _change;

        /// <inheritdoc />
        public override int Index => _index;

        /// <inheritdoc />
        public override object OldValue => _oldItem;

        /// <inheritdoc />
        public override object NewValue => _newItem;

        /// <inheritdoc />
        public override IEnumerable<object> CollectionCache => _clearedItems?.Cast<object>() ?? Enumerable.Empty<object>();

        /// <inheritdoc />
        protected internal override void Rollback(TransactionItemCallbackReason reason)
        {
            var list = _getList(TargetElement);
            switch (_change)
            {
                case ListChangeType.Add:
                case ListChangeType.Insert:
                    if (_index >= 0 && _index < list.Count && Equals(list[_index], _newItem))
                    {
                        list.RemoveAt(_index);
                    }
                    else
                    {
                        list.Remove(_newItem);
                    }
                    break;
                case ListChangeType.Remove:
                    list.Insert(Math.Max(0, Math.Min(_index, list.Count)), _oldItem);
                    break;
                case ListChangeType.Set:
                    list[_index] = _oldItem;
                    break;
                case ListChangeType.Clear:
                    list.Clear();
                    foreach (var item in _clearedItems)
                    {
                        list.Add(item);
                    }
                    break;
            }
        }

        /// <inheritdoc />
        protected internal override void Recommit()
        {
            var list = _getList(TargetElement);
            switch (_change)
            {
                case ListChangeType.Add:
                case ListChangeType.Insert:
                    list.Insert(Math.Max(0, Math.Min(_index, list.Count)), _newItem);
                    break;
                case ListChangeType.Remove:
                    if (_index >= 0 && _index < list.Count && Equals(list[_index], _oldItem))
                    {
                        list.RemoveAt(_index);
                    }
                    else
                    {
                        list.Remove(_oldItem);
                    }
                    break;
                case ListChangeType.Set:
                    list[_index] = _newItem;
                    break;
                case ListChangeType.Clear:
                    list.Clear();
                    break;
            }
        }
    }
}
