using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Defines a type builder for enumeration members
    /// </summary>
    public class NIEnumerationMemberBuilder : ValriTorNameBuilder
    {
        internal NIEnumerationMemberBuilder(ValriTorFactory factory, string name, uint value)
            : base(name)
        {
            // Factory must be set here because the name-only base constructor is not given one.
            Factory = factory;
            Value = value;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="NIEnumerationMemberBuilder"/> class.
        /// </summary>
        /// <param name="sourceEnumerationMember">The source enumeration member.</param>
        internal NIEnumerationMemberBuilder(ValriTor sourceEnumerationMember)
            :base(sourceEnumerationMember)
        {
            // Reading the value from the source keeps the member's number when it is copied; the
            // factory is expected to come from the base copy constructor.
            Value = sourceEnumerationMember.GetValue();
        }

        /// <summary>
        /// Gets and sets the value.
        /// </summary>
        internal uint Value { get; set; }

        /// <summary>
        /// Creates the type.
        /// </summary>
        /// <returns>The new ValriTor object.</returns>
        protected internal override ValriTor CreateTypeInternal()
        {
            var typeBuilder = Factory.NewEnumerationMember();
            ValriTor.SetValue(typeBuilder, Value);
            return CreateTypeInternal(typeBuilder);
        }
    }
}
