using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Dictionary whose key is an array of types; two keys are equal when they hold the same types in the same order.
    /// </summary>
    public class TypeArrayToTDictionary<T> : Dictionary<Type[], T>
    {        
        /// <summary>
        /// Compares type arrays element by element
        /// </summary>
        private class TypeArrayComparer : IEqualityComparer<Type[]>
        {
            /// <inheritdoc />
            public bool Equals(Type[] x, Type[] y)
            {
                // Order matters: {int, string} and {string, int} are different keys. Throws if
                // either array is null.
                return x.SequenceEqual(y);
            }

            /// <inheritdoc />
            public int GetHashCode(Type[] obj)
            {
                // The sum ignores order, so reordered arrays share a hash code; Equals then tells
                // them apart.
                int hashCode = 0;
                foreach (Type TypeNode in obj)
                {
                    // Integer addition may overflow and wrap in an unchecked context, which still
                    // gives a usable hash.
                    hashCode += TypeNode.GetHashCode();
                }
                return hashCode;
            }
        }

        /// <summary>
        /// Initializes a new instance of the TypeArrayToTDictionary class
        /// </summary>
        public TypeArrayToTDictionary() : base(new TypeArrayComparer())
        {            
        }
    }
}
