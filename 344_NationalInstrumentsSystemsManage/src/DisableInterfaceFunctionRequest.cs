namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Represents a request to FSC for disabling an interface</summary>
    public sealed class DisableInterfaceFunctionRequest : IFunctionRequest
    {
        /// <summary>Creates a disable interface FSC request</summary>
        /// <param name="interfaceToDisable">The interface to disable</param>
        public DisableInterfaceFunctionRequest(string interfaceToDisable)
        {
            // The argument is serialized at once, so a null interface name goes out as an empty
            // string in a one-element array.
            Arguments = new InterfaceFunctionArgs(interfaceToDisable);
        }

        /// <summary>It is a special identifier representing FSC function "ip.disable".</summary>
        public static readonly string FunctionName = "ip.disable";

        /// <inheritdoc />
        public string Name => FunctionName;

        /// <summary>The arguments to be sent as part of the function request.</summary>
        public IFunctionArgs Arguments { get; }
    }
}
