/*
 * Specializes DataCommsTypeBuilderBase for tag types. Each capability is added by constraining the
 * type to a tag interface, and the same builder is returned for chaining.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// This builder allows modifying a TagConfiguration type and its associated TagConfiguration interface
    /// by adding legal properties and methods.
    /// </summary>
    internal sealed class TagTypeBuilder : DataCommsTypeBuilderBase
    {
        public TagTypeBuilder()
        {
        }

        public TagTypeBuilder(ValriTor type)
            : base(type)
        {
        }

        /// <summary>
        /// Read and write access add their tag interface regardless of the root constraint.
        /// </summary>
        public override DataCommsTypeBuilderBase AddReadAccess()
        {
            AddConstraint(TagInterfaces.TagReadInterface);
            return this;
        }

        public override DataCommsTypeBuilderBase AddWriteAccess()
        {
            AddConstraint(TagInterfaces.TagWriteInterface);
            return this;
        }

        /// <summary>
        /// Reads RootConstraint at call time: a tag configuration root gets the
        /// configuration-specific interface, and any other root gets the plain tag interface.
        /// Changing the root later does not replace an interface that was already added.
        /// </summary>
        public override DataCommsTypeBuilderBase AddTimestamps()
        {
            if (TagInterfaces.IsTagConfiguration(RootConstraint))
            {
                AddConstraint(TagInterfaces.TagConfigurationTimestampsInterface);
            }
            else
            {
                AddConstraint(TagInterfaces.TagTimestampsInterface);
            }

            return this;
        }

        /// <summary>
        /// Chooses between the configuration and plain tag interfaces by the same rule as
        /// AddTimestamps.
        /// </summary>
        public override DataCommsTypeBuilderBase AddDeterministicAccess()
        {
            if (TagInterfaces.IsTagConfiguration(RootConstraint))
            {
                AddConstraint(TagInterfaces.TagConfigurationDeterministicAccessInterface);
            }
            else
            {
                AddConstraint(TagInterfaces.TagDeterministicAccessInterface);
            }

            return this;
        }
    }
}
