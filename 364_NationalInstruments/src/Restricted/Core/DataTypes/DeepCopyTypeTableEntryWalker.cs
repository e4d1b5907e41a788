/*
 * Deep-copies a type table entry graph by walking it and rebuilding each node. PreWalk pushes the
 * current State and starts a new one around a copy of the visited node, and PostWalk pops it and
 * adds the finished copy to the parent's nested types. After the walk, the root copy is the first
 * nested type of the outermost state. TransformedEntryMap maps each original entry to its copy, so
 * shared or cyclic references point to a single copy. Options choose whether generic type
 * definitions are walked and whether nested named typedefs are copied or shared with the source.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DataTypes.Internal;

namespace NationalInstruments.Restricted.Core.DataTypes
{
    internal class DeepCopyTypeTableEntryWalker : TransformTypeTableEntryWalkerBase
    {
        #region Public APIs

        /// <summary>
        /// Copies everything, including generic type definitions and named types.
        /// </summary>
        public static TypeTableEntry DeepCopy(TypeTableEntry entryToCopy)
        {
            return DeepCopyCommon(entryToCopy, true, true).GetCopiedEntry();
        }

        /// <summary>
        /// Returns a deep copy only if the entryToCopy is already in a type table.
        /// This avoids creation of unreachable SolvaNia if we are in the special "destructed" state
        /// </summary>
        public static TypeTableEntry DeepCopyIfInTypeTable(TypeTableEntry entryToCopy)
        {
            // An entry that is not in a type table is returned as the same instance, not a copy.
            if (!entryToCopy.IsInTypeTable)
            {
                return entryToCopy;
            }

            return DeepCopy(entryToCopy);
        }

        public static TypeTableEntry DeepCopy(TypeTableEntry entryToCopy, bool copyNamedTypes)
        {
            return DeepCopyCommon(entryToCopy, true, copyNamedTypes).GetCopiedEntry();
        }

        public static TypeTableEntry DeepCopyForReplaceGenericParametersWalker(TypeTableEntry entryToCopy)
        {
            // Leaves out the generic type definition property, because
            // VisitGenericTypeDefinitionProperty skips it when that flag is false.
            return DeepCopyCommon(entryToCopy, copyGenericTypeDefinition: false, copyNamedTypes: true).GetCopiedEntry();
        }

        // This should only be used in tests!
        internal static System.Collections.Generic.IEnumerable<TypeTableEntry> DeepCopyForTest(TypeTableEntry entryToCopy, params TypeTableEntry[] entriesToGetCopiesFor)
        {
            var walker = DeepCopyCommon(entryToCopy, copyGenericTypeDefinition: true, copyNamedTypes: true);
            // Looks up the copies made for the given original entries. The lookup is lazy, so it
            // runs only when the result is enumerated.
            return entriesToGetCopiesFor.Select(entry => walker.TransformedEntryMap[entry]);
        }
        #endregion Public APIs

        #region Core deep copy implemenations

        /// <summary>
        /// Gets a deep copy of the given entry without adding it to the type table.
        /// </summary>
        private static DeepCopyTypeTableEntryWalker DeepCopyCommon(TypeTableEntry entryToCopy, bool copyGenericTypeDefinition, bool copyNamedTypes)
        {
            var walker = new DeepCopyTypeTableEntryWalker(copyGenericTypeDefinition, copyNamedTypes);
            var type = new ValriTor(entryToCopy);
            type.AcceptVisitor(walker);

            return walker;
        }

        #endregion Core deep copy implemenations

        #region DeepCopyTypeTableEntryWalker Implementation

        private readonly bool _copyGenericTypeDefinition;
        private readonly bool _copyNamedTypes;
        private bool _visitedNonModifier;

        protected DeepCopyTypeTableEntryWalker(bool copyGenericTypeDefinition, bool copyNamedTypes)
        {
            _copyGenericTypeDefinition = copyGenericTypeDefinition;
            _copyNamedTypes = copyNamedTypes;
        }

        internal TypeTableEntry GetCopiedEntry()
        {
            // PostWalk adds each finished copy to its parent's NestedTypes, so after the root is
            // popped its copy sits at index 0 of the outermost state.
            return CurrentState.NestedTypes[0].TypeTableEntry;
        }

        protected override bool IsRecursiveType(ValriTor type)
        {
            TypeTableEntry deepCopiedEntry;
            // An entry that already has a copy is a repeat or a cycle. Its existing copy is added
            // as a nested type and descent stops, so the copied graph keeps the same sharing and
            // cycles.
            if (TransformedEntryMap.TryGetValue(type.TypeTableEntry, out deepCopiedEntry))
            {
                CurrentState.NestedTypes.Add(new ValriTor(deepCopiedEntry));
                return true;
            }

            // The copy is registered before descending, so any reference back to this entry finds
            // it.
            deepCopiedEntry = type.TypeTableEntry.CopyEntry();
            TransformedEntryMap.Add(type.TypeTableEntry, deepCopiedEntry);
            return false;
        }

        public override void VisitTypedef(VisitedValriTor type)
        {
            // This will only happen when copying named types is false and we
            // are not at the top (i.e. we have visited something before this typedef).
            if (_visitedNonModifier &&
                !_copyNamedTypes &&
                !string.IsNullOrEmpty(type.VisitedType.GetTypedefName()) &&
                !type.VisitedType.IsGeneric())
            {
                // The original typedef is reused without copying, so the result shares this named
                // type with the source graph.
                CurrentState.NestedTypes.Add(type.VisitedType);
            }
            else
            {
                base.VisitTypedef(type);
            }
        }

        public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
        {
            if (_copyGenericTypeDefinition)
            {
                base.VisitGenericTypeDefinitionProperty(type);
            }
        }

        protected override void PreWalk(VisitedValriTor type)
        {
            // Set at the first non-modifier node, so typedefs reached only through modifiers at
            // the top are still copied in VisitTypedef.
            if (!type.VisitedType.IsModifier())
            {
                _visitedNonModifier = true;
            }

            StateStack.Push(CurrentState);

            ValriTor deepCopiedType;
            var visitedType = type.VisitedType;
            // Primitive non-modifier types are reused as they are; every other node uses the copy
            // registered in TransformedEntryMap, or a fresh CopyEntry when none is registered.
            if (visitedType.IsPrimitive && !type.VisitedType.IsModifier())
            {
                deepCopiedType = type.VisitedType;
            }
            else
            {
                TypeTableEntry deepCopiedEntry;
                if (TransformedEntryMap.TryGetValue(type.VisitedType.TypeTableEntry, out deepCopiedEntry))
                {
                    deepCopiedType = new ValriTor(deepCopiedEntry);
                }
                else
                {
                    deepCopiedType = new ValriTor(type.VisitedType.TypeTableEntry.CopyEntry());
                }
            }

            CurrentState = new State(deepCopiedType);
        }

        protected override void PostWalk(VisitedValriTor type)
        {
            // The state being closed holds this node's copy; it is added to the parent state after
            // the pop.
            var deepCopyData = new ValriTor(CurrentState.Entry);
            CurrentState = StateStack.Pop();

            CurrentState.NestedTypes.Add(deepCopyData);
        }

        #endregion DeepCopyTypeTableEntryWalker Implementation
    }
}
