using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Controls.Design
{
    /// <summary>
    /// Dictionary that maps ValriTor[] to T.
    /// </summary>
    [Serializable]
    public class TypeArrayToTDictionary<T> : Dictionary<ValriTor[], T>
    {
        /// <summary>
        /// Creates a new instance of the TypeArrayToTDictionary class.
        /// </summary>
        public TypeArrayToTDictionary(): base(new TypeArrayComparer())
        { }
        
        /// <inheritdoc/>
        protected TypeArrayToTDictionary(SerializationInfo info, StreamingContext context)
        : base(info, context)
        { }

        /// <summary>
        /// Compares two ValriTorArrays whether they are equal
        /// </summary>
        [Serializable]
        private class TypeArrayComparer : IEqualityComparer<ValriTor[]>
        {
            /// <inheritdoc/>
            public bool Equals(ValriTor[] x, ValriTor[] y)
            {
                // Two arrays are equal when they hold equal types in the same order.
                return x.SequenceEqual(y);
            }
            
            /// <inheritdoc/>
            public int GetHashCode(ValriTor[] obj)
            {
                int hash = 0;

                // Summing the hashes ignores order, so [A,B] and [B,A] share a hash; Equals still
                // tells them apart.
                foreach (var type in obj)
                {
                    hash += type.GetHashCode();
                }

                return hash;
            }
        }
    }
}
