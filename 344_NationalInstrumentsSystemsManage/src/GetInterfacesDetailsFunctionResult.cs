using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemsManagement.Ip.Json;

namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>The object representing the result of the get_interfaces_details function.</summary>
    public sealed class GetInterfacesDetailsFunctionResult : FunctionResult
    {
        /// <summary>
        /// Builds the typed result from the generic one by parsing the return data as an object
        /// with an "interfaces" array.
        /// </summary>
        internal GetInterfacesDetailsFunctionResult(FunctionResult genericResult) : base(genericResult)
        {
            // Empty or null return data yields no interfaces rather than a parse error; malformed
            // data surfaces as SystemsManagementException with ResponseNull.
            var interfaces = string.IsNullOrEmpty(SerializedReturnData) ?
                null : Utilities.Deserialize<InterfacesJson>(SerializedReturnData).interfaces;

            // A missing "interfaces" member gives an empty sequence, so callers never see a null
            // InterfacesDetails from this path.
            InterfacesDetails = interfaces != null
                ? interfaces.Select(interfaceJson => new InterfaceDetails(interfaceJson)).ToArray()
                : Enumerable.Empty<InterfaceDetails>();
        }

        /// <inheritdoc/>
        /// <param name="statusCode">The status code from the response envelope.</param>
        /// <param name="success">
        /// Was the opration successful. This is only valid if the message is a response type.
        /// </param>
        /// <param name="returnCode">The return code of the FSC operation, if applicable.</param>
        /// <param name="interfaceDetails">The details of the interfaces.</param>
        public GetInterfacesDetailsFunctionResult(ErrorCode statusCode, bool success, int? returnCode, IEnumerable<InterfaceDetails> interfaceDetails) : base(CreateSerializedReturnData(interfaceDetails), statusCode, success, returnCode)
        {
            // Kept as given, so this property can be null here even though the serialized data
            // then holds an empty array.
            InterfacesDetails = interfaceDetails;
        }

        /// <summary>Retrieves a specific <see cref="GetInterfacesDetailsFunctionResult"/> based on the supplied <see cref="FunctionResult"/>.</summary>
        public static GetInterfacesDetailsFunctionResult GetSpecificResult(FunctionResult genericResult)
        {
            // Wraps construction so that a ResponseNull parse failure reaches the caller as
            // FormatException.
            return Utilities.GetSpecificType(genericResult, x => new GetInterfacesDetailsFunctionResult(x));
        }

        /// <summary>Gets the details of the interfaces</summary>
        public IEnumerable<InterfaceDetails> InterfacesDetails { get; }

        /// <summary>
        /// Produces the same JSON shape the parsing constructor reads, so a result built in code
        /// round-trips through the generic form.
        /// </summary>
        private static string CreateSerializedReturnData(IEnumerable<InterfaceDetails> interfaceDetails)
        {
            // A null sequence serializes as an empty array rather than a null member.
            var interfacesJsonRepresentations = interfaceDetails == null ? new InterfaceDetailsJson[0] :
                        interfaceDetails.Select(x => x.CreateJsonObject()).ToArray();
            return Utilities.Serialize(new InterfacesJson() { interfaces = interfacesJsonRepresentations });
        }
    }
}
