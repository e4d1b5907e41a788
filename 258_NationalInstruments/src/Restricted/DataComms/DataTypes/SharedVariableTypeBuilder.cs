using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
	/// <summary>
    /// Builder pattern for shared variable refnum types.
    /// </summary>
    internal class SharedVariableTypeBuilder : DataCommsTypeBuilderBase
    {
        /// <summary>
        /// Creates a new type builder that can be used to create a new shared variable refnum type.
        /// </summary>
        public SharedVariableTypeBuilder() : base()
        { }

        /// <summary>
        /// Creates a new type builder with the given type as the base type of the builder. Also initializes the constraints of the builder
        /// based on the constraints of the given type.
        /// </summary>
        /// <param name="type">The base type of the builder.</param>
        public SharedVariableTypeBuilder(ValriTor type) : base(type)
        {
            // This check runs after base(type) has taken the type's constraints. A type outside
            // the shared variable class hierarchy is rejected instead of being extended.
            if (!SharedVariableRefnumDataType.IsSharedVariableClassHierarchyType(type))
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Adds the constraint for timestamps to this shared variable type.
        /// </summary>
        public override DataCommsTypeBuilderBase AddTimestamps()
        {
            AddConstraint(SharedVariableRefnumDataType.SharedVariableReadTimestampInterface);
            // Returning this allows calls to chain, e.g. new
            // SharedVariableTypeBuilder().AddReadAccess().AddWriteAccess().
            return this;
        }

        /// <summary>
        /// Adds the constraint for shared variable read to this shared variable type.
        /// </summary>
        public override DataCommsTypeBuilderBase AddReadAccess()
        {
            // Read and write are separate constraints, so a variable meant for both needs both
            // calls.
            AddConstraint(SharedVariableRefnumDataType.SharedVariableReadInterface);
            return this;
        }

        /// <summary>
        /// Adds the constraint for shared variable write to this shared variable type.
        /// </summary>
        public override DataCommsTypeBuilderBase AddWriteAccess()
        {
            AddConstraint(SharedVariableRefnumDataType.SharedVariableWriteInterface);
            return this;
        }
    }
}
