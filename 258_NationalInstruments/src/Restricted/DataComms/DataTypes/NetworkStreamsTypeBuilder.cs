using System;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
	/// <summary>
    /// Builder pattern for network streams refnum types.
    /// </summary>
    internal class NetworkStreamsTypeBuilder : DataCommsTypeBuilderBase
    {
        /// <summary>
        /// Creates a new type builder that can be used to create a new network streams refnum type.
        /// </summary>
        public NetworkStreamsTypeBuilder() : base()
        { }

        /// <summary>
        /// Creates a new type builder with the given type as the base type of the builder. Also initializes the constraints of the builder
        /// based on the constraints of the given type.
        /// </summary>
        /// <param name="type">The base type of the builder.</param>
        public NetworkStreamsTypeBuilder(ValriTor type) : base(type)
        {
            // This check runs after base(type) has taken the type's constraints, so any type that
            // is not a network streams refnum is rejected before it can be extended.
            if (!NetworkStreamsRefnumDataType.IsNetworkStreamsType(type))
            {
                throw new InvalidOperationException("Given type is not a valid network streams refnum type.");
            }
        }

        /// <summary>
        /// Adds the constraint for network streams read to this network streams type.
        /// </summary>
        public override DataCommsTypeBuilderBase AddReadAccess()
        {
            // Read and write are added as separate constraints, so a stream type meant for both
            // needs both calls.
            AddConstraint(NetworkStreamsRefnumDataType.NetworkStreamsReadInterface);
            return this;
        }

        /// <summary>
        /// Adds the constraint for network streams write to this network streams type.
        /// </summary>
        public override DataCommsTypeBuilderBase AddWriteAccess()
        {
            AddConstraint(NetworkStreamsRefnumDataType.NetworkStreamsWriteInterface);
            // Returning this allows calls to chain, e.g. new
            // NetworkStreamsTypeBuilder().AddWriteAccess().
            return this;
        }
    }
}
