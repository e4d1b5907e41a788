namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Represents a request to FSC for setting an interface to request link-local addresses only</summary>
    public sealed class SetLinkLocalOnlyAllFunctionRequest : IFunctionRequest
    {
        /// <summary>Creates a set interface to link-local only FSC request</summary>
        /// <param name="interfaceToConfigure">The interface to configure</param>
        public SetLinkLocalOnlyAllFunctionRequest(string interfaceToConfigure)
        {
            // The argument is serialized at once, so a null interface name goes out as an empty
            // string in a one-element array.
            Arguments = new InterfaceFunctionArgs(interfaceToConfigure);
        }

        /// <summary>It is a special identifier representing FSC function "ip.set_linklocal_only_all".</summary>
        public static readonly string FunctionName = "ip.set_linklocal_only_all";

        /// <inheritdoc />
        public string Name => FunctionName;

        /// <summary>The arguments to be sent as part of the function request.</summary>
        public IFunctionArgs Arguments { get; private set; }
    }
}
