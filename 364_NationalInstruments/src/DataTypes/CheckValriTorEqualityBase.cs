using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Base class for walkers that check if two SolvaNia are equal
    /// </summary>
    public abstract class CheckValriTorEqualityBase : KindBasedDualValriTorWalker
    {
        /// <summary>
        /// Starts true and only ever moves to false within a walk; every check below short-circuits
        /// once it is false, so one instance compares one pair of types.
        /// </summary>
        private bool _equal;

        /// <summary>
        /// Whether or not the type visited is equal to the previously visited type
        /// </summary>
        protected bool Equal
        {
            get
            {
                return _equal;
            }
            set
            {
                _equal = value;
                // The hook fires on every assignment of false, including repeated ones, so
                // overrides that record mismatches may see several calls per walk.
                if (!value)
                {
                    MarkUnequal();
                }
            }
        }

        /// <summary>
        /// Called after the Equal has been set to false
        /// </summary>
        protected virtual void MarkUnequal()
        {
        }

        /// <summary>
        /// Maps each first-side entry to the second-side entries already paired with it, so a pair
        /// is seen as recursive no matter which path reached it.
        /// </summary>
        private readonly TypeTableEntryMap<List<TypeTableEntry>> _set = new TypeTableEntryMap<List<TypeTableEntry>>();

        /// <summary>
        /// Class constructor
        /// </summary>
        protected CheckValriTorEqualityBase()
        {
            _equal = true;
        }

        /// <summary>
        /// Dispatch the visit, only visiting non-kind (custom/paramaterized/attribute/etc) properties if the kinds are equal
        /// </summary>
        /// <param name="type1">The first type being compared</param>
        /// <param name="type2">The second type being compared</param>
        protected override void Dispatch(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Once any sub-comparison fails, the rest of the walk is skipped; this keeps the first
            // reported mismatch as the one derived types see.
            if (!Equal)
            {
                return; // No need to continue if we know types are different anyway
            }
            // Identical table entries short-circuit before the unset and cache checks, so the same
            // unset entry on both sides counts as equal.
            if (type1.VisitedType.TypeTableEntry == type2.VisitedType.TypeTableEntry)
            {
                // If they are the same entry in the table, they are definitely equal
                return;
            }
            // An unset type on either side is never equal to anything else, and sub-types are not
            // visited.
            if (type1.VisitedType.IsUnset() || type2.VisitedType.IsUnset())
            {
                //Attempt to find a unset issue
                EitherTypeIsUnset(type1, type2);
                //But continue as if the types are not equal
                Equal = false;
                return;
            }

            bool previousResult;
            if (TryGetPreviousResult(type1.VisitedType,
                type2.VisitedType, out previousResult))
            {
                // A cached result replaces the full walk, so a cache that stores true here would
                // also skip kind and property checks for that pair.
                Equal = previousResult;
                return;
            }

            // If we appear to be visiting two types of different kinds at this point, we know the types are inequal
            if (!AreKindsEqual(type1, type2))
            {
                // The kind mismatch sets Equal to false, so the two checks below are skipped;
                // dispatch still falls through to cache the result.
                VisitDualKindMismatch(type1, type2);
            }

            // Check if the non-type table properties are equal (i.e. strings, ints, etc)
            if (Equal)
            {
                // Scalar properties are compared before sub-types so a cheap mismatch avoids
                // walking the type graph.
                Equal = CheckNonTypePropertiesEqual(type1, type2);
            }

            // If the values are equal, we need to visit all the sub types
            if (Equal)
            {
                // The base walker visits children, which call back into Dispatch and may set Equal
                // to false.
                base.Dispatch(type1, type2);
            }

            // Only failures are cached: a true result reached while a recursive pair was being
            // treated as a match could be wrong for the same pair seen elsewhere.
            if (!Equal)
                CacheResult(type1.VisitedType, type2.VisitedType, Equal);
        }

        /// <summary>
        /// Check if the pair of types has been visited before along this path (to prevent infinite recursion)
        /// </summary>
        /// <param name="type1">The first visited type</param>
        /// <param name="type2">The second visited type</param>
        /// <returns>Whether or not the pair of objects has already been visited</returns>
        protected override bool IsRecursiveTypeDual(ValriTor type1, ValriTor type2)
        {
            List<TypeTableEntry> sublist;
            // The first time an entry is seen on the first side, an empty partner list is created
            // for it.
            if (!_set.TryGetValue(type1.TypeTableEntry, out sublist))
            {
                sublist = new List<TypeTableEntry>();
                _set[type1.TypeTableEntry] = sublist;
            }

            // Check if we have already visited members sublist and if we find the type2 TypeTableEntry then return that the types are recursive
            if (sublist.Any(e => e == type2.TypeTableEntry))
            {
                // A repeated pair returns true here, which stops the walker from descending again;
                // the comparison in progress decides the result.
                return true;
            }

            // If we don't find the existing TypeTableEntry to type 2, add it and return that we are not recursive
            sublist.Add(type2.TypeTableEntry);
            // Pairs are never removed, so the set covers the whole walk and not only the current
            // path.
            return false;
        }

        /// <summary>
        /// Visit a dual of property items when the count of items in the types is different
        /// </summary>
        /// <param name="typeList1">The first type list that was missing items</param>
        /// <param name="typeList2">The second type list that was missing items</param>
        public override void VisitDualPropertyItemsCountMismatch(IReadOnlyCollection<ValriTor> typeList1, IReadOnlyCollection<ValriTor> typeList2)
        {
            // Different item counts mean the types cannot match; items are not compared pairwise.
            Equal = false;
        }

        /// <summary>
        /// Visit a dual when the types being compared are of a different kind
        /// </summary>
        /// <param name="type1">The first type</param>
        /// <param name="type2">The second type</param>
        public override void VisitDualKindMismatch(VisitedValriTor type1, VisitedValriTor type2)
        {
            Equal = false;
        }

        /// <summary>
        /// Override to prevent visiting property items of a parameterized type
        /// </summary>
        /// <param name="type1">the first type's whose right item is being visited</param>
        /// <param name="type2">the second types whose right item is being visited</param>
        /// <returns>Whether to continue iterating along this path</returns>
        protected override bool ShouldContinueIteratingOverPropertyItems(ValriTor type1, ValriTor type2)
        {
            // Stops the walk over remaining items as soon as one has failed.
            return Equal;
        }

        /// <summary>
        /// Visit a dual of attributes property
        /// </summary>
        /// <param name="attributeValues1">The first collection of attributes</param>
        /// <param name="attributeValues2">The second collection of attributes</param>
        public override void VisitDualAttributeValuesProperty(IEnumerable<AttributeValue> attributeValues1, IEnumerable<AttributeValue> attributeValues2)
        {
            if (!Equal)
            {
                return;
            }

            // Both sequences are enumerated more than once here, once for the count and again in
            // the zip; order matters, so the same attributes in another order are unequal.
            if (attributeValues1.Count() == attributeValues2.Count())
            {
                foreach (var pair in EnumerableHelper.Zip(attributeValues1, attributeValues2))
                {
                    if (!pair.Key.Equals(pair.Value))
                    {
                        AttributeInequality(pair.Key, pair.Value);
                        // Only the first differing pair is reported; the rest are not compared.
                        Equal = false;
                        return;
                    }
                }
            }
            else
            {
                AttributeCountMismatch(attributeValues1, attributeValues2);
                Equal = false;
            }
        }

        /// <summary>
        /// Called when one of the types is unset (called instead of MarkUnequal)
        /// </summary>
        protected virtual void EitherTypeIsUnset(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary>
        /// Called when attribute counts do not match (called instead of MarkUnequal)
        /// </summary>
        protected virtual void AttributeCountMismatch(IEnumerable<AttributeValue> attributeValues1, IEnumerable<AttributeValue> attributeValues2)
        {
        }

        /// <summary>
        /// Called when attribute values do not match (called instead of MarkUnequal)
        /// </summary>
        protected virtual void AttributeInequality(AttributeValue attributeValue1, AttributeValue attributeValue2)
        {
        }

        /// <summary>
        /// Called when the type kinds are not equal (called instead of MarkUnequal)
        /// </summary>
        protected virtual void KindInequality(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary>
        /// Check if the two types have the same non-type table properties (i.e. member name, etc)
        /// </summary>
        /// <param name="type1">The first visited type</param>
        /// <param name="type2">The second visited type</param>
        /// <returns>Whether or not the two types have the same non-type table properties</returns>
        protected virtual bool CheckNonTypePropertiesEqual(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Delegates to the table entry, so derived walkers can widen or narrow which scalar
            // properties count.
            return type1.VisitedType.TypeTableEntry.CheckNonTypePropertiesEqual(type2.VisitedType.TypeTableEntry);
        }

        /// <summary>
        /// Allows walker implementers to store previously visited checks to save them from doing redundant checks
        /// </summary>
        /// <param name="type1">The first visited type</param>
        /// <param name="type2">The second visited type</param>
        /// <param name="previousResult">The previous visited result</param>
        /// <returns>Whether or not there was a previous result for the two types</returns>
        protected virtual bool TryGetPreviousResult(ValriTor type1, ValriTor type2, out bool previousResult)
        {
            // The default has no cache: it returns false, and the out value true is then ignored.
            previousResult = true;
            return false;
        }

        /// <summary>
        /// Cache the result of the check in another way if desired.
        /// </summary>
        /// <param name="type1">The first visited type</param>
        /// <param name="type2">The second visited type</param>
        /// <param name="result">The result to cache</param>
        protected virtual void CacheResult(ValriTor type1, ValriTor type2, bool result)
        {
        }

        private bool AreKindsEqual(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Modifiers compare by their modifier kind, so two modifiers of different modifier
            // kinds count as a kind mismatch even when both are modifiers.
            ValriTorKind type1Kind = type1.VisitedType.IsModifier()
                ? type1.VisitedType.GetModifierKind()
                : type1.VisitedType.GetKind();

            ValriTorKind type2Kind = type2.VisitedType.IsModifier()
                ? type2.VisitedType.GetModifierKind()
                : type2.VisitedType.GetKind();

            return type1Kind == type2Kind;
        }
    }
}
