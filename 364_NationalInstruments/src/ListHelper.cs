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
        /// Returns whether the list's items can't be set.
        /// </summary>
        public static bool IsReadOnly(IList list)
        {
            return list.IsReadOnly;
        }

        /// <summary>
        /// Returns the first item of the list that matches, or the default value when none does.
        /// </summary>
        public static T Find<T>(this IList<T> list, Func<T, bool> match)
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
        public static int RemoveWhere<T>(this IList<T> list, Func<T, bool> match)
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
        /// Removes every item that matches and returns how many were removed (the extension form of <see cref="RemoveWhere{T}"/>).
        /// </summary>
        public static int DeleteWhere<T>(this IList<T> list, Func<T, bool> match) => RemoveWhere(list, match);

        /// <summary>
        /// Returns the index of the first item equal to <paramref name="item"/>, or -1 when none is.
        /// </summary>
        public static int IndexOf<T>(IEnumerable<T> items, T item)
        {
            return FindIndex(items, candidate => EqualityComparer<T>.Default.Equals(candidate, item));
        }

        /// <summary>
        /// Returns the index of the first item that matches, or -1 when none does.
        /// </summary>
        public static int FindIndex<T>(this IEnumerable<T> items, Func<T, bool> match)
        {
            var index = 0;
            foreach (var item in items)
            {
                if (match(item))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Returns the index of the first item at or after <paramref name="startIndex"/> that matches, or -1 when none does.
        /// </summary>
        public static int FindIndex<T>(this IList<T> list, int startIndex, Func<T, bool> match)
        {
            for (var i = Math.Max(startIndex, 0); i < list.Count; i++)
            {
                if (match(list[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the targets of the list's weak references that are still alive and of type <typeparamref name="T"/>.
        /// </summary>
        public static IEnumerable<T> GetAlive<T>(this IEnumerable<WeakReference> references) where T : class
        {
            foreach (var reference in references)
            {
                if (reference.Target is T target)
                {
                    yield return target;
                }
            }
        }

        /// <summary>
        /// Returns the number of dimensions of the list: the rank of an array, else 1.
        /// </summary>
        public static int GetRank(this IList list)
        {
            var array = list as Array;
            return array != null ? array.Rank : 1;
        }

        /// <summary>
        /// Returns the number of items in the list.
        /// </summary>
        public static int GetLength(this IList list)
        {
            return list.Count;
        }

        /// <summary>
        /// Returns the number of items in the given dimension of the list (a list that is no array has one dimension).
        /// </summary>
        public static int GetLength(this IList list, int dimension)
        {
            var array = list as Array;
            if (array != null)
            {
                return array.GetLength(dimension);
            }
            if (dimension != 0)
            {
                throw new IndexOutOfRangeException();
            }
            return list.Count;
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
        /// Returns the type of the items of the list: the element type of an array, the item type of a generic list, else object.
        /// </summary>
        public static Type GetElementType(this IList list)
        {
            var listType = list.GetType();
            if (listType.IsArray)
            {
                return listType.GetElementType();
            }
            foreach (var implemented in listType.GetInterfaces())
            {
                if (implemented.IsGenericType && implemented.GetGenericTypeDefinition() == typeof(IList<>))
                {
                    return implemented.GetGenericArguments()[0];
                }
            }
            return typeof(object);
        }

        /// <summary>
        /// Returns the item at the given indices of the list (one index for a list that is no array).
        /// </summary>
        public static object GetValue(this IList list, params int[] indices)
        {
            var array = list as Array;
            return array != null ? array.GetValue(indices) : list[indices[0]];
        }

        /// <summary>
        /// Sets the item at the given indices of the list (one index for a list that is no array).
        /// </summary>
        public static void SetValue(IList list, object value, params int[] indices)
        {
            var array = list as Array;
            if (array != null)
            {
                array.SetValue(value, indices);
            }
            else
            {
                list[indices[0]] = value;
            }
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
