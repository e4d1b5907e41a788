using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments
{
    /// <summary>
    /// Helpers for lists and arrays.
    /// </summary>
    public static class ListHelper
    {
        /// <summary>
        /// Returns the first item of the list that matches, or the default value when none does.
        /// </summary>
        public static T Find<T>(IList<T> list, Func<T, bool> match)
        {
            foreach (var item in list)
            {
                if (match(item))
                {
                    return item;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Removes every item that matches and returns how many were removed.
        /// </summary>
        public static int RemoveWhere<T>(IList<T> list, Func<T, bool> match)
        {
            var removed = 0;
            for (var i = list.Count - 1; i >= 0; i--)
            {
                if (match(list[i]))
                {
                    list.RemoveAt(i);
                    removed++;
                }
            }
            return removed;
        }

        /// <summary>
        /// Returns the number of dimensions of the array.
        /// </summary>
        public static int GetRank(Array array)
        {
            return array.Rank;
        }

        /// <summary>
        /// Returns the number of items in the list.
        /// </summary>
        public static int GetLength(IList list)
        {
            return list.Count;
        }

        /// <summary>
        /// Returns the number of items in the given dimension of the array.
        /// </summary>
        public static int GetLength(Array array, int dimension)
        {
            return array.GetLength(dimension);
        }

        /// <summary>
        /// Returns the number of items in all dimensions of the list.
        /// </summary>
        public static long GetLongLength(IList list)
        {
            var array = list as Array;
            return array != null ? array.LongLength : list.Count;
        }

        /// <summary>
        /// Returns the type of the items of the array.
        /// </summary>
        public static Type GetElementType(Array array)
        {
            return array.GetType().GetElementType();
        }

        /// <summary>
        /// Returns the item at the given indices of the array.
        /// </summary>
        public static object GetValue(Array array, params int[] indices)
        {
            return array.GetValue(indices);
        }

        /// <summary>
        /// Sets the item at the given indices of the array.
        /// </summary>
        public static void SetValue(Array array, object value, params int[] indices)
        {
            array.SetValue(value, indices);
        }

        /// <summary>
        /// Returns a shallow copy of the list (of the same array type for an array).
        /// </summary>
        public static IList Clone(IList list)
        {
            var array = list as Array;
            if (array != null)
            {
                return (IList)array.Clone();
            }
            var copy = (IList)Activator.CreateInstance(list.GetType());
            foreach (var item in list)
            {
                copy.Add(item);
            }
            return copy;
        }
    }
}
