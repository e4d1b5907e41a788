/*
 * Factory helpers that create message refnum types from MessageTypeBuilder chains. Each Define
 * method returns a fresh builder rooted at one MessageInterfaces type. Each Make method extends
 * such a chain with access interfaces and then calls CreateType. The overloads taking a ValriTor
 * also set a generic parameter, while the overloads without a parameter use the non-generic roots.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    internal static class MessageRefnumTypes
    {
        /// <summary>
        /// Builds the same chain as MakeMessageReceiveEndpoint(ValriTor): a generic endpoint root
        /// plus the receive interface.
        /// </summary>
        public static ValriTor MakeMessageReadEndpoint(ValriTor specializedType)
        {
            return DefineMessageEndpointGeneric().AddReadAccess().SetGenericParameter(specializedType).CreateType();
        }

        /// <summary>
        /// Builds the same chain as MakeMessageSendEndpoint(ValriTor): a generic endpoint root plus
        /// the send interface.
        /// </summary>
        public static ValriTor MakeMessageWriteEndpoint(ValriTor specializedType)
        {
            return DefineMessageEndpointGeneric().AddWriteAccess().SetGenericParameter(specializedType).CreateType();
        }

        /// <summary>
        /// Adds both the receive and the send interface, so the result carries the constraints of
        /// MakeMessageReceiveEndpoint and MakeMessageSendEndpoint together.
        /// </summary>
        public static ValriTor MakeMessageReadWriteEndpoint(ValriTor specializedType)
        {
            return DefineMessageEndpointGeneric().AddReadAccess().AddWriteAccess().SetGenericParameter(specializedType).CreateType();
        }

        /// <summary>
        /// Returns the builder without creating the type, so callers can chain further constraints
        /// before calling CreateType themselves.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineMessageConfiguration()
        {
            return new MessageTypeBuilder().SetRootConstraint(MessageInterfaces.MessageConfigurationType);
        }

        public static DataCommsTypeBuilderBase DefineMessageConfigurationGeneric()
        {
            return new MessageTypeBuilder().SetRootConstraint(MessageInterfaces.MessageConfigurationGenericType);
        }

        public static DataCommsTypeBuilderBase DefineMessageEndpoint()
        {
            return new MessageTypeBuilder().SetRootConstraint(MessageInterfaces.MessageEndpointType);
        }

        /// <summary>
        /// This is the generic root used by every Make overload that takes a specialized type.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineMessageEndpointGeneric()
        {
            return new MessageTypeBuilder().SetRootConstraint(MessageInterfaces.MessageEndpointGenericType);
        }

        public static ValriTor MakeMessageConfiguration()
        {
            return DefineMessageConfiguration().CreateType();
        }

        /// <summary>
        /// The root is the generic configuration type, and the specialized type becomes its generic
        /// parameter.
        /// </summary>
        public static ValriTor MakeMessageConfiguration(ValriTor specializedType)
        {
            return DefineMessageConfigurationGeneric().SetGenericParameter(specializedType).CreateType();
        }

        public static ValriTor MakeMessageEndpoint()
        {
            return DefineMessageEndpoint().CreateType();
        }

        public static ValriTor MakeMessageEndpoint(ValriTor specializedType)
        {
            return DefineMessageEndpointGeneric().SetGenericParameter(specializedType).CreateType();
        }

        public static ValriTor MakeMessageReceiveEndpoint()
        {
            // A non-generic endpoint with only the receive interface, added through
            // MessageTypeBuilder.AddReadAccess.
            return DefineMessageEndpoint().AddReadAccess().CreateType();
        }

        public static ValriTor MakeMessageReceiveEndpoint(ValriTor specializedType)
        {
            // Access constraints are added before SetGenericParameter, the same order used by all
            // the generic overloads here.
            return DefineMessageEndpointGeneric().AddReadAccess().SetGenericParameter(specializedType).CreateType();
        }

        public static ValriTor MakeMessageSendEndpoint()
        {
            // Same as the receive endpoint above, but adds the send interface through
            // AddWriteAccess.
            return DefineMessageEndpoint().AddWriteAccess().CreateType();
        }

        public static ValriTor MakeMessageSendEndpoint(ValriTor specializedType)
        {
            return DefineMessageEndpointGeneric().AddWriteAccess().SetGenericParameter(specializedType).CreateType();
        }
    }
}
