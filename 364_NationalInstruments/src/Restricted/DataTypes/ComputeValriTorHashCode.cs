/*
 * Computes a hash code for a type table entry by walking its type tree. Each nested type gets its
 * own hash, built from its structure and its non-type properties, and that hash is added into its
 * parent's running total. Entries already in the type table that have a cached hash code are not
 * walked again. Class, interface and union types below the top level contribute only their
 * properties and are not walked. Static helpers combine hashes in either order-sensitive or
 * order-insensitive form for callers that build hashes by hand.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	internal sealed class ComputeValriTorHashCode : BaseValriTorWalker
	{
		private int _hashCode;

		/// <summary>
		/// Starts an ordered hashCode computation.
		/// </summary>
		/// <param name="hashCode">initial hashCode value</param>
		/// <returns>the resulting current hashCode value</returns>
		public static int BeginHashCodeComputation(int hashCode)
		{
			// Returns its argument unchanged; it marks the start of a chain of stable combines.
			return hashCode;
		}

		/// <summary>
		/// If hashCode operations need to be performed in order it must use this hashCode
		/// computation.
		/// </summary>
		/// <param name="currentHashCode">current hashCode value</param>
		/// <param name="hashCode">another hashCode value</param>
		/// <returns>the resulting current hashCode value</returns>
		public static int ContinueStableHashCodeComputation(int currentHashCode, int hashCode)
		{
			// Multiplication binds tighter than XOR, so this is (31*current)^hash, and order
			// matters: current 2 and hash 5 give 62^5 = 59.
			return 31*currentHashCode ^ hashCode;
		}

		/// <summary>
		/// Used to combine partal hash codes computed while walking the type tree.
		/// </summary>
		/// <param name="currentHashCode">current hashCode value</param>
		/// <param name="hashCode">another hashCode value</param>
		/// <returns>the resulting current hashCode value</returns>
		public static int CombineUnstableHashCode(int currentHashCode, int hashCode)
		{
			// Plain addition, so the result does not depend on the order in which sibling hashes
			// arrive.
			return currentHashCode + hashCode;
		}

		public static int GetHashCode(TypeTableEntry entry)
		{
			int hashCode;
			// A cached value is used only for entries in the type table; any other entry is walked
			// every time.
			if(TryGetCachedHashCode(entry, out hashCode))
			{
				return hashCode;
			}
			var walker = new ComputeValriTorHashCode();
			walker.DispatchToType(new VisitedValriTor(new ValriTor(entry)));
			return walker._hashCode;
		}

		public static int ComputeNameListHashCode(IReadOnlyCollection<QualifiedName> nameList)
		{
			// An empty list yields 0; names combine in enumeration order, so reordering the list
			// changes the hash.
			int hashCode = 0;
			foreach (var friend in nameList)
			{
				hashCode = ContinueStableHashCodeComputation(hashCode, friend.GetHashCode());
			}
			return hashCode;
		}

		public static int ComputeAccessScopeListHashCode(IReadOnlyCollection<NIAccessScope> accessScopeList)
		{
			var hashCode = 0;
			foreach (var friend in accessScopeList)
			{
				hashCode = ContinueStableHashCodeComputation(hashCode, friend.GetHashCode());
			}
			return hashCode;
		}

		public static int ComputeFunctionNameListHashCode(IReadOnlyCollection<string> nameList)
		{
			var hashCode = 0;
			foreach (var friend in nameList)
			{
				hashCode = ContinueStableHashCodeComputation(hashCode, friend.GetHashCode());
			}
			return hashCode;
		}

		private static bool TryGetCachedHashCode(TypeTableEntry entry, out int code)
		{
			if (entry != null && entry.IsInTypeTable)
			{
				if(entry.CachedHashCode.HasValue)
				{
					code = entry.CachedHashCode.Value;
					return true;
				}
			}
			code = 0;
			return false;
		}

		private static bool TryGetCachedHashCode(ValriTor hashCode, out int code)
		{
			return TryGetCachedHashCode(hashCode.TypeTableEntry, out code);
		}

		/// <summary>
		/// Left empty, so the generic type definition adds nothing to the hash.
		/// </summary>
		public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
		{
		}

		/// <summary>
		/// Attribute values are added order-insensitively, so the same values in another order hash
		/// the same.
		/// </summary>
		public override void VisitAttributeValuesProperty(IEnumerable<AttributeValue> attributeValues)
		{
			foreach (var key in attributeValues)
			{
				_hashCode = CombineUnstableHashCode(_hashCode, key.GetHashCode());
			}
		}

		protected override void DispatchToType(VisitedValriTor type)
		{
			// An unset type contributes nothing.
			if (type.VisitedType.IsUnset())
			{
				return;
			}
			int hashCodeToCombine;
			// Below the top level, classes, interfaces and unions hash only their own properties
			// and their members are not walked; the top-level type is always walked in full.
			if (!_topLevelType && ShouldComputeHashCodeForPropertiesOnly(type))
			{
				hashCodeToCombine = type.VisitedType.TypeTableEntry.ComputeNonTypePropertiesHashCode();
			}
			else if (!TryGetCachedHashCode(type.VisitedType, out hashCodeToCombine))
			{
				// The running total is saved and reset to 0 so that this child's hash is built
				// alone, then restored before the child is added in.
				var savedHashCode = _hashCode;
				// Only the first dispatched type counts as top level; every nested type after it
				// is treated as nested.
				_topLevelType = false;
				_hashCode = 0;
				base.DispatchToType(type);

				// The child hash is its walked structure followed by its own properties, joined
				// through the order-sensitive step.
				hashCodeToCombine = ContinueStableHashCodeComputation(_hashCode,
				                                                      type.VisitedType.TypeTableEntry.
				                                                      ComputeNonTypePropertiesHashCode());
				_hashCode = savedHashCode;
			}
			// Each child, whether computed, cached or properties-only, is added into the parent's
			// total.
			_hashCode = CombineUnstableHashCode(_hashCode, hashCodeToCombine);	
		}

		private bool ShouldComputeHashCodeForPropertiesOnly(VisitedValriTor type)
		{
			// A type counts as properties-only when it is a class, an interface or a union.
			return ( type.VisitedType.IsClassOrInterface() || type.VisitedType.IsUnion() );
		}

		private bool _topLevelType = true;
	}
}
