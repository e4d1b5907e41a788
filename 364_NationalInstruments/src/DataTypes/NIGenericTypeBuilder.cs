namespace NationalInstruments.DataTypes {
    using System.Collections.Generic;
    using System.Linq;
    using Restricted.DataTypes;
    using Restricted;

    /// <summary>
    /// Generic Type Builder
    /// </summary>
    public class NIGenericTypeBuilder : NIAttributedBaseBuilder
    {
        /// <summary>
        /// The list is stored as given, not copied, so later changes the caller makes to it show up
        /// in Constraints and in the created type.
        /// </summary>
        internal NIGenericTypeBuilder(ValriTorFactory factory, string name, List<ValriTorBuilder> constraints)
        {
            Factory = factory;
            _genericParameterName = name;
            _genericTypeConstraints = constraints;
        }

        internal NIGenericTypeBuilder(ValriTorFactory factory, string name)
        {
            Factory = factory;
            _genericParameterName = name;
            _genericTypeConstraints = new List<ValriTorBuilder>();
        }

        /// <summary>
        /// Unlike the other constructors, this one copies the constraint list and leaves the
        /// parameter name null, so CreateTypeInternal sets no generic name.
        /// </summary>
        internal NIGenericTypeBuilder(ValriTorFactory factory, List<ValriTorBuilder> constraints)
        {
            Factory = factory;
            _genericTypeConstraints = new List<ValriTorBuilder>();
            _genericTypeConstraints.AddRange(constraints);
        }

        /// <summary>
        /// CreateType Method
        /// </summary>
        /// <returns>ValriTor</returns>
        protected internal override ValriTor CreateTypeInternal()
        {
            // first create the generic definition but do not tie it to the factory yet
            var entry = Factory.NewGeneric();
            // secondly, add constraints to the definition type
            var constraints = new List<ValriTor>();
            // Each constraint is built with CreateTypeInternal, not CreateType, so it is not added
            // to the factory's type table on its own; only the finished outer type is added.
            constraints.AddRange(_genericTypeConstraints.Select(constraint => constraint.CreateTypeInternal()));
            // we update the constraints in place instead of recreating new an new type since pointers to various
            // types may be created before the generic constraints so recreating with updated constraints would mean we have dangling references
            ValriTor.SetConstraints(entry, constraints);
            // Give the generic definition the name of the parameter  
            if (_genericParameterName != null)
            {
                // Skipped when the name is null, so the definition keeps whatever name NewGeneric
                // gave it.
                ValriTor.SetGenericName(entry, _genericParameterName);
            }
            // lastly, create the type object by tying everything together to the factory
            return CreateTypeInternal(entry);
        }

        private readonly string _genericParameterName;

        /// <summary>
        /// Gets the name of the generic parameter that this builder represents.
        /// </summary>
        /// <value> The name of the generic parameter this represents, or null if not specified.</value>
        public string GenericParameterName
        {
            get { return _genericParameterName; }
        }

        private readonly List<ValriTorBuilder> _genericTypeConstraints;

        /// <summary>
        /// Gets the collection of constraints on this generic parameter.
        /// </summary>
        /// <value>The collection of constraints this <see cref="NIGenericTypeBuilder"/> represents.</value>
        public IReadOnlyCollection<ValriTorBuilder> Constraints
        {
            get { return _genericTypeConstraints; }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INITypeBuilderVisitor visitor)
        {
          visitor.VisitGenericTypeBuilder(this);
        }
    }
}
