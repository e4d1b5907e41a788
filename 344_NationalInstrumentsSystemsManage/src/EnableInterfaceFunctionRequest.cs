namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Represents a request to FSC for enabling an interface</summary>
    public sealed class EnableInterfaceFunctionRequest : IFunctionRequest
    {
        /// <summary>Creates an Enable interface FSC request</summary>
        /// <param name="interfaceToEnable">The interface to enable</param>
        public EnableInterfaceFunctionRequest(string interfaceToEnable)
        {
            // The argument is serialized at once, so a null interface name goes out as an empty
            // string in a one-element array.
            Arguments = new InterfaceFunctionArgs(interfaceToEnable);
        }

        /// <summary>It is a special identifier representing FSC function "ip.enable".</summary>
        public static readonly string FunctionName = "ip.enable";

        /// <inheritdoc />
        public string Name => FunctionName;

        /// <summary>The arguments to be sent as part of the function request.</summary>
        public IFunctionArgs Arguments { get; }
    }
}
