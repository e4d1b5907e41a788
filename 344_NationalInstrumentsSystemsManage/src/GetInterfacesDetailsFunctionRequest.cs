namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Represents a request to FSC for obtaining the network interfaces details</summary>
    public sealed class GetInterfacesDetailsFunctionRequest : IFunctionRequest
    {
        /// <summary>It is a special identifier representing FSC function "ip.get_interfaces_details".</summary>
        public static readonly string FunctionName = "ip.get_interfaces_details";

        /// <summary>
        /// One shared instance serves every request, since this function takes no arguments and the
        /// serialized form never changes.
        /// </summary>
        private static readonly IFunctionArgs Args = new GetInterfacesDetailsFunctionArgs();

        /// <inheritdoc />
        public string Name => FunctionName;

        /// <summary>
        /// The arguments to be sent as part of the function request. This function’s request arguments will be empty.
        /// </summary>
        public IFunctionArgs Arguments => Args;
    }
}
