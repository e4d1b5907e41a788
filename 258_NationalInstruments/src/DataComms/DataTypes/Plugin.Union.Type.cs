using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Compiler;

namespace NationalInstruments.DataComms.DataTypes
{
    /// <summary>
    /// Static class that provides methods to define and make tag refnum type and associated data type and representation
    /// </summary>
    public static class TagRefnumTypes
    {
        /// <summary>
        /// Defines a <see cref="DataCommsTypeBuilderBase"/> for composing a <see cref="TagConfigurationType"/> <see cref="ValriTor"/>.
        /// </summary>
        /// <returns>DataCommsTypeBuilderBase</returns>
        public static DataCommsTypeBuilderBase DefineTagConfiguration()
        {
            // Every Define method returns a new builder, so callers can chain further settings on
            // it without touching other types. The root constraint decides which tag interface the
            // built type implements.
            return new Restricted.DataComms.DataTypes.TagTypeBuilder()
                .SetRootConstraint(TagInterfaces.TagConfigurationType);
        }

        /// <summary>
        /// Defines a <see cref="DataCommsTypeBuilderBase"/> for composing a <see cref="TagConfigurationGenericType"/> <see cref="ValriTor"/>.
        /// </summary>
        /// <returns>DataCommsTypeBuilderBase</returns>
        public static DataCommsTypeBuilderBase DefineTagConfigurationGeneric()
        {
            // The generic root is for a plugin that supplies its own data type. Callers must still
            // call SetGenericParameter on this builder before CreateType.
            return new Restricted.DataComms.DataTypes.TagTypeBuilder()
                .SetRootConstraint(TagInterfaces.TagConfigurationGenericType);
        }

        /// <summary>
        /// Defines a <see cref="DataCommsTypeBuilderBase"/> for composing a <see cref="TagEndpointType"/> <see cref="ValriTor"/>.
        /// </summary>
        /// <returns>DataCommsTypeBuilderBase</returns>
        public static DataCommsTypeBuilderBase DefineTagEndpoint()
        {
            // This is the non-generic endpoint root. Access is not set here, so an endpoint made
            // straight from it has neither read nor write access added.
            return new Restricted.DataComms.DataTypes.TagTypeBuilder()
                .SetRootConstraint(TagInterfaces.TagEndpointType);
        }

        /// <summary>
        /// Defines a <see cref="DataCommsTypeBuilderBase"/> for composing a <see cref="TagEndpointGenericType"/> <see cref="ValriTor"/>.
        /// </summary>
        /// <returns>DataCommsTypeBuilderBase</returns>
        public static DataCommsTypeBuilderBase DefineTagEndpointGeneric()
        {
            return new Restricted.DataComms.DataTypes.TagTypeBuilder()
                .SetRootConstraint(TagInterfaces.TagEndpointGenericType);
        }

        /// <summary>
        /// Makes a standard TagConfiguration refnum type
        /// </summary>
        public static ValriTor MakeTagConfiguration()
        {
            // Calling this twice gives two types, each built by its own builder.
            return DefineTagConfiguration().CreateType();
        }

        /// <summary>
        /// Makes a TagConfiguration refnum type for a specialized plugin with data types
        /// </summary>
        /// <param name="specializedType">The specialized type</param>
        public static ValriTor MakeTagConfiguration(ValriTor specializedType)
        {
            // This uses the generic root because a specialized type is supplied. The parameterless
            // overload uses the non-generic root.
            return DefineTagConfigurationGeneric()
                .SetGenericParameter(specializedType)
                .CreateType();
        }

        /// <summary>
        /// Makes a standard TagEndpoint refnum type
        /// </summary>
        public static ValriTor MakeTagEndpoint()
        {
            return DefineTagEndpoint().CreateType();
        }

        /// <summary>
        /// Makes a TagEndpoint refnum type for a specialized plugin with a data type.
        /// </summary>
        /// <param name="specializedType">The specialized type</param>
        public static ValriTor MakeTagEndpoint(ValriTor specializedType)
        {
            return DefineTagEndpointGeneric()
                .SetGenericParameter(specializedType)
                .CreateType();
        }

        /// <summary>
        /// Makes a TagEndpoint refnum type with read access
        /// </summary>
        public static ValriTor MakeTagReadEndpoint()
        {
            // Read access is added to the builder before CreateType, so the created type carries
            // that access.
            return DefineTagEndpoint()
                .AddReadAccess()
                .CreateType();
        }

        /// <summary>
        /// Makes a TagEndpoint refnum type for a specialized plugin with a data type and read access
        /// </summary>
        /// <param name="specializedType">The specialized type</param>
        public static ValriTor MakeTagReadEndpoint(ValriTor specializedType)
        {
            // Access is added before the generic parameter, and the other specialized endpoint
            // makers follow the same order.
            return DefineTagEndpointGeneric()
                .AddReadAccess()
                .SetGenericParameter(specializedType)
                .CreateType();
        }

        /// <summary>
        /// Makes a TagEndpoint refnum type with write access
        /// </summary>
        public static ValriTor MakeTagWriteEndpoint()
        {
            // This matches MakeTagReadEndpoint but adds write access only.
            return DefineTagEndpoint()
                .AddWriteAccess()
                .CreateType();
        }

        /// <summary>
        /// Makes a TagEndpoint refnum type for a specialized plugin with a data type and write access
        /// </summary>
        /// <param name="specializedType">The specialized type</param>
        public static ValriTor MakeTagWriteEndpoint(ValriTor specializedType)
        {
            return DefineTagEndpointGeneric()
                .AddWriteAccess()
                .SetGenericParameter(specializedType)
                .CreateType();
        }

        /// <summary>
        /// Makes a TagEndpoint refnum type with read and write access
        /// </summary>
        public static ValriTor MakeTagReadWriteEndpoint()
        {
            // Read and write are two separate AddAccess calls on one builder. Dropping either call
            // leaves a one-way endpoint.
            return DefineTagEndpoint()
                .AddReadAccess()
                .AddWriteAccess()
                .CreateType();
        }

        /// <summary>
        /// Makes a TagEndpoint refnum type for a specialized plugin with a data type and read and write access
        /// </summary>
        /// <param name="specializedType">The specialized type</param>
        public static ValriTor MakeTagReadWriteEndpoint(ValriTor specializedType)
        {
            // This is the specialized form of the read-write endpoint. Both accesses are added
            // before the generic parameter, the same as in the single-access overloads.
            return DefineTagEndpointGeneric()
                .AddReadAccess()
                .AddWriteAccess()
                .SetGenericParameter(specializedType)
                .CreateType();
        }
    }
}
