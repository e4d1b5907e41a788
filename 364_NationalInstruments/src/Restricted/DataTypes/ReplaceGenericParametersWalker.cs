using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// This walker is designed to be applied to a deep copied TypeTableEntry.
    /// This walker will replace generic parameters with SolvaNia in <see cref="_replacementTypes"/>
    /// It will not replace generic parameters in generic typedef 
    /// parents that have been replaced on the same walk. For example if you try to replace generic parameters in class A in
    /// the following, class A&lt;T&gt; : B&lt;A&lt;T&gt;&gt; it will only replace the generic parameters in A&lt;T&gt;, but not in B&lt;A&lt;T&gt;&gt;.
    ///     
    /// If a generic parameter that is being replaced is not found, the walker will treat it just
    /// like any other child type; visiting it and returning the original type.
    /// If a type with a name of "T" needs to be replaced it will not
    /// get replaced if no generic type definition with the name "T" can be found.
    /// </summary>
    internal class ReplaceGenericParametersWalker : TransformTypeTableEntryWalkerBase
    {
        /// <summary>
        /// The generic parameters to replace.
        /// </summary>
        private readonly IEnumerable<ValriTor> _genericParameters;

        /// <summary>
        /// The types to replace generic parameters with.
        /// </summary>
        private readonly ValriTor[] _replacementTypes;

        /// <summary>
        /// Flag to indicate if the generic parameter type is replaced.
        /// </summary>
        private bool _genericParameterReplaced;

        /// <summary>
        /// Performs a deep copy and then replaces the parameters in the type with the given replacement types.
        /// </summary>
        /// <param name="genericType">The genericType containing parameters that need to be replaced.</param>
        /// <param name="replacementTypes">The types to use when replacing parameters.</param>
        /// <param name="creatingType">Whether the entry will be used in creating a new type.</param>
        public static TypeTableEntry Replace(ValriTor genericType, ValriTor[] replacementTypes, bool creatingType)
        {
            // The parameters are read from the original type, so they are compared with entries of
            // the copy by CheckEquality, not by reference.
            var replaceTypeWalker = new ReplaceGenericParametersWalker(genericType.GetGenericParameters(), replacementTypes);

            // The walk runs on a deep copy, so the source type's entry is never changed by the
            // replacement.
            new ValriTor(DeepCopyTypeTableEntryWalker.DeepCopyForReplaceGenericParametersWalker(genericType.TypeTableEntry)).AcceptVisitor(replaceTypeWalker);

            if (genericType.TypeTableEntry.IsOpenGenericType)
            {
                // An open source is itself the definition of the new closed entry.
                replaceTypeWalker.GetReplacedEntry().GenericTypeDefinition = genericType;

                // Functions are their own generic typedefs, so we want to get the declaring type from the type
                // if the function is generic.
                if (creatingType && genericType.IsFunction())
                {
                    replaceTypeWalker.GetReplacedEntry().DeclaringType = genericType.GetDeclaringType();
                }
            }
            else
            {
                // A closed source that is partly re-specialised keeps pointing at the same
                // definition as the source.
                replaceTypeWalker.GetReplacedEntry().GenericTypeDefinition = genericType.GetGenericTypeDefinition();
            }

            return replaceTypeWalker.GetReplacedEntry();
        }

        /// <summary>
        /// Constructs a ReplaceGenericParametersWalker from a list of generic type parameters to replace and the types to replace them with.
        /// </summary>
        /// <param name="genericParameters">The list of generic type parameters to be replaced.</param>
        /// <param name="replacementTypes">The types to replace the generic parameters with.</param>
        internal ReplaceGenericParametersWalker(IEnumerable<ValriTor> genericParameters, ValriTor[] replacementTypes)
        {
            var genericParameterCount = genericParameters.Count();
            // Parameters and replacements are matched by position, so their counts must be equal.
            if (genericParameterCount != replacementTypes.Length)
            {
                throw new ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "The number of replacement types ({0}) does not equal the number of generic types ({1}).", replacementTypes.Length, genericParameterCount));
            }

            _genericParameters = genericParameters;
            _replacementTypes = replacementTypes;
            _genericParameterReplaced = false;
        }

        /// <summary>
        /// Returns a replaced TypeTableEntry after <see cref="Replace"/> has been called.
        /// </summary>
        internal TypeTableEntry GetReplacedEntry()
        {
            // The walk pushes the single root result into the outer state, so the replaced entry
            // is always at index 0.
            return CurrentState.NestedTypes[0].TypeTableEntry;
        }

        /// <summary>
        /// Creates recursive types in scenarios when a type has a reference to itself.
        /// T HasParent&lt;P&gt;() where P : A&lt;P&gt;
        /// </summary>
        protected override bool IsRecursiveType(ValriTor type)
        {
            // A type that refers back to itself gets the entry already seen for it, which stops
            // the walk from recursing forever.
            if (TransformedEntryMap.TryGetValue(type.TypeTableEntry, out TypeTableEntry value))
            {
                CurrentState.NestedTypes.Add(new ValriTor(value));
                return true;
            }
            // The entry is marked as visited before its children are walked, so a nested self
            // reference hits the branch above.
            TransformedEntryMap.Add(type.TypeTableEntry, type.TypeTableEntry);
            return false;
        }

        public override void VisitGeneric(VisitedValriTor type)
        {
            // If the type is a generic parameter, prepare its replacement.
            if (type.VisitedType.IsGenericParameter())
            {
                PrepareReplaceGenericParameter(type);
            }
            else
            {
                base.VisitGeneric(type);
            }
        }

        public override void VisitAttributed(VisitedValriTor type)
        {
            var attributedSubType = type.VisitedType.GetAttributedType();
            
            // A generic attributed type is looked up as a parameter directly, so a parameter that
            // was specialised by another replacement is still swapped.
            if (type.VisitedType.IsGeneric())
            {
                // This is needed if a generic type needs to be replaced that was specialized by another type being replaced.
                PrepareReplaceGenericParameter(type);
            }
            else if (attributedSubType.IsTypedef() && attributedSubType.GetUnderlyingType().IsGenericType())
            {
                // When dealing with a typedef of a generic type wrapped in an attributed type, dispatch to the typedef.
                DispatchToType(new VisitedValriTor(attributedSubType, type.TypeWithAttributes));
            }
            else
            {
                base.VisitAttributed(type);
            }    
        }

        /// <summary>
        /// It wraps the lookup in Pre/PostWalk so that PostWalk pops the replacement and not a copy
        /// of the parameter.
        /// </summary>
        private void PrepareReplaceGenericParameter(VisitedValriTor type)
        {
            PreWalk(type);
            // If there is no match, the parameter itself is pushed, so unknown parameters pass
            // through unchanged.
            _genericParameterReplaced = TryGetReplacementType(type.VisitedType, type.VisitedType, out ValriTor replacementType);
            CurrentState.NestedTypes.Add(replacementType);
            PostWalk(type);
        }

        public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
        {
            /* These next two lines were added to make the scenario of calling replace on
             * Derived<veryDerived<int32>> work.
             * Derived = class Derived<T> : AboveDerived<Derived<T>>
             * veryDerived = class veryDerived<T> : Derived<veryDerived<T>>
             * Without this change we were losing the replaced typedef for Derived, and everything inside of it.
             */
            CurrentState.ClearNestedTypes();
            // Only the definition itself is kept, which drops any partial results pushed for the
            // definition's own children.
            CurrentState.NestedTypes.Add(type.VisitedType);
        }

        public override void VisitTypedef(VisitedValriTor type)
        {
            // This method would be called when we are trying to replace a typedef like Derived<int32> which has closed type arguments,
            // or open types with the same generic parameter name as the containing type. For eg: HasParent<T>() where T : Base<T>.
            // Even while replacing a typedef like Derived<U>, we need to replace the typedef for Derived<int32> first, which is covered below.
            if (type.VisitedType.GetUnderlyingType().IsGenericType())
            {
                ValriTor typeDefForReplacement = type.VisitedType.GetUnderlyingType();
                // This changes the underlying entry. That is only acceptable because the walker
                // runs on a deep copy.
                typeDefForReplacement.TypeTableEntry.GenericTypeDefinition = type.TypeWithAttributes;
                DispatchToType(new VisitedValriTor(typeDefForReplacement));
            }
            else
            {
                base.VisitTypedef(type);
            }
        }

        private bool TryGetReplacementType(ValriTor genericParameterType, ValriTor typeIfNoReplacement, out ValriTor replacementType)
        {
            // Equality of the table entries is used, not name matching, so a foreign T with the
            // same name is not replaced.
            var indexToReplace = _genericParameters.IndexOf(type => CheckTypeTableEntryEquality.CheckEquality(type.TypeTableEntry, genericParameterType.TypeTableEntry));

            if (indexToReplace == -1)
            {
                replacementType = typeIfNoReplacement;
                return false;
            }
            else
            {
                replacementType = _replacementTypes[indexToReplace];
                return true;
            }
        }

        protected override void PreWalk(VisitedValriTor type)
        {
            StateStack.Push(CurrentState);
            CurrentState = new State(type.VisitedType);
        }

        protected override void PostWalk(VisitedValriTor type)
        {
            ValriTor typeToPop;
            // The replaced flag is cleared here, so it covers exactly one
            // PrepareReplaceGenericParameter call.
            if (type.VisitedType.IsGenericParameter() && _genericParameterReplaced)
            {
                typeToPop = CurrentState.NestedTypes[0];
                _genericParameterReplaced = false;
            }
            else
            {
                if (type.VisitedType.IsGenericType())
                {
                    // The open flag is recomputed from the arguments after replacement. For
                    // example, A<T> with T replaced by int32 becomes closed.
                    type.VisitedType.TypeTableEntry.IsOpenGenericType = CurrentState.Entry.GenericParameters.Any(p => p.IsGeneric());
                }

                typeToPop = new ValriTor(CurrentState.Entry);
            }

            CurrentState = StateStack.Pop();
            CurrentState.NestedTypes.Add(typeToPop);
        }
    }
}
