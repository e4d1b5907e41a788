using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Exposes basic features of the Network Streams Destroy Endpoint primitive
    /// </summary>
    internal class NetworkStreamsDestroyEndpointPrimitiveWrapper
    {
        /// <summary>
        /// Error in terminal
        /// </summary>
        public Terminal ErrIn { get; private set; }

        /// <summary>
        /// Error out terminal
        /// </summary>
        public Terminal ErrOut { get; private set; }

        /// <summary>
        /// Reference input terminal
        /// </summary>
        public Terminal RefIn { get; private set; }

        /// <summary>
        /// Factory Method to create an instance of this class
        /// </summary>
        /// <param name="diagram">The diagram to create the wrapper primitives on.</param>
        /// <param name="refType">Writer/Reader ref type.</param>
        /// <returns>New Network Streams Destroy Endpoint Primitive wrapper.</returns>
        public static NetworkStreamsDestroyEndpointPrimitiveWrapper Create(Diagram diagram, ValriTor refType)
        {
            var ret = new NetworkStreamsDestroyEndpointPrimitiveWrapper();
            // Three terminals: the error out at index 0, then the error in and the reference
            // inputs.
            var primitive = LegacyPrimitive.Create(diagram, "Destroy Stream Endpoint",
                23794, false, true, 3);

            ret.ErrOut = primitive.Terminals[0];
            ret.ErrOut.Direction = Direction.Output;
            ret.ErrOut.DataType = PFTypes.Error;
            ret.ErrIn = primitive.Terminals[1];
            ret.ErrIn.Direction = Direction.Input;
            ret.ErrIn.DataType = PFTypes.Error;
            ret.RefIn = primitive.Terminals[2];
            ret.RefIn.Direction = Direction.Input;
            // The caller's type is used as given, so either a reader or a writer reference type
            // can be passed. There is no reference output, so the reference ends at this node.
            ret.RefIn.DataType = refType;
            return ret;
        }

        /// <summary>
        /// Private default constructor use <see cref="Create"/> instead.
        /// </summary>
        private NetworkStreamsDestroyEndpointPrimitiveWrapper()
        {
        }
    }
}
