namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Represents function arguments for that modify an interface</summary>
    public sealed class InterfaceFunctionArgs : IFunctionArgs
    {
        /// <summary>
        /// Null becomes an empty string in the payload, while InterfaceToModify keeps the null.
        /// </summary>
        internal InterfaceFunctionArgs(string interfaceToModify)
        {
            InterfaceToModify = interfaceToModify;
            SerializedArgs = Utilities.Serialize(new[] { interfaceToModify ?? string.Empty });
        }

        /// <summary>
        /// Parses a generic payload that must be a JSON array of exactly one string.
        /// </summary>
        internal InterfaceFunctionArgs(IFunctionArgs genericArgs)
        {
            SerializedArgs = genericArgs.SerializedArgs;
            string[] args = Utilities.Deserialize<string[]>(SerializedArgs);
            // Zero or several entries are rejected; a null or empty payload makes args null and
            // throws NullReferenceException instead.
            if (args.Length != 1)
            {
                throw new System.FormatException("Invalid format for InterfaceFunctionArgs");
            }
            InterfaceToModify = args[0];
        }

        /// <summary>Retrieves a specific <see cref="InterfaceFunctionArgs"/> based on the supplied <see cref="IFunctionArgs"/>.</summary>
        public static InterfaceFunctionArgs GetSpecificFunctionArgs(IFunctionArgs genericArgs)
        {
            // Turns ResponseNull parse failures into FormatException for the caller.
            return Utilities.GetSpecificType(genericArgs, x => new InterfaceFunctionArgs(x));
        }

        /// <summary>Gets the interface that would be modified.</summary>
        public string InterfaceToModify { get; private set; }

        /// <inheritdoc />
        public string SerializedArgs { get; private set; }
    }
}
