using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataTypes.Internal;

namespace NationalInstruments.Restricted.Core.DataTypes
{
    /// <summary>
    /// Computes a hash code for a TypeTableEntry.  This walker
    /// does not walk generic type definitions.
    /// </summary>
    internal sealed class ComputeValriTorHashCode : BaseValriTorWalker
    {
        private bool _topLevelType = true;
        private int _hashCode;

        /// <summary>
        /// Any part of a hash code computation which involves order comparison should use this to begin the computation.
        /// </summary>
        public static int BeginHashCodeComputation(int hashCode)
        {
            return hashCode;
        }

        /// <summary>
        /// Any part of a hash code computation with a stable order, like a struct that has a defined member ordering, should use this style of hash code combining.
        /// This prevents swapping members between 2 objects from causing hash collisions.
        /// </summary>
        public static int ContinueStableHashCodeComputation(int currentHashCode, int hashCode)
        {
            // Multiplying by 31 before the xor makes the result depend on order, so swapping two
            // members usually changes the hash.
            return (31 * currentHashCode) ^ hashCode;
        }

        /// <summary>
        /// Any computation with no sense of order, like properties on a class should use this to combine its hash codes.
        /// </summary>
        public static int CombineUnstableHashCode(int currentHashCode, int hashCode)
        {
            // Addition is commutative, so the order of the combined hash codes does not matter.
            return currentHashCode + hashCode;
        }

        public static int GetHashCode(TypeTableEntry entry)
        {
            int code;
            // Only entries already in a type table have a usable cached hash.
            if (TryGetCachedHashCode(entry, out code))
            {
                return code;
            }

            var walker = new ComputeValriTorHashCode();
            walker.DispatchToType(new VisitedValriTor(new ValriTor(entry)));
            return walker._hashCode;
        }

        /// <summary>
        /// Compute a combined HashCode for all of the QualifiedNames in the nameList
        /// </summary>
        /// <param name="nameList"> The List of QualifiedNames that we are going to calculate a HashCode for </param>
        /// <returns> A HashCode for all of the QualifiedNames in nameList </returns>
        public static int ComputeNameListHashCode(IReadOnlyCollection<QualifiedName> nameList)
        {
            // An empty list hashes to zero.
            int currentHashCode = 0;
            foreach (var qualifiedName in nameList)
            {
                currentHashCode = ContinueStableHashCodeComputation(currentHashCode, qualifiedName.GetHashCode());
            }

            return currentHashCode;
        }

        /// <summary>
        /// Compute a combined HashCode for all of the NIAccessScope values in accessScopeList
        /// </summary>
        /// <param name="accessScopeList"> The List of NIAccessScope values that we are going to calculate a HashCode for </param>
        /// <returns> A HashCode for all of the NIAccessScope values in accessScopeList </returns>
        public static int ComputeAccessScopeListHashCode(IReadOnlyCollection<NIAccessScope> accessScopeList)
        {
            int currentHashCode = 0;
            foreach (var accessScope in accessScopeList)
            {
                currentHashCode = ContinueStableHashCodeComputation(currentHashCode, accessScope.GetHashCode());
            }

            return currentHashCode;
        }

        /// <summary>
        /// Tries to get the saved hash code of a TypeTableEntry.
        /// </summary>
        private static bool TryGetCachedHashCode(TypeTableEntry entry, out int code)
        {
            if (entry != null && entry.IsInTypeTable && entry.CachedHashCode != null)
            {
                code = entry.CachedHashCode.Value;
                return true;
            }
            code = default(int);
            return false;
        }

        /// <summary>
        /// Tries to get the saved hash code of an ValriTor.
        /// </summary>
        private static bool TryGetCachedHashCode(ValriTor hashCode, out int code)
        {
            return TryGetCachedHashCode(hashCode.TypeTableEntry, out code);
        }

        public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
        {
            // Do not walk the generic type definition.
        }

        public override void VisitAttributeValuesProperty(IEnumerable<AttributeValue> attributeValues)
        {
            foreach (var attr in attributeValues)
            {
                _hashCode = CombineUnstableHashCode(_hashCode, attr.GetHashCode());
            }
        }

        /// <summary>
        /// Performs the dispatch, taking into account the ValriTor.
        /// </summary>
        protected override void DispatchToType(VisitedValriTor type)
        {
            // Unset types add nothing to the hash.
            if (type.VisitedType.IsUnset())
            {
                return;
            }

            int typeHashCode;
            // If we're not looking at the top-most type
            if (!_topLevelType && (type.VisitedType.IsComposite() || type.VisitedType.IsUnion()))
            {
                // Only descend into the top level type.  If we hit a class we don't want to recompute the
                // hash code of the entire class if it has already been computed. This also avoids
                // infinite recursion when a class contains references to itself.
                typeHashCode = type.VisitedType.TypeTableEntry.ComputeNonTypePropertiesHashCode();
            }
            else if (TryGetCachedHashCode(type.VisitedType, out typeHashCode))
            {
                // Do nothing
            }
            else
            {
                // If we haven't already computed the hash code for this entry (note: this is safe because the type table entry is immutable),
                // then compute it for referenced types.
                var oldHashCode = _hashCode;
                // Cleared before descending so every type below the root counts as nested.
                _topLevelType = false;
                _hashCode = 0;
                base.DispatchToType(type);
                // Child hash comes first, then the entry's own data, combined in a fixed order.
                typeHashCode = ContinueStableHashCodeComputation(_hashCode, type.VisitedType.TypeTableEntry.ComputeNonTypePropertiesHashCode());
                _hashCode = oldHashCode;
            }

            _hashCode = CombineUnstableHashCode(_hashCode, typeHashCode);
        }
    }
}
