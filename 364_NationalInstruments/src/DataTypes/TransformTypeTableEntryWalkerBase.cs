using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Provides base implementation of the type transform algorithm that replaces nested types with transformed types and re-checks out parent types for easy type transforms.
    /// </summary>
    internal abstract class TransformTypeTableEntryWalkerBase : RecursiveTypeSafeWalker
    {
        /// <summary>
        /// struct containing base state information when transforming type table entries (note that this isn't completely generic, and requires knowledge of the fields in valritor/typetableentry
        /// to deal with collections, etc
        /// </summary>
        protected struct State
        {
            /// <summary>
            /// sets up initial state for descending types
            /// </summary>
            public State(ValriTor type)
            {
                // Each state starts with its own empty list, so children collected at one level
                // never mix with a parent's list.
                _nestedTypes = new List<ValriTor>();
                _entry = type.TypeTableEntry;
            }

            private List<ValriTor> _nestedTypes;
            /// <summary>
            /// gets / sets nested types for this state
            /// </summary>
            public List<ValriTor> NestedTypes
            {
                get { return _nestedTypes; }
            }

            private TypeTableEntry _entry;
            /// <summary>
            /// Gets/sets the type table entry for this state
            /// </summary>
            public TypeTableEntry Entry
            {
                get { return _entry; }
                set { _entry = value; }
            }
            /// <summary>
            /// clears list of current nested types.
            /// </summary>
            public void ClearNestedTypes()
            {
                // A new list is assigned instead of clearing the old one, so a list already
                // wrapped by AsReadOnly and stored in an entry is left unchanged.
                _nestedTypes = new List<ValriTor>();
            }
        }
        // current state
        /// <summary>
        /// Current state in our recursive descent
        /// </summary>
        protected State CurrentState;
        // stack of states
        /// <summary>
        /// States that we've recursed through
        /// </summary>
        protected Stack<State> StateStack = new Stack<State>();
        // map of transformed type table entries
        /// <summary>
        /// Maps existing type table entries to transformed types
        /// </summary>
        protected readonly TypeTableEntryMap<TypeTableEntry> TransformedEntryMap = new TypeTableEntryMap<TypeTableEntry>();
        // when autoCheckOutTypes is true, during mofification of a valritor's properties,
        // the entry is replaced by a copy before the first modification occurs, copy is stored in this map
        // (entries are only copied once)
        // when autoCheckoutTypes is false, many modifications are made to original entries.
        /// <summary>
        /// Checked out types
        /// </summary>
        protected readonly TypeTableEntryMap<TypeTableEntry> CheckedOutTypes;

        /// <inheritdoc/>
        public override void VisitAttributedTypeProperty(VisitedValriTor type)
        {
            // An unset property has no nested type to rewrite, so the entry is left as it is.
            if (!type.VisitedType.IsUnset())
            {
                // The base visit pushes the rewritten child into NestedTypes; clearing first means
                // index 0 is the child of this property alone.
                CurrentState.ClearNestedTypes();
                base.VisitAttributedTypeProperty(type);
                Debug.Assert(CurrentState.NestedTypes.Count == 1);
                // Check-out must come before the setter, since it may swap the current entry for a
                // copy and the setter then writes to that copy, not the original.
                PreModifyTypeTableEntry(GetCurrentEntry().AttributedType, CurrentState.NestedTypes[0]);
                ValriTor.SetAttributedType(GetCurrentEntry(), CurrentState.NestedTypes[0]);
            }
        }

        /// <inheritdoc/>
        public override void VisitBaseTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                CurrentState.ClearNestedTypes();
                base.VisitBaseTypeProperty(type);
                Debug.Assert(CurrentState.NestedTypes.Count == 1);

                PreModifyTypeTableEntry(GetCurrentEntry().BaseType, CurrentState.NestedTypes[0]);
                ValriTor.SetBaseType(GetCurrentEntry(), CurrentState.NestedTypes[0]);
            }
        }

        /// <inheritdoc/>
        public override void VisitConstraintsProperty(System.Collections.Generic.IReadOnlyCollection<ValriTor> type)
        {
            // Collection properties have no unset guard: an empty collection gives an empty list,
            // which is compared and set like any other.
            CurrentState.ClearNestedTypes();
            base.VisitConstraintsProperty(type);
            var newValue = CurrentState.NestedTypes.AsReadOnly();

            // Only an element-by-element difference from the original collection causes a copy
            // when auto check-out is on.
            PreModifyTypeTableEntry(GetCurrentEntry().Constraints, newValue);
            ValriTor.SetConstraints(GetCurrentEntry(), newValue);
        }

        /// <inheritdoc/>
        public override void VisitDataTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                CurrentState.ClearNestedTypes();
                base.VisitDataTypeProperty(type);
                Debug.Assert(CurrentState.NestedTypes.Count == 1);

                PreModifyTypeTableEntry(GetCurrentEntry().DataType, CurrentState.NestedTypes[0]);
                ValriTor.SetDataType(GetCurrentEntry(), CurrentState.NestedTypes[0]);
            }
        }

        /// <inheritdoc/>
        public override void VisitDeclaringTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                CurrentState.ClearNestedTypes();
                base.VisitDeclaringTypeProperty(type);
                Debug.Assert(CurrentState.NestedTypes.Count == 1);
                PreModifyTypeTableEntry(GetCurrentEntry().DeclaringType, CurrentState.NestedTypes[0]);
                ValriTor.SetDeclaringType(GetCurrentEntry(), CurrentState.NestedTypes[0]);
            }
        }

        /// <inheritdoc/>
        public override void VisitDereferenceTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                CurrentState.ClearNestedTypes();
                base.VisitDereferenceTypeProperty(type);
                Debug.Assert(CurrentState.NestedTypes.Count == 1);

                PreModifyTypeTableEntry(GetCurrentEntry().DereferenceType, CurrentState.NestedTypes[0]);
                ValriTor.SetDereferenceType(GetCurrentEntry(), CurrentState.NestedTypes[0]);
            }
        }

        /// <inheritdoc/>
        public override void VisitGenericParametersProperty(System.Collections.Generic.IReadOnlyCollection<ValriTor> type, bool isOpenType)
        {
            CurrentState.ClearNestedTypes();
            base.VisitGenericParametersProperty(type, isOpenType);

            var newValue = CurrentState.NestedTypes.AsReadOnly();

            PreModifyTypeTableEntry(GetCurrentEntry().GenericParameters, newValue);
            ValriTor.SetGenericParameters(GetCurrentEntry(), newValue);
        }

        /// <inheritdoc/>
        public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                CurrentState.ClearNestedTypes();
                base.VisitGenericTypeDefinitionProperty(type);
                Debug.Assert(CurrentState.NestedTypes.Count == 1);

                PreModifyTypeTableEntry(GetCurrentEntry().GenericTypeDefinition, CurrentState.NestedTypes[0]);
                ValriTor.SetGenericTypeDefinition(GetCurrentEntry(), CurrentState.NestedTypes[0]);
            }
        }

        /// <inheritdoc/>
        public override void VisitInterfacesProperty(System.Collections.Generic.IReadOnlyCollection<ValriTor> type)
        {
            CurrentState.ClearNestedTypes();
            base.VisitInterfacesProperty(type);
            var newValue = CurrentState.NestedTypes.AsReadOnly();

            PreModifyTypeTableEntry(GetCurrentEntry().Interfaces, newValue);
            ValriTor.SetInterfaces(GetCurrentEntry(), newValue);
        }

        /// <inheritdoc/>
        public override void VisitMembersProperty(System.Collections.Generic.IReadOnlyCollection<ValriTor> type)
        {
            CurrentState.ClearNestedTypes();
            base.VisitMembersProperty(type);

            var newValue = CurrentState.NestedTypes.AsReadOnly();

            PreModifyTypeTableEntry(GetCurrentEntry().Members, newValue);
            ValriTor.SetMembers(GetCurrentEntry(), newValue);
        }

        /// <inheritdoc/>
        public override void VisitParametersProperty(System.Collections.Generic.IReadOnlyCollection<ValriTor> type)
        {
            CurrentState.ClearNestedTypes();
            base.VisitParametersProperty(type);
            var newValue = CurrentState.NestedTypes.AsReadOnly();

            PreModifyTypeTableEntry(GetCurrentEntry().Parameters, newValue);
            ValriTor.SetParameters(GetCurrentEntry(), newValue);
        }

        /// <inheritdoc/>
        public override void VisitReturnTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                CurrentState.ClearNestedTypes();
                base.VisitReturnTypeProperty(type);
                Debug.Assert(CurrentState.NestedTypes.Count == 1);

                PreModifyTypeTableEntry(GetCurrentEntry().ReturnType, CurrentState.NestedTypes[0]);
                ValriTor.SetReturnType(GetCurrentEntry(), CurrentState.NestedTypes[0]);
            }
        }

        /// <inheritdoc/>
        public override void VisitUnderlyingTypeProperty(VisitedValriTor type)
        {
            if (!type.VisitedType.IsUnset())
            {
                CurrentState.ClearNestedTypes();
                base.VisitUnderlyingTypeProperty(type);
                Debug.Assert(CurrentState.NestedTypes.Count == 1);

                PreModifyTypeTableEntry(GetCurrentEntry().UnderlyingType, CurrentState.NestedTypes[0]);
                ValriTor.SetUnderlyingType(GetCurrentEntry(), CurrentState.NestedTypes[0]);
            }
        }

        /// <summary>
        /// When set to true, modified grandchildren cause copies of child types be made.
        /// When set to false, modifications are propogated directly to the original.
        /// </summary>
        protected bool AutoCheckOutTypes { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformTypeTableEntryWalkerBase"/> class.
        /// </summary>
        internal TransformTypeTableEntryWalkerBase()
            : this(false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformTypeTableEntryWalkerBase"/> class.
        /// </summary>
        /// <param name="autoCheckoutTypes">
        /// If true, then a copy is made of the base entry before any modifications are registered (useful for transforming types without modifying originals).
        /// If false, then the original entries are modifed instead.</param>
        internal TransformTypeTableEntryWalkerBase(bool autoCheckoutTypes)
        {
            // Starts with the entry of the unset type until a subclass sets a real one.
            CurrentState = new State(ValriTor.Unset);
            AutoCheckOutTypes = autoCheckoutTypes;
            if (autoCheckoutTypes)
            {
                CheckedOutTypes = new TypeTableEntryMap<TypeTableEntry>();
            }
        }

        /// <summary>
        /// Gets the current type table entry
        /// </summary>
        protected virtual TypeTableEntry GetCurrentEntry()
        {
            return CurrentState.Entry;
        }

        /// <summary>
        /// Used to check out types when one of their constituents has been modified.
        /// </summary>
        protected void PreModifyTypeTableEntry(ValriTor originalEntry, ValriTor newEntry)
        {
            // Both overloads assume the current entry is in the type table; in release builds an
            // entry outside it is modified in place without a copy.
            Debug.Assert(GetCurrentEntry().IsInTypeTable);
            // Types are compared by value, so a rewrite that gives back an equal type never causes
            // a copy.
            if (GetCurrentEntry().IsInTypeTable && AutoCheckOutTypes && originalEntry != newEntry)
            {
                CheckoutCurrentEntry();
            }
        }

        /// <summary>
        /// Used to check out types when one of their constituents has been modified.
        /// </summary>
        protected void PreModifyTypeTableEntry(IReadOnlyCollection<ValriTor> originalEntry, IReadOnlyCollection<ValriTor> newEntry)
        {
            Debug.Assert(GetCurrentEntry().IsInTypeTable);
            if (GetCurrentEntry().IsInTypeTable && AutoCheckOutTypes && !originalEntry.SequenceEqual(newEntry))
            {
                CheckoutCurrentEntry();
            }
        }

        /// <summary>
        /// Checks out the entry being modified, copying it if it hasnt already been checked out
        /// </summary>
        private void CheckoutCurrentEntry()
        {
            TypeTableEntry mod;
            // Keyed by the entry before the swap, so each original is copied at most once and
            // later changes reuse the same copy.
            if (!CheckedOutTypes.TryGetValue(GetCurrentEntry(), out mod))
            {
                mod = GetCurrentEntry().CopyEntry();
                CheckedOutTypes.Add(GetCurrentEntry(), mod);
            }
            // From here on GetCurrentEntry returns the copy, so the following setter and any
            // further property visits change the copy.
            CurrentState.Entry = mod;
        }
    }
}
