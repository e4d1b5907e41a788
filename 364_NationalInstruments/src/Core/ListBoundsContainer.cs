/*
 * Stores items with their bounds and priority in a flat list and answers spatial queries by
 * scanning it in order. The stored priority is never read by any query. Queries are lazy iterators
 * that count each entry they check in NodesExamined. The Has methods stop at the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    public class ListBoundsContainer<T> : IBoundsItemContainer<T>
    {
        List<ItemWithData<T>> _items = new List<ItemWithData<T>>();
        class ItemWithData<T1>
        {
            public T1 Item { get; set; }
            public SMRect Bounds { get; set; }
            public double Priority { get; set; }
        }
        public void Insert(T item, SMRect bounds, double priority)
        {
            _items.Add(new ItemWithData<T>()
            {
                Item = item,
                Bounds = bounds,
                Priority = priority,
            });
        }

        public bool Remove(T item)
        {
            foreach (var itemData in _items)
            {
                // Only the first equal entry is removed; changing the list inside the foreach
                // works only because the method returns at once. A null stored item throws here.
                if (itemData.Item.Equals(item))
                {
                    _items.Remove(itemData);
                    return true;
                }
            }
            return false;
        }

        public bool HasItemsIntersecting(SMRect bounds)
        {
            // Pulls a single match, so the scan and NodesExamined stop at the first hit instead of
            // walking the whole list.
            return GetItemsIntersecting(bounds).GetEnumerator().MoveNext();
        }

        public IEnumerable<T> GetItemsIntersecting(SMRect bounds)
        {
            foreach (var itemData in _items)
            {
                NodesExamined++;
                if (bounds.Intersects(itemData.Bounds))
                {
                    yield return itemData.Item;
                }
            }
        }

        public bool HasItemsInside(SMRect bounds)
        {
            return GetItemsInside(bounds).GetEnumerator().MoveNext();
        }

        public IEnumerable<T> GetItemsInside(SMRect bounds)
        {
            foreach (var itemData in _items)
            {
                NodesExamined++;
                if (bounds.Contains(itemData.Bounds))
                {
                    yield return itemData.Item;
                }
            }
        }
        /// <summary>
        /// Accumulates across every query, and Clear leaves it unchanged.
        /// </summary>
        public int NodesExamined { get; set; }

        public void Clear()
        {
            _items.Clear();
        }
    }
}
