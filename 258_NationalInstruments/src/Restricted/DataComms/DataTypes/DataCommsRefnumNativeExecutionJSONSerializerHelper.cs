/*
 * Tells native execution JSON serialization which DataComms refnum types it handles and how each
 * is described at runtime. HandlesRefnumType is a yes/no test over the supported families.
 * GetNativeExecutionInformation then maps a type to one of three forms: a built-in refnum kind, a
 * tag refnum with a UDR namespace and class, or a user-defined tag refnum in the DataComms
 * namespace. Every predicate that HandlesRefnumType accepts also has a branch in
 * GetNativeExecutionInformation, which additionally checks tag endpoints, plugin refnums and tag
 * configurations.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// Provider for IRefnumNativeExecutionJsonSerializerHelper.
    /// </summary>
    public sealed class DataCommsRefnumNativeExecutionJSONSerializerHelper : IRefnumNativeExecutionJsonSerializerHelper
    {
        /// <summary>
        /// The private constructor means Instance is the only object of this class.
        /// </summary>
        private DataCommsRefnumNativeExecutionJSONSerializerHelper()
        {
        }

        /// <summary>
        /// Gets an instance of the DataCommsRefnumNativeExecutionJSONSerializerHelper class.
        /// </summary>
        public static readonly IRefnumNativeExecutionJsonSerializerHelper Instance = new DataCommsRefnumNativeExecutionJSONSerializerHelper();

        /// <inheritdoc />
        public bool HandlesRefnumType(ValriTor refnumType)
        {
            // TCP and UDP are compared with == here, while GetNativeExecutionInformation uses
            // Equals for the same two types.
            if (refnumType == TcpUdp.TcpNetworkConnectionRefnum ||
                refnumType == TcpUdp.UdpNetworkConnectionRefnum ||
                refnumType.IsConfigurationBaseInterface() ||
                refnumType.IsDataCommsConfiguration() ||
                refnumType.IsChannelBaseInterface() ||
                refnumType.IsEndpointBaseInterface() ||
                refnumType.IsDataCommsEndpoint() ||
                refnumType.IsMessageReferenceType() ||
                refnumType.IsSharedVariableClassHierarchyType() ||
                refnumType.IsNetworkStreamsType())
            {
                // All of the types we serialize are handled here for simplicity.
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
        {
            // The first matching branch wins. For example, a type that is both a tag endpoint and
            // a DataComms endpoint gets the TagEndpoint class, because that check comes earlier.
            if (refnumType.Equals(TcpUdp.TcpNetworkConnectionRefnum))
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.TcpNetConnRefnum);
            }

            if (refnumType.Equals(TcpUdp.UdpNetworkConnectionRefnum))
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.UdpNetConnRefnum);
            }

            // Shared variable types read their UDR namespace and class from the type itself rather
            // than from fixed strings.
            if (refnumType.IsSharedVariableClassHierarchyType())
            {
                var sharedVariableRefnumUDRName = refnumType.GetRefnumUdrNamespace();
                var sharedVariableRefnumUDRClassName = refnumType.GetRefnumUdrClass();

                return RefnumNativeExecutionInformation.FormRefnumInfoForTagRefnum(sharedVariableRefnumUDRName, sharedVariableRefnumUDRClassName);
            }

            // Network streams use the tag refnum form with fixed DataExchange/NetworkStream names,
            // not the user-defined form used by the branches below.
            if (refnumType.IsNetworkStreamsType())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForTagRefnum("DataExchange", "NetworkStream");
            }

            if (refnumType.IsTagEndpoint())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForUserDefinedTagRefnum("DataComms", "TagEndpoint");
            }

            if (refnumType.IsDataCommsEndpoint())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForUserDefinedTagRefnum("DataComms", "Endpoint");
            }

            // The endpoint base interface maps to the same Endpoint class as concrete DataComms
            // endpoints.
            if (refnumType.IsEndpointBaseInterface())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForUserDefinedTagRefnum("DataComms", "Endpoint");
            }

            if (refnumType.IsPluginRefnum())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForUserDefinedTagRefnum("DataComms", "Plugin");
            }

            // The configuration base interface, tag configurations and DataComms configurations
            // all share one Configuration class.
            if (refnumType.IsConfigurationBaseInterface() || refnumType.IsTagConfiguration() || refnumType.IsDataCommsConfiguration())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForUserDefinedTagRefnum("DataComms", "Configuration");
            }

            if (refnumType.IsChannelBaseInterface())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForUserDefinedTagRefnum("DataComms", "Channel");
            }

            if (refnumType.IsMessageReferenceType())
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForUserDefinedTagRefnum("DataComms", "Message");
            }

            // Reached only when no branch matched. The message includes the type's string form.
            throw new ArgumentException(@"Cannot find NativeExecutionInformation for " + refnumType, nameof(refnumType));
        }
    }
}
