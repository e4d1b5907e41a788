using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// This class can be used to compare two objects field by field instead of strictly by references for reference types.
    /// This will not handle circular references.
    /// </summary>
    /// <remarks>
    /// This comparer will go down all the fields of the object including fields that are not public. 
    /// Only use where needed.
    /// </remarks>
    public class DeepObjectComparer : IEqualityComparer<object>
    {
        /// <summary>
        /// Compares two objects field by field instead of strictly by references for reference types.
        /// </summary>
        /// <remarks>
        /// This is useful when you are comparing a potentially complex classes in which you want custom comparison logic.
        /// Warning: This will not handle circular references.
        /// This method will go down all the fields of the object including fields that are not public.
        /// Be sure to throw an exception in your object comparison if you are dealing with references you cannot compare!
        /// Only use where needed.
        /// </remarks>
        /// <param name="x">The first object.</param>
        /// <param name="y">The second object to compare to.</param>
        /// <returns>Returns true if the objects are deeply equal and false if not.</returns>
        public bool Equals(object x, object y)
        {
            // Reference equality also covers both being null. Boxed value types are never the same
            // reference, so they fall through to the checks below.
            if (x == y)
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }

            var typeOfSomeObject = x.GetType();
            // Objects of different runtime types are always unequal, even when their fields match.
            if (typeOfSomeObject != y.GetType())
            {
                return false;
            }
            // User-defined structs are compared field by field, including private fields,
            // recursing through this comparer. Primitives and enums use their own Equals.
            if (typeOfSomeObject.IsValueType && !typeOfSomeObject.IsPrimitive && !typeOfSomeObject.IsEnum)
            {
                return typeOfSomeObject
                    .GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                    .All(field => this.Equals(field.GetValue(x), field.GetValue(y)));
            }
            // Strings are IEnumerable, so they are compared character by character here. Reference
            // types that are not sequences fall to their own Equals rather than being compared by
            // field.
            if (x is IEnumerable)
            {
                var firstObject = x as IEnumerable;
                var secondObject = y as IEnumerable;
                // Sequences are compared in order using this comparer for each item, which
                // supports nested collections.
                return firstObject.SequenceEqual(secondObject, this);
            }
            return x.Equals(y);
        }
        
        /// <summary>
        /// Gets the object hashcode.
        /// </summary>
        /// <param name="obj">The object to get the hashcode for.</param>
        /// <returns>The hashcode for the object</returns>
        public int GetHashCode(object obj)
        {
            if (obj == null)
            {
                return EqualityComparer<object>.Default.GetHashCode(obj);
            }
            // Sequences are checked before structs here, the reverse of the order in Equals. A
            // struct that implements IEnumerable is therefore hashed as a sequence but compared by
            // field.
            if (obj is IEnumerable)
            {
                return (obj as IEnumerable).GetSequenceHashCode(this);
            }
            var typeOfSomeObject = obj.GetType();
            if (typeOfSomeObject.IsValueType && !typeOfSomeObject.IsPrimitive && !typeOfSomeObject.IsEnum)
            {
                return typeOfSomeObject
                    .GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                    .Aggregate(-2043608133, (total, item) => (total * -1521134295) + this.GetHashCode(item.GetValue(obj)));
            }
            return obj.GetHashCode();
        }
    }
}
