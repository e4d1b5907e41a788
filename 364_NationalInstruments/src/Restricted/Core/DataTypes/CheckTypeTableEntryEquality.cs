/*
 * Decides whether two type table entries describe the same type by walking both type graphs side
 * by side. A single _equal flag starts true; any mismatch in kind, property item count, non-type
 * properties or attribute values clears it, and every later step returns early once it is false. A
 * pair map stops endless recursion on self-referencing types, and an optional
 * PreviousCheckTypeEqualityResults carries results across calls. Within a walk only failures are
 * recorded for inner pairs, while CheckEquality records the final result for the top pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DataTypes.Internal;

namespace NationalInstruments.Restricted.Core.DataTypes
{
    /// <summary>
    /// Checks the equality of two <see cref="TypeTableEntry"/>s.
    /// </summary>
    internal class CheckTypeTableEntryEquality : KindBasedDualValriTorWalker
    {
        private readonly PreviousCheckTypeEqualityResults _previousResults;

        // Map type 1 entry => List of type 2 entries to prevent infinite recursion
        private readonly TypeTableEntryMap<List<TypeTableEntry>> _set = new TypeTableEntryMap<List<TypeTableEntry>>();
        private bool _equal = true;

        private CheckTypeTableEntryEquality(PreviousCheckTypeEqualityResults previousResults)
        {
            _previousResults = previousResults;
        }

        public static bool CheckEquality(TypeTableEntry entry1, TypeTableEntry entry2)
        {
            return CheckEquality(entry1, entry2, null);
        }

        /// <summary>
        /// A null on either side returns false and records nothing in previousResults.
        /// </summary>
        public static bool CheckEquality(TypeTableEntry entry1, TypeTableEntry entry2, PreviousCheckTypeEqualityResults previousResults)
        {
            if (entry1 == null || entry2 == null)
            {
                return false;
            }

            var walker = new CheckTypeTableEntryEquality(previousResults);
            walker.BeginWalk(new ValriTor(entry1), new ValriTor(entry2));

            if (previousResults != null)
            {
                // The top-level pair is recorded whether it is equal or not. Inner pairs are
                // recorded only when unequal, in Dispatch.
                previousResults.AddResult(entry1, entry2, walker._equal);
            }

            return walker._equal;
        }

        protected override void Dispatch(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Identical entries are equal without further work. Once a mismatch has been found,
            // later pairs are skipped.
            if (!_equal || object.ReferenceEquals(type1.VisitedType.TypeTableEntry, type2.VisitedType.TypeTableEntry))
            {
                return;
            }

            // An unset type never equals anything, not even another unset type, unless both share
            // the same entry (caught by the reference check above).
            if (type1.VisitedType.IsUnset() || type2.VisitedType.IsUnset())
            {
                _equal = false;
                return;
            }

            bool previousResult;
            // A stored result for this exact ordered pair replaces the comparison. It sets _equal
            // directly, so a stored true can also overwrite the flag.
            if (TryGetPreviousResult(type1.VisitedType, type2.VisitedType, out previousResult))
            {
                _equal = previousResult;
                return;
            }

            // The entries' own properties are compared first; if they differ, the nested types are
            // not visited at all.
            _equal = type1.VisitedType.TypeTableEntry.CheckNonTypePropertiesEqual(type2.VisitedType.TypeTableEntry);
            if (_equal)
            {
                // Only recurse if the top type is equal since it could be recursive
                base.Dispatch(type1, type2);
            }

            if (!_equal)
            {
                // Only a false result is saved for an inner pair. A true result for an inner pair
                // can depend on a recursive pair that is assumed equal while it is still being
                // checked, so it is not saved.
                SetResult(type1.VisitedType, type2.VisitedType, _equal);
            }
        }

        #region ITypeVisitor overrides

        public override void VisitDualPropertyItemsCountMismatch(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            _equal = false;
        }

        public override void VisitDualKindMismatch(VisitedValriTor type1, VisitedValriTor type2)
        {
            _equal = false;
        }

        protected override bool ShouldContinueIteratingOverPropertyItems(ValriTor type1, ValriTor type2)
        {
            // This is necessary, otherwise once we've already determined
            // that the 2 types are not equal, we'll continue walking over all of the property items.
            // This isn't a problem for correctness, but if this is a recursive type, it can cause
            // things to take much longer than they need to.
            return _equal;
        }

        public override void VisitDualAttributeValuesProperty(IEnumerable<AttributeValue> attributeValues1, IEnumerable<AttributeValue> attributeValues2)
        {
            if (!_equal)
            {
                return;
            }

            // Count() enumerates both sequences. The values are then compared in order, so [a, b]
            // and [b, a] are unequal unless a.Equals(b) holds.
            _equal = attributeValues1.Count() == attributeValues2.Count();
            if (_equal)
            {
                foreach (var item in EnumerableHelper.Zip(attributeValues1, attributeValues2))
                {
                    _equal = item.Key.Equals(item.Value);
                    if (!_equal)
                    {
                        return;
                    }
                }
            }
        }

        #endregion ITypeVisitor overrides

        #region IDualValriTorWalker Members
        /// <summary>
        /// Returns true the second time the same pair is reached, where type2 is matched by
        /// reference among the entries already paired with type1. A revisit leaves _equal
        /// unchanged, so a cycle that has produced no mismatch so far counts as equal.
        /// </summary>
        protected override bool IsRecursiveTypeDual(ValriTor type1, ValriTor type2)
        {
            List<TypeTableEntry> seen;
            if (!_set.TryGetValue(type1.TypeTableEntry, out seen))
            {
                seen = new List<TypeTableEntry>();
                _set[type1.TypeTableEntry] = seen;
            }

            if (seen.Any(e => object.ReferenceEquals(e, type2.TypeTableEntry)))
            {
                return true;
            }

            seen.Add(type2.TypeTableEntry);
            return false;
        }
        #endregion

        private bool TryGetPreviousResult(ValriTor type1, ValriTor type2, out bool previousResult)
        {
            if (_previousResults == null)
            {
                previousResult = false;
                return false;
            }

            return _previousResults.TryGetCompareResult(type1.TypeTableEntry, type2.TypeTableEntry, out previousResult);
        }

        private void SetResult(ValriTor type1, ValriTor type2, bool result)
        {
            if (_previousResults != null)
            {
                _previousResults.AddResult(type1.TypeTableEntry, type2.TypeTableEntry, result);
            }
        }
    }

    /// <summary>
    /// A two-level map from the first entry to the second entry to a bool. Lookups are directional:
    /// a stored (A, B) result does not answer (B, A).
    /// </summary>
    internal class PreviousCheckTypeEqualityResults
    {
        private readonly TypeTableEntryMap<TypeTableEntryMap<bool>> _map = new TypeTableEntryMap<TypeTableEntryMap<bool>>();

        public bool TryGetCompareResult(TypeTableEntry type1, TypeTableEntry type2, out bool result)
        {
            result = false;

            TypeTableEntryMap<bool> dictionary;
            // result stays false whenever either level of the map has no entry.
            return _map.TryGetValue(type1, out dictionary) && dictionary.TryGetValue(type2, out result);
        }

        public void AddResult(TypeTableEntry type1, TypeTableEntry type2, bool result)
        {
            TypeTableEntryMap<bool> dictionary;
            if (!_map.TryGetValue(type1, out dictionary))
            {
                dictionary = new TypeTableEntryMap<bool>();
                _map.Add(type1, dictionary);
            }

            // Just do =, since we don't care if it's been added before.
            dictionary[type2] = result;
        }
    }
}
