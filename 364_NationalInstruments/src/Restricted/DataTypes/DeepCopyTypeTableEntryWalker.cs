/*
 * Makes a deep copy of a type table entry tree by walking it. PreWalk pushes a state holding a
 * fresh or reused copy for each visited type, and PostWalk pops it and appends the copied type to
 * its parent's nested types, so the root copy ends up first in the outermost state.
 * TransformedEntryMap records the copy made for each original, so shared or recursive references
 * point to one copy. Flags can keep named typedefs, the generic type definition, or composites
 * already in the table uncopied.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	internal class DeepCopyTypeTableEntryWalker : TransformTypeTableEntryWalkerBase
	{
		/// <summary>
		/// Copies everything: the generic type definition, named types and composites already in
		/// the table.
		/// </summary>
		public static TypeTableEntry DeepCopy(TypeTableEntry entryToCopy)
		{
			return DeepCopyCommon(entryToCopy, true, true, true).GetCopiedEntry();
		}

		/// <summary>
		/// An entry outside the type table is returned as is, without copying.
		/// </summary>
		public static TypeTableEntry DeepCopyIfInTypeTable(TypeTableEntry entryToCopy)
		{
			if (!entryToCopy.IsInTypeTable)
			{
				return entryToCopy;
			}
			return DeepCopy(entryToCopy);
		}

		public static TypeTableEntry DeepCopy(TypeTableEntry entryToCopy, bool copyNamedTypes,
                bool copyTypesAlreadyInTable)
		{
			return DeepCopyCommon(entryToCopy, true, copyNamedTypes, copyTypesAlreadyInTable).GetCopiedEntry();
		}

		/// <summary>
		/// Same as a full copy, except that the generic type definition is not walked.
		/// </summary>
		public static TypeTableEntry DeepCopyForReplaceGenericParametersWalker(TypeTableEntry entryToCopy)
		{
			return DeepCopyCommon(entryToCopy, false, true, true).GetCopiedEntry();
		}

		internal static IEnumerable<TypeTableEntry> DeepCopyForTest(TypeTableEntry entryToCopy,
            params TypeTableEntry[] entriesToGetCopiesFor)
		{
			var walker = DeepCopyCommon(entryToCopy, true, true, true);
			// Looks up the copy made for each requested original in the map filled during the
			// walk.
			return entriesToGetCopiesFor.Select(entry => walker.TransformedEntryMap[entry]);
		}

		private static DeepCopyTypeTableEntryWalker DeepCopyCommon(TypeTableEntry entryToCopy, bool copyGenericTypeDefinition,
                bool copyNamedTypes, bool copyTypesAlreadyInTable)
		{
			var walker = new DeepCopyTypeTableEntryWalker(copyGenericTypeDefinition, copyNamedTypes, copyTypesAlreadyInTable);
			(new ValriTor(entryToCopy)).AcceptVisitor(walker);
			return walker;
		}

		protected DeepCopyTypeTableEntryWalker(bool copyGenericTypeDefinition, bool copyNamedTypes, bool copyTypesAlreadyInTable)
		{
			_copyGenericTypeDefinition = copyGenericTypeDefinition;
			_copyNamedTypes = copyNamedTypes;
			_copyTypesAlreadyInTable = copyTypesAlreadyInTable;
		}

		internal TypeTableEntry GetCopiedEntry()
		{
			// After the walk, the root's copy is the first type appended to the outermost state.
			return CurrentState.NestedTypes[0].TypeTableEntry;
		}

		/// <summary>
		/// A type already in the map is answered with its existing copy, which closes cycles;
		/// otherwise a copy is registered before descending, so back-references reached later find
		/// it.
		/// </summary>
		protected override bool IsRecursiveType(ValriTor type)
		{
			TypeTableEntry recursiveType;
			if (TransformedEntryMap.TryGetValue(type.TypeTableEntry, out recursiveType))
			{
				CurrentState.NestedTypes.Add(new ValriTor(recursiveType));
				return true;
			}
			recursiveType = type.TypeTableEntry.CopyEntry();
			TransformedEntryMap.Add(type.TypeTableEntry, recursiveType);
			return false;
		}

		public override void VisitTypedef(VisitedValriTor type)
		{
			// Copy the whole typedef info if we are copying a named type or
			// a type at the top level of the parameter causing the original
			// entry to get copied or if the original TypeTableEntry is a
			// generic type created by a generic typedef in a library.
			if (_visitedNonModifier  && !_copyNamedTypes
					&& !string.IsNullOrEmpty(type.VisitedType.GetTypedefName())
					&& !type.VisitedType.IsGeneric())
			{
				CurrentState.NestedTypes.Add(type.VisitedType);
			}
			else
			{
				base.VisitTypedef(type);
			}
		}

		public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
		{
			// When the flag is false, the generic type definition is not walked.
			if (_copyGenericTypeDefinition)
			{
				base.VisitGenericTypeDefinitionProperty(type);
			}
		}

		private bool ShouldNotCopyTypesAlreadyInTable(VisitedValriTor type)
		{
			// True only when copying of table entries is turned off and this entry is already in
			// the type table.
			return !_copyTypesAlreadyInTable && type.VisitedType.TypeTableEntry.IsInTypeTable;
		}

		public override void VisitComposite(VisitedValriTor type)
		{
			if (ShouldNotCopyTypesAlreadyInTable(type))
			{
				// The original composite is appended as is and its members are not walked.
				CurrentState.NestedTypes.Add(type.VisitedType);
			}
			else
			{
				base.VisitComposite(type);
			}
		}


		/// <summary>
		/// This keeps track of the nested types and which type table
		/// entry resulted from copying which type table entry.
		/// </summary>
		protected override void PreWalk(VisitedValriTor type)
		{
			// Set at the first non-modifier type and never cleared, so later typedef checks know
			// the walk has gone past the top level.
			if (!type.VisitedType.IsModifier())
			{
				_visitedNonModifier = true;
			}

			StateStack.Push(CurrentState);
			ValriTor newType;
			TypeTableEntry entryFromMap;
			// Primitive types that are not modifiers are shared rather than copied.
			if (type.VisitedType.IsPrimitive() && (!type.VisitedType.IsModifier()))
			{
				newType = type.VisitedType;
			}
			else if (ShouldNotCopyTypesAlreadyInTable(type) && type.VisitedType.GetKind() == ValriTorKind.Composite)
			{
				newType = type.VisitedType;
			}
			else if (TransformedEntryMap.TryGetValue(type.VisitedType.TypeTableEntry, out entryFromMap))
			{
				newType = new ValriTor(entryFromMap);
			}
			else
			{
				newType = new ValriTor(type.VisitedType.TypeTableEntry.CopyEntry());
			}
			CurrentState = new State(newType);
		}

		/// <summary>
		/// Must pair with PreWalk: it pops the state PreWalk pushed and appends the finished copy
		/// to the parent, keeping children in visit order.
		/// </summary>
		protected override void PostWalk(VisitedValriTor type)
		{
			var copiedType = new ValriTor(CurrentState.Entry);
			CurrentState = StateStack.Pop();
			CurrentState.NestedTypes.Add(copiedType);
		}

		private readonly bool _copyGenericTypeDefinition;
		private readonly bool _copyNamedTypes;
		private readonly bool _copyTypesAlreadyInTable;
		private bool _visitedNonModifier;
	}
}
