using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helper class for add collection extensions
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds an instance of T to range and returns the instance
        /// </summary>
        public static T AddNew<T>(this ICollection<T> collection)
            where T : new()
        {
            // The item is added before it is returned, so the caller configures it after it is
            // already visible in the collection.
            T item = new T();
            collection.Add(item);
            return item;
        }

        /// <summary>
        /// Adds an instance of TDerived to range and returns the instance as TDerived
        /// </summary>
        public static TDerived AddNew<TDerived, TBase>(this ICollection<TBase> collection)
            where TDerived : TBase, new()
        {
            // TBase lets the item go into a base-typed collection while the caller keeps the
            // derived type without a cast.
            TDerived item = new TDerived();
            collection.Add(item);
            return item;
        }

        /// <summary>
        /// Inserts an instance of T into range and returns the instance
        /// </summary>
        public static T InsertNew<T>(this IList<T> list, int index)
            where T : new()
        {
            T item = new T();
            // Index rules are those of IList.Insert; an index past Count throws, and the new item
            // is then discarded.
            list.Insert(index, item);
            return item;
        }

        /// <summary>
        /// Inserts an instance of TDerived and returns the instance as TDerived
        /// </summary>
        public static TDerived InsertNew<TDerived, TBase>(this IList<TBase> list, int index)
            where TDerived : TBase, new()
        {
            TDerived item = new TDerived();
            list.Insert(index, item);
            return item;
        }

        /// <summary>
        /// Pushes a range of items onto the given stack.
        /// </summary>
        public static void PushRange<T>(this Stack<T> stack, IEnumerable<T> range)
        {
            // Items are pushed in enumeration order, so the last item of the range ends up on top
            // and pops first.
            foreach (T item in range)
            {
                stack.Push(item);
            }
        }
    }
}
