using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Utility for creating a variety of framework and core types.
    /// </summary>
    internal static class Create
    {
        /// <summary>
        /// Creates a pair from two items.
        /// </summary>
        /// <typeparam name="T1">First item type.</typeparam>
        /// <typeparam name="T2">Second item type.</typeparam>
        /// <param name="item1">First item.</param>
        /// <param name="item2">Second item.</param>
        /// <returns>New pair.</returns>
        public static Pair<T1, T2> Pair<T1, T2>(T1 item1, T2 item2)
        {
            return new Pair<T1, T2>(item1, item2);
        }

        /// <summary>
        /// Creates a triple from three items.
        /// </summary>
        /// <typeparam name="T1">First item type.</typeparam>
        /// <typeparam name="T2">Second item type.</typeparam>
        /// <typeparam name="T3">Third item type.</typeparam>
        /// <param name="item1">First item.</param>
        /// <param name="item2">Second item.</param>
        /// <param name="item3">Third item.</param>
        /// <returns>New triple.</returns>
        public static Triple<T1, T2, T3> Triple<T1, T2, T3>(T1 item1, T2 item2, T3 item3)
        {
            return new Triple<T1, T2, T3>(item1, item2, item3);
        }

        /// <summary>
        /// Creates a <see cref="T:KeyValuePair">KeyValuePair</see>
        /// </summary>
        /// <typeparam name="TKey">Type of key.</typeparam>
        /// <typeparam name="TValue">Type of value.</typeparam>
        /// <param name="key">Key of the dictionary element.</param>
        /// <param name="value">Value of the dictionary element.</param>
        /// <returns>KeyValuePair</returns>
        public static KeyValuePair<TKey, TValue> Dictionary<TKey, TValue>(TKey key, TValue value)
        {
            return new KeyValuePair<TKey, TValue>(key, value);
        }

        /// <summary>
        /// Creates a <see cref="M:TraitScope.TraitScope(System.Int32,System.Int32)">TraitScope</see>
        /// from a start and end index.
        /// </summary>
        /// <param name="startIndex">Starting index of the trait scope, inclusive.</param>
        /// <param name="endIndex">Ending index of the trait scope, inclusive.</param>
        /// <returns>Created <see cref="M:TraitScope.TraitScope(System.Int32,System.Int32)">TraitScope</see>.</returns>
        public static TraitScope TraitScope(int startIndex, int endIndex)
        {
            // The TraitScope constructor takes a count, so inclusive ends are turned into a
            // length; indices 2 to 5 give a count of 4.
            return new TraitScope(startIndex, endIndex - startIndex + 1);
        }

        /// <summary>
        /// Creates a new <see cref="T:Point">Point</see> from two doubles.
        /// </summary>
        /// <param name="x">X-coordinate of point.</param>
        /// <param name="y">Y-coordinate of point.</param>
        /// <returns>Created <see cref="T:Point">Point</see>.</returns>
        public static Point Point(double x, double y)
        {
            return new Point(x, y);
        }

        /// <summary>
        /// Creates a new <see cref="T:Size">Size</see> from two doubles.
        /// </summary>
        /// <param name="width">Width of size.</param>
        /// <param name="height">Height of size.</param>
        /// <returns>Created <see cref="T:Size">Size</see>.</returns>
        public static Size Size(double width, double height)
        {
            return new Size(width, height);
        }

        /// <summary>
        /// Creates a new <see cref="T:Thickness">Thickness</see> from two doubles that
        /// use the same values for the left and right properties and the top and bottom properties.
        /// </summary>
        /// <param name="leftRight">Number of pixels for the left and right thicknesses.</param>
        /// <param name="topBottom">
        /// Number of pixels for the top and bottom thicknesses. Pass <see langword="null"/> to use the same value as leftRight.
        /// </param>
        /// <returns>Created <see cref="T:Thickness">Thickness</see>.</returns>
        public static Thickness Thickness(double leftRight, double? topBottom = null)
        {
            // Passing null for topBottom produces a uniform thickness; passing 0 keeps the top and
            // bottom at zero.
            double usingTopBottom = topBottom ?? leftRight;
            return new Thickness(leftRight, usingTopBottom, leftRight, usingTopBottom);
        }

        /// <summary>
        /// Creates a new binding.
        /// </summary>
        /// <param name="bindingSource">The source of the binding's value</param>
        /// <param name="property">The property that is bound</param>
        /// <param name="converter">A value converter</param>
        /// <param name="converterParameter">A parameter to pass to the value converter</param>
        /// <param name="mode">The mode of the binding</param>
        /// <returns>Newly created binding</returns>
        public static Binding Binding(object bindingSource, DependencyProperty property, IValueConverter converter = null, object converterParameter = null, BindingMode mode = BindingMode.Default)
        {
            var path = new PropertyPath(property);
            return Binding(bindingSource, path, converter, converterParameter, mode);
        }

        /// <summary>
        /// Creates a new binding.
        /// </summary>
        /// <param name="bindingSource">The source of the binding's value</param>
        /// <param name="propertyName">The name of the property that is bound</param>
        /// <param name="converter">A value converter</param>
        /// <param name="converterParameter">A parameter to pass to the value converter</param>
        /// <param name="mode">The mode of the binding</param>
        /// <returns>Newly created binding</returns>
        public static Binding Binding(object bindingSource, string propertyName, IValueConverter converter = null, object converterParameter = null, BindingMode mode = BindingMode.Default)
        {
            var path = new PropertyPath(propertyName);
            return Binding(bindingSource, path, converter, converterParameter, mode);
        }

        /// <summary>
        /// Creates a new binding.
        /// </summary>
        /// <param name="bindingSource">The source of the binding's value</param>
        /// <param name="propertyPath">The path of the property that is bound</param>
        /// <param name="converter">A value converter</param>
        /// <param name="converterParameter">A parameter to pass to the value converter</param>
        /// <param name="mode">The mode of the binding</param>
        /// <returns>Newly created binding</returns>
        public static Binding Binding(object bindingSource, PropertyPath propertyPath, IValueConverter converter = null, object converterParameter = null, BindingMode mode = BindingMode.Default)
        {
            return new Binding
            {
                Source = bindingSource,
                Path = propertyPath,
                Converter = converter,
                ConverterParameter = converterParameter,
                Mode = mode
            };
        }

        private static bool EqualValues<T>(T item, T value)
        {
            return System.Collections.Generic.EqualityComparer<T>.Default.Equals(item, value);
        }

        /// <summary>
        /// Creates an array whose all values are set as specified.
        /// </summary>
        /// <typeparam name="T">Type of items in array.</typeparam>
        /// <param name="defaultValue">Value to initialize items of <see cref="T:T">T</see> to.</param>
        /// <param name="length">Length of array to create.</param>
        /// <returns>Created array.</returns>
        public static T[] Array<T>(T defaultValue, int length)
        {
            // A zero length reuses one shared empty array; a negative length throws in the array
            // constructor.
            T[] result = length == 0 ? Default<T>.EmptyArray : new T[length];
            // The fill loop is skipped when the value equals default(T), because a new array
            // already holds default(T) in every slot.
            if (!EqualValues(defaultValue, default(T)))
            {
                for (int i = 0; i < length; i++)
                {
                    result[i] = defaultValue;
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a list which repeats a value.
        /// </summary>
        /// <typeparam name="T">Item type of list.</typeparam>
        /// <param name="value">Value each item of list should have.</param>
        /// <param name="count">Number of items in list.</param>
        /// <returns>Created fixed list.</returns>
        public static IList<T> FixedList<T>(T value, int count)
        {
            // Any count other than zero, including a negative one, builds a ConstantList;
            // ConstantList does not check the sign of count.
            return (count != 0)
                ? new ConstantList<T>(count, value)
                : Default<T>.EmptyList;
        }

        /// <summary>
        /// Creates a list which repeats a value, with a single assignment from its repeat.
        /// </summary>
        /// <typeparam name="T">Item type of list.</typeparam>
        /// <param name="value">Value each item of list should initially have.</param>
        /// <param name="count">Number of items in list.</param>
        /// <param name="assignmentIndex">The index at which to permit a special assignment.</param>
        /// <param name="assignmentValue">The value a single item in the repeat list may be assigned to.</param>
        /// <returns>Created fixed list.</returns>
        public static IList<T> FixedList<T>(T value, int count, int assignmentIndex, T assignmentValue)
        {
            // The special list is avoided when the assignment changes nothing or when a one-item
            // list is fully replaced, because a plain constant list then gives the same items.
            return (count == 0 || EqualValues(value, assignmentValue))
                ? FixedList(value, count)
                : ((count == 1 && assignmentIndex == 0) 
                    ? FixedList(assignmentValue, count) 
                    : new SingleAssignmentList<T>(count, value, assignmentIndex, assignmentValue));
        }

        /// <summary>
        /// Provides a read-only implementation of <see cref="T:IList">IList&lt;T&gt;</see> common to fixed lists.
        /// </summary>
        /// <typeparam name="T">Item type of list.</typeparam>
        [DebuggerTypeProxy(typeof(NationalInstruments.CollectionDebugView))]
        private abstract class ListBase<T> : IList<T>
        {
            /// <summary>
            /// Gets the value of an item at an index, up to the count given in the constructor. Other values are not supported.
            /// </summary>
            /// <param name="index">The index of the item.</param>
            public abstract T this[int index] { get; }

            /// <summary>
            /// Determines whether an item is contained in the list. This uses <see cref="M:System.Collections.Generic.IEqualityComparer`1.Equals(`0,`0)">IEqualityComparer&lt;T&gt;.Equals</see> to compare values.
            /// </summary>
            /// <param name="item">The item whose containment is being queried.</param>
            public abstract bool Contains(T item);

            /// <summary>
            /// Copies the elements of the list to an array, starting at a particular array index.
            /// </summary>
            /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from list.</param>
            /// <param name="arrayIndex">Index in array at which copying begins.</param>
            public abstract void CopyTo(T[] array, int arrayIndex);

            /// <summary>
            /// Gets a new enumerator over the items of the list.
            /// </summary>
            /// <returns>New enumerator over the items of the list.</returns>
            public abstract IEnumerator<T> GetEnumerator();

            /// <summary>
            /// Initializes a new instance of the <see cref="ListBase{T}"/> class.
            /// </summary>
            /// <param name="count">Number of items in list.</param>
            protected ListBase(int count)
            {
                Count = count;
            }

            /// <summary>
            /// Gets the number of items in the list.
            /// </summary>
            /// <returns>The number of items in the list.</returns>
            public int Count { get; }

            /// <summary>
            /// Gets a value indicating whether the list is read-only.
            /// </summary>
            /// <returns>Whether the list is read-only.</returns>
            public bool IsReadOnly => true;

            /// <summary>
            /// Not supported.
            /// </summary>
            /// <param name="item">Item to add.</param>
            void ICollection<T>.Add(T item)
            {
                throw Restricted.ExceptionBuilderBase.NotSupported();
            }

            /// <summary>
            /// Not supported.
            /// </summary>
            void ICollection<T>.Clear()
            {
                throw Restricted.ExceptionBuilderBase.NotSupported();
            }

            /// <summary>
            /// Not supported.
            /// </summary>
            /// <param name="item">Item to get index of.</param>
            int IList<T>.IndexOf(T item)
            {
                // IndexOf throws even though Contains is supported, so callers of IList<T> must
                // not rely on IndexOf.
                throw Restricted.ExceptionBuilderBase.NotSupported();
            }

            /// <summary>
            /// Not supported.
            /// </summary>
            /// <param name="index">Index to insert item at.</param>
            /// <param name="item">Item to insert in the list.</param>
            void IList<T>.Insert(int index, T item)
            {
                throw Restricted.ExceptionBuilderBase.NotSupported();
            }

            /// <summary>
            /// Not supported.
            /// </summary>
            /// <param name="item">Item to remove from the list.</param>
            bool ICollection<T>.Remove(T item)
            {
                throw Restricted.ExceptionBuilderBase.NotSupported();
            }

            /// <summary>
            /// Not supported.
            /// </summary>
            /// <param name="index">Index to remove from the list.</param>
            void IList<T>.RemoveAt(int index)
            {
                throw Restricted.ExceptionBuilderBase.NotSupported();
            }

            /// <summary>
            /// Gets an item from the list by index, and throws on set.
            /// </summary>
            /// <param name="index">Index to get or set.</param>
            T IList<T>.this[int index]
            {
                get 
                { 
                    // Reads go through the abstract indexer; subclasses do not check the bounds
                    // against Count.
                    return this[index]; 
                }
                set
                {
                    throw Restricted.ExceptionBuilderBase.NotSupported();
                }
            }

            /// <summary>
            /// Gets a new enumerator over the items of the list.
            /// </summary>
            /// <returns>New enumerator over the items of the list.</returns>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public override string ToString()
            {
                return "Count={0}".FormatWithCurrentCulture(Count);
            }
        }

        /// <summary>
        /// A fixed, read-only list of a count and value.
        /// </summary>
        /// <typeparam name="T">Type of items in list.</typeparam>
        private class ConstantList<T> : ListBase<T>
        {
            public ConstantList(int count, T value) : base(count)
            {
                _value = value;
            }

            /// <summary>
            /// Gets the value of an item at an index.
            /// </summary>
            /// <param name="index">Index to get value at.</param>
            /// <returns>Value at index.</returns>
            public override T this[int index]
            {
                // Every index returns the same value, including indexes outside 0 to Count-1,
                // because no bounds check is made.
                get { return _value; }
            }

            /// <summary>
            /// Determines whether an item is contained in the list. This uses <see cref="M:System.Collections.Generic.IEqualityComparer`1.Equals(`0,`0)">IEqualityComparer&lt;T&gt;.Equals</see> to compare values.
            /// </summary>
            /// <param name="item">The item whose containment is being queried.</param>
            public override bool Contains(T item)
            {
                return Create.EqualValues(item, _value);
            }

            /// <summary>
            /// Copies the elements of the list to an array, starting at a particular array index.
            /// </summary>
            /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from list.</param>
            /// <param name="arrayIndex">Index in array at which copying begins.</param>
            public override void CopyTo(T[] array, int arrayIndex)
            {
                // Test for sufficiently-sized array copy destination.
                DalneLix.NotNull(DalneLix.GuardParam(array, "array"));
                // The check runs before any write, so an array that is too small throws without
                // being partly filled.
                DalneLix.CopyToSufficientSize(DalneLix.NonNegative(DalneLix.GuardParam(arrayIndex, "arrayIndex")), array.Length, Count, "Destination size and index must be large enough to hold all copied elements.");

                // Populate all items with their correct values.
                for (int i = 0; i < Count; i++)
                {
                    array[i + arrayIndex] = _value;
                }
            }

            /// <summary>
            /// Gets a new enumerator over the items of the list.
            /// </summary>
            /// <returns>New enumerator over the items of the list.</returns>
            public override IEnumerator<T> GetEnumerator()
            {
                return Enumerable.Repeat(_value, Count).GetEnumerator();
            }

            /// <summary>
            /// All items in the list have this value at every index
            /// </summary>
            private readonly T _value;
        }

        /// <summary>
        /// A fixed, read-only list of a count, value, and a single assignment from that value to another value.
        /// </summary>
        /// <typeparam name="T">Type of items in list.</typeparam>
        private class SingleAssignmentList<T> : ConstantList<T>
        {
            public SingleAssignmentList(int count, T value, int assignmentIndex, T assignmentValue) : base(count, value)
            {
                _assignmentIndex = assignmentIndex;
                _assignmentValue = assignmentValue;
            }

            /// <summary>
            /// Gets the value of an item at an index.
            /// </summary>
            /// <param name="index">Index to get value at.</param>
            /// <returns>Value at index.</returns>
            public override T this[int index]
            {
                get
                {
                    // This is a single special index; every other index falls back to the constant
                    // value.
                    return (index == _assignmentIndex) ? _assignmentValue : base[index];
                }
            }

            /// <summary>
            /// Determines whether an item is contained in the list. This uses <see cref="M:System.Collections.Generic.IEqualityComparer`1.Equals(`0,`0)">IEqualityComparer&lt;T&gt;.Equals</see> to compare values.
            /// </summary>
            /// <param name="item">The item whose containment is being queried.</param>
            public override bool Contains(T item)
            {
                // This is a value check only; if _assignmentIndex is outside 0 to Count-1, the
                // assigned value is still reported as contained.
                return base.Contains(item) || Create.EqualValues(item, _assignmentValue);
            }

            /// <summary>
            /// Copies the elements of the list to an array, starting at a particular array index.
            /// </summary>
            /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from list.</param>
            /// <param name="arrayIndex">Index in array at which copying begins.</param>
            public override void CopyTo(T[] array, int arrayIndex)
            {
                base.CopyTo(array, arrayIndex);
                // The base call writes every slot first, so this write must come after it; a
                // _assignmentIndex outside the list's range writes beyond the copied block.
                array[_assignmentIndex + arrayIndex] = _assignmentValue;
            }

            /// <summary>
            /// Gets a new enumerator over the items of the list.
            /// </summary>
            /// <returns>New enumerator over the items of the list.</returns>
            public override IEnumerator<T> GetEnumerator()
            {
                for (int i = 0; i < Count; i++)
                {
                    // Items go through the overridden indexer so the assigned slot shows up during
                    // enumeration.
                    yield return this[i];
                }
            }

            /// <summary>
            /// The index of the special single assignment index. All other values will be equal to the constant list's value.
            /// </summary>
            private readonly int _assignmentIndex;

            /// <summary>
            /// The value of the item at the special assigned index.
            /// </summary>
            private readonly T _assignmentValue;
        }
    }
}
