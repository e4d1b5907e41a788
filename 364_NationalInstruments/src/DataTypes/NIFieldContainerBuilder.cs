namespace NationalInstruments.DataTypes
{
    using System.Collections.Generic;
    using System.Linq;
    using Restricted.DataTypes;

    /// <summary>
    /// NIFieldContainerBuilder
    /// </summary>
    public abstract class NIFieldContainerBuilder : ValriTorNameBuilder
    {
        private readonly List<NIFieldBuilder> _fieldBuilders;
        private readonly List<NIAccessScope> _memberAccessScopes;
        /// <summary>
        /// This flag is set only while this container's type is being created, to detect a
        /// re-entrant call.
        /// </summary>
        private bool _creatingType;

        internal NIFieldContainerBuilder(string name) : base(name)
        {
            _fieldBuilders = new List<NIFieldBuilder>();
            _memberAccessScopes = new List<NIAccessScope>();
        }

        internal NIFieldContainerBuilder(ValriTor sourceFieldContainer) : base (sourceFieldContainer)
        {
            _fieldBuilders = new List<NIFieldBuilder>();

            foreach (var member in sourceFieldContainer.GetMembers().Where(m => m.IsField()))
            {
                // A field whose type is this container itself gets a builder that points back to
                // this builder, so the self-reference is kept through a rebuild.
                if (member.GetDataType().Equals(sourceFieldContainer))
                {
                    _fieldBuilders.Add(
                        new NIFieldBuilder(this,
                        member.GetUserDefinedName(),
                        member.GetFieldAccessPolicy(),
                        sourceFieldContainer.GetMemberAccessScope(member),
                        member.IsStatic()));
                }
                else
                {
                    _fieldBuilders.Add(new NIFieldBuilder(member) { AccessScope = sourceFieldContainer.GetMemberAccessScope(member) });
                }
            }

            // The existing scopes are copied, but CreateMemberTypes clears and rebuilds them from
            // the field builders.
            _memberAccessScopes = new List<NIAccessScope>(sourceFieldContainer.GetMemberAccessScopes());
        }

        /// <summary>
        /// Gets the enumeration of defined field builders.
        /// </summary>
        public IEnumerable<NIFieldBuilder> FieldBuilders => _fieldBuilders;

        /// <summary>
        /// Defines a new field by creating a new field builder and adding it to the <see cref="FieldBuilders"/> collection.
        /// </summary>
        /// <param name="typeBuilder">The type builder representing the type to use in the newly created builder.</param>
        /// <param name="name">The name to set.</param>
        /// <param name="fieldAccessPolicy">The field access policy to set.</param>
        /// <param name="scope">The access scope to set.</param>
        /// <param name="isStatic">If true, set the static flag on this field.</param>
        /// <returns>The newly created <see cref="NIFieldBuilder"/> builder.</returns>
        protected NIFieldBuilder DefineFieldInternal(ValriTorBuilder typeBuilder, string name, NIFieldAccessPolicies fieldAccessPolicy, NIAccessScope scope, bool isStatic)
        {
            NIFieldBuilder newFieldBuilder = new NIFieldBuilder(typeBuilder, name, fieldAccessPolicy, scope, isStatic);
            return DefineFieldInternal(newFieldBuilder);
        }

        /// <summary>
        /// Copies the field from the source field to create a new <see cref="NIFieldBuilder"/>
        /// </summary>
        /// <param name="sourceField">The existing type to use to populate the new <see cref="NIFieldBuilder"/>
        /// object.</param>
        /// <returns>The newly defined <see cref="NIFieldBuilder"/> object.</returns>
        public NIFieldBuilder DefineFieldFromExisting(ValriTor sourceField)
        {
            // The source is deep-copied when it belongs to a type table, so the new field does not
            // share that table's entry.
            NIFieldBuilder newFieldBuilder = new NIFieldBuilder(sourceField.DeepCopyIfInTypeTable());
            return DefineFieldInternal(newFieldBuilder);
        }

        /// <summary>
        /// Defines a  new field builder by copying the source field builder from an existing source.
        /// </summary>
        /// <param name="sourceField">The builder to copy.</param>
        /// <returns>The newly created <see cref="NIFieldBuilder"/> builder.</returns>
        public NIFieldBuilder DefineFieldFromExisting(NIFieldBuilder sourceField)
        {
            // The given builder is added by reference, not copied, so it can end up shared with
            // another container.
            return DefineFieldInternal(sourceField);
        }

        private NIFieldBuilder DefineFieldInternal(NIFieldBuilder fieldBuilder)
        {
            _fieldBuilders.Add(fieldBuilder);
            return fieldBuilder;
        }

        internal void SetMembers(TypeTableEntry typeTableEntry)
        {
            IList<NIAccessScope> memberAccessScopes;
            ValriTor.SetMembers(typeTableEntry, CreateMemberTypes(out memberAccessScopes).ToArray());
            ValriTor.SetMemberAccessScopes(typeTableEntry, memberAccessScopes.ToArray());
        }

        internal virtual void ApplyMembers(TypeTableEntry typeTableEntry)
        {
            SetMembers(typeTableEntry);
        }

        /// <summary>
        /// Creates a collection of field
        /// </summary>
        /// <param name="memberAccessScopes">Resulting collection of member access scopes</param>
        /// <returns>collection of field member types</returns>
        protected internal virtual IEnumerable<ValriTor> CreateMemberTypes(out IList<NIAccessScope> memberAccessScopes)
        {
            // Scopes are rebuilt in the same order as the fields, so index i of each array
            // describes the same member.
            _memberAccessScopes.Clear();
            memberAccessScopes = _memberAccessScopes;
            ValriTor[] memberTypes = new ValriTor[_fieldBuilders.Count];
            int i = 0;

            foreach (var memberBuilder in _fieldBuilders)
            {
                memberTypes[i] = memberBuilder.CreateTypeInternal();
                memberAccessScopes.Add(memberBuilder.AccessScope);
                i++;
            }

            return memberTypes;
        }

        // The Members are set before the type is created from the TypeTableEntry.
        // The guard keeps creating a type table entry from recursing endlessly
        // when the members refer back to this container.
        internal override ValriTor CreateTypeInternal(TypeTableEntry typeTableEntry)
        {
            // A re-entrant call skips member creation and returns the partly built entry, which
            // breaks the cycle.
            if (_creatingType)
            {
                return base.CreateTypeInternal(typeTableEntry);
            }
            else
            {
                _creatingType = true;
                try
                {
                    ApplyMembers(typeTableEntry);
                    return base.CreateTypeInternal(typeTableEntry);
                }
                finally
                {
                    // The flag is cleared even if ApplyMembers throws.
                    _creatingType = false;
                }
            }
        }
    }
}
