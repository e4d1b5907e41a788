using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Core.DataTypes
{
    internal class ReplaceGenericParametersWalker : TransformTypeTableEntryWalkerBase
    {
        private readonly IEnumerable<ValriTor> _genericParameters;
        private readonly ValriTor[] _replacementTypes;
        private ValriTor _currentPossibleGenericParameter;
        private bool _genericParameterReplaced;
        private bool _someGenericParameterReplaced;

        /// <summary>
        /// Replaces the specified generic parameters with the specified concrete types.
        /// </summary>
        /// <param name="genericType">An ValriTor constructed from a generic type table entry.</param>
        /// <param name="replacementTypes">The concrete types with which to replace the generic parameters. The
        ///   order of concrete types is the same as the order of generic types in the generic type table entry.</param>
        /// <returns>The concrete type table entry.</returns>
        public static TypeTableEntry Replace(ValriTor genericType, ValriTor[] replacementTypes)
        {
            // Generic parameters are read from the type as given, while the walk runs over a deep
            // copy of its entry, so the walker's edits land on the copy and the input type's entry
            // is not modified by them.
            var walker = new ReplaceGenericParametersWalker(genericType.GetGenericParameters(), replacementTypes);
#pragma warning disable 618
            var valritor = new ValriTor(DeepCopyTypeTableEntryWalker.DeepCopyForReplaceGenericParametersWalker(genericType.TypeTableEntry));
            valritor.AcceptVisitor(walker);
#pragma warning restore 618
            // An open generic type becomes the definition of the result itself, while an already
            // closed one passes on its own definition, so the result always points back to the
            // generic definition rather than to an intermediate closed type.
            if (genericType.TypeTableEntry.IsOpenGenericType)
            {
                walker.GetReplacedEntry().GenericTypeDefinition = genericType;
            }
            else
            {
                walker.GetReplacedEntry().GenericTypeDefinition = genericType.GetGenericTypeDefinition();
            }
            return walker.GetReplacedEntry();
        }

        internal ReplaceGenericParametersWalker(IEnumerable<ValriTor> genericParameters, ValriTor[] replacementTypes)
        {
            // Parameters and replacements are matched by position, so the counts must agree; a
            // mismatch throws here, before any walking starts.
            var genericParametersCount = genericParameters.Count();

            if (genericParametersCount != replacementTypes.Length)
            {
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "The number of replacement types ({0}) does not equal the number of generic types ({1}).",
                            replacementTypes.Length,
                            genericParametersCount));
            }

            _genericParameters = genericParameters;
            _replacementTypes = replacementTypes;
            _genericParameterReplaced = false;
        }

        /// <summary>
        /// Valid only after a walk has finished, because the root's result is the first nested type
        /// of the outer state that PostWalk restores.
        /// </summary>
        internal TypeTableEntry GetReplacedEntry()
        {
            // CurrentState.NestedTypes[0] will always be a TypeTableEntry because this visitor only visits one type (and its members).
            var replacedEntry = CurrentState.NestedTypes[0].TypeTableEntry;
            return replacedEntry;
        }

        /// <summary>
        /// A type seen before is answered from the map instead of being walked again, which ends
        /// recursion through self-referencing types. A new entry is first mapped to itself so that
        /// a reference back to it met during its own walk stops there.
        /// </summary>
        protected override bool IsRecursiveType(ValriTor type)
        {
            // The logic here is slightly different than the base because we want to replace generic parameters on
            // a previously encountered type.
            TypeTableEntry entry;
            if (TransformedEntryMap.TryGetValue(type.TypeTableEntry, out entry))
            {
                CurrentState.NestedTypes.Add(new ValriTor(entry));
                return true;
            }
            TransformedEntryMap.Add(type.TypeTableEntry, type.TypeTableEntry);
            return false;
        }

        public override void VisitTypedef(VisitedValriTor type)
        {
            // Remembers the typedef being entered, because the generic node visited under it
            // carries the parameter's identity that has to be looked up.
            _currentPossibleGenericParameter = type.VisitedType;
            base.VisitTypedef(type);
        }

        public override void VisitGeneric(VisitedValriTor type)
        {
            ValriTor replacementType;
            // When no replacement is found, the visited type is kept unchanged, so parameters that
            // are not in the list stay open.
            _genericParameterReplaced = TryGetReplacementType(_currentPossibleGenericParameter, type.VisitedType, out replacementType);
            CurrentState.NestedTypes.Add(replacementType);
        }

        /// <summary>
        /// We always want to use the original definition of the generic type to avoid overwriting the
        /// generic parameters
        /// </summary>
        public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
        {
            // Drops anything already collected for this property so that only the original
            // definition is added.
            CurrentState.ClearNestedTypes();
            CurrentState.NestedTypes.Add(type.VisitedType);
        }

        private bool TryGetReplacementType(ValriTor genericParameterType, ValriTor typeIfNoReplacement, out ValriTor replacementType)
        {
            // Parameters are matched on type table entry equality, not on reference; the first
            // match gives the position in the replacement array.
            int index = _genericParameters.IndexOf(type => CheckTypeTableEntryEquality.CheckEquality(type.TypeTableEntry, genericParameterType.TypeTableEntry));

            if (index == -1)
            {
                replacementType = typeIfNoReplacement;
                return false;
            }

            replacementType = _replacementTypes[index];
            return true;
        }

        protected override void PreWalk(VisitedValriTor type)
        {
            StateStack.Push(CurrentState);
            CurrentState = new State(type.VisitedType);
        }

        protected override void PostWalk(VisitedValriTor type)
        {
            ValriTor walkedType;
            // Two flags carry the result upward. A typedef whose parameter was replaced is swapped
            // for its replacement and marks that some replacement happened below. The nearest
            // enclosing generic type then recomputes whether it is still open and clears the mark.
            if (type.VisitedType.IsTypedef() && _genericParameterReplaced)
            {
                // Close root typedef references to generic parameters
                walkedType = CurrentState.NestedTypes[0];
                _genericParameterReplaced = false;
                _someGenericParameterReplaced = true;
            }
            else if (type.VisitedType.IsGenericType() && _someGenericParameterReplaced)
            {
                // Handle containers or clusters at the root or closed container or clusters, as well as strings and other constant types w/
                // generic parameters.
                type.VisitedType.TypeTableEntry.IsOpenGenericType = CurrentState.Entry.GenericParameters.Any(p => p.IsGeneric());
                _someGenericParameterReplaced = false;
                walkedType = new ValriTor(CurrentState.Entry);
            }
            else
            {
                walkedType = new ValriTor(CurrentState.Entry);
            }

            // The result is added to the parent's nested types, and that order is what
            // GetReplacedEntry depends on.
            CurrentState = StateStack.Pop();
            CurrentState.NestedTypes.Add(walkedType);
        }
    }
}
