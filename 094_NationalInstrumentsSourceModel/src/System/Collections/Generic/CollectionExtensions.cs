using System.Collections.Generic;
namespace System.Collections.Generic
{
    /// <summary>
    /// Extension methods for collections.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds a new object to a collection and returns it.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <typeparam name="T">The type of object to add.</typeparam>
        /// <returns>The new object.</returns>
        public static T AddNew<T>(this ICollection<T> collection) where T : new()
        {
            // The item is constructed before it is added, so if the constructor throws, the
            // collection is left unchanged.
            var newObject = new T();
            collection.Add(newObject);
            return newObject;
        }

        /// <summary>
        /// Adds a new derived type to a containing collection and returns it.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <typeparam name="TDerived">The derived type to add.</typeparam>
        /// <typeparam name="TBase">The containing type.</typeparam>
        /// <returns>The new object.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Its needed")]
        public static TDerived AddNew<TDerived, TBase>(this ICollection<TBase> collection) where TDerived : TBase, new()
        {
            // TDerived must be named explicitly, because the compiler infers only TBase from the
            // collection. The caller gets back the derived type without a cast.
            var newObject = new TDerived();
            collection.Add(newObject);
            return newObject;
        }

        /// <summary>
        /// Inserts a new object to a list and returns it.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="index">The index.</param>
        /// <typeparam name="T">The type of object to insert.</typeparam>
        /// <returns>The new object.</returns>
        public static T InsertNew<T>(this IList<T> list, int index) where T : new()
        {
            var newObject = new T();
            // The index must be in 0..Count. Outside that range Insert throws, and the new object
            // is dropped without being stored anywhere.
            list.Insert(index, newObject);
            return newObject;
        }

        /// <summary>
        /// Inserts a new derived type into a containing list and returns it.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="index">The index.</param>
        /// <typeparam name="TDerived">The derived type to insert.</typeparam>
        /// <typeparam name="TBase">The containing type.</typeparam>
        /// <returns>The new object.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Needed")]
        public static TDerived InsertNew<TDerived, TBase>(this IList<TBase> list, int index) where TDerived : TBase, new()
        {
            // The same index rule applies here: 0..Count inclusive, and an index equal to Count
            // appends.
            var newObject = new TDerived();
            list.Insert(index, newObject);
            return newObject;
        }

        /// <summary>
        /// Repeatedly adds an enumerable of items to a stack.
        /// </summary>
        /// <param name="stack">The stack on which to operate.</param>
        /// <param name="range">The items to add.</param>
        /// <typeparam name="T">The type of items in the stack.</typeparam>
        public static void PushRange<T>(this Stack<T> stack, IEnumerable<T> range)
        {
            // Items are pushed in enumeration order, so the last item ends up on top. Pushing
            // 1,2,3 means Pop yields 3 first.
            foreach (var item in range)
                stack.Push(item);
        }
    }
}
