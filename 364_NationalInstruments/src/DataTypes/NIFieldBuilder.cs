/*
 * Holds what a field of a class, cluster or union needs (its type or type builder, its name, its
 * access policy, its scope and whether it is static) and turns it into a field entry when the type
 * is created; visitors reach it through VisitFieldBuilder.
 */
namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Builds a field of a class, cluster or union.
    /// </summary>
    public class NIFieldBuilder : ValriTorNamePairBuilder
    {
        internal NIFieldBuilder(ValriTor type, string name, NIFieldAccessPolicies fieldAccessPolicy, NIAccessScope accessScope, bool isStatic)
            : base(type, name)
        {
            FieldAccessPolicy = fieldAccessPolicy;
            AccessScope = accessScope;
            IsStatic = isStatic;
        }

        /// <summary>
        /// Takes the field's type as a builder rather than as a finished type.
        /// </summary>
        internal NIFieldBuilder(ValriTorBuilder typeBuilder, string name, NIFieldAccessPolicies fieldAccessPolicy, NIAccessScope accessScope, bool isStatic)
            : base(typeBuilder, name)
        {
            FieldAccessPolicy = fieldAccessPolicy;
            AccessScope = accessScope;
            IsStatic = isStatic;
        }

        /// <summary>
        /// Reads the access policy and static flag from an existing field.
        /// </summary>
        internal NIFieldBuilder(ValriTor sourceField)
            : base(sourceField)
        {
            FieldAccessPolicy = sourceField.GetFieldAccessPolicy();
            IsStatic = sourceField.IsStatic();
        }

        public NIFieldAccessPolicies FieldAccessPolicy { get; set; }

        /// <summary>
        /// The scope of the field in the class that holds it.
        /// </summary>
        public NIAccessScope AccessScope { get; set; }

        public bool IsStatic { get; set; }

        protected internal override ValriTor CreateTypeInternal()
        {
            // The new field entry gets the access policy and, when IsStatic is true, the static
            // mark before the base overload builds the type from that entry.
            var entry = Factory.NewField();
            entry.FieldAccessPolicy = FieldAccessPolicy;
            if (IsStatic)
            {
                entry.SetStatic();
            }
            return CreateTypeInternal(entry);
        }

        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
            visitor.VisitFieldBuilder(this);
        }
    }
}
