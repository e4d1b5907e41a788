using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Exposes basic features of the Create Network Stream Reader Endpoint primitive
    /// </summary>
    internal class NetworkStreamsCreateReaderPrimitiveWrapper
    {
        /// <summary>
        /// Reference output terminal
        /// </summary>
        public Terminal RefOut { get; private set; }

        /// <summary>
        /// Error in terminal
        /// </summary>
        public Terminal ErrIn { get; private set; }

        /// <summary>
        /// Error Out terminal
        /// </summary>
        public Terminal ErrOut { get; private set; }

        /// <summary>
        /// Data type input terminal
        /// </summary>
        public Terminal DataType { get; private set; }

        /// <summary>
        /// Timeout input terminal
        /// </summary>
        public Terminal Timeout { get; private set; }

        /// <summary>
        /// Allocation mode input terminal
        /// </summary>
        public Terminal AllocationMode { get; private set; }

        /// <summary>
        /// Buffer size input terminal
        /// </summary>
        public Terminal BufferSize { get; private set; }

        /// <summary>
        /// Writer URL input terminal
        /// </summary>
        public Terminal WriterUrl { get; private set; }

        /// <summary>
        /// Reader name input terminal
        /// </summary>
        public Terminal ReaderName { get; private set; }

        /// <summary>
        /// Factory method to create an instance of this class.
        /// </summary>
        /// <param name="diagram">The diagram to create the wrapper primitives on.</param>
        /// <param name="elementDataType">New reader element data type.</param>
        /// <param name="allocationModeDataType">New allocation mode data type.</param>
        /// <returns>New Network Streams Create Reader Primitive wrapper.</returns>
        public static NetworkStreamsCreateReaderPrimitiveWrapper Create(Diagram diagram, ValriTor elementDataType, ValriTor allocationModeDataType)
        {
            var ret = new NetworkStreamsCreateReaderPrimitiveWrapper();
            // The terminal count passed here must cover every index used below, 0 through 8.
            // Outputs come first at indices 0 and 1, then the inputs.
            var primitive = LegacyPrimitive.Create(diagram, "Create Network Stream Reader Endpoint",
                23811, false, true, 9);

            ret.ErrOut = primitive.Terminals[0];
            ret.ErrOut.Direction = Direction.Output;
            ret.ErrOut.DataType = PFTypes.Error;
            ret.RefOut = primitive.Terminals[1];
            ret.RefOut.Direction = Direction.Output;
            // The generic read reference is specialized with the element type, so downstream nodes
            // see the stream's element type on the reference wire.
            ret.RefOut.DataType = ReferencesTypeUtilities.SpecializeReferenceType(NetworkStreamsBaseNode.ReadNetworkStreamsGenericReferenceType, elementDataType);
            ret.Timeout = primitive.Terminals[2];
            ret.Timeout.Direction = Direction.Input;
            ret.Timeout.DataType = PFTypes.Int32;
            ret.AllocationMode = primitive.Terminals[3];
            ret.AllocationMode.Direction = Direction.Input;
            // The allocation mode type is supplied by the caller rather than fixed here.
            ret.AllocationMode.DataType = allocationModeDataType;
            ret.BufferSize = primitive.Terminals[4];
            ret.BufferSize.Direction = Direction.Input;
            ret.BufferSize.DataType = PFTypes.Int32;
            ret.ErrIn = primitive.Terminals[5];
            ret.ErrIn.Direction = Direction.Input;
            ret.ErrIn.DataType = PFTypes.Error;
            ret.DataType = primitive.Terminals[6];
            ret.DataType.Direction = Direction.Input;
            // This terminal takes the element type itself, which is the same type used to
            // specialize the reference output.
            ret.DataType.DataType = elementDataType;
            ret.WriterUrl = primitive.Terminals[7];
            ret.WriterUrl.Direction = Direction.Input;
            ret.WriterUrl.DataType = PFTypes.String;
            ret.ReaderName = primitive.Terminals[8];
            ret.ReaderName.Direction = Direction.Input;
            ret.ReaderName.DataType = PFTypes.String;
            return ret;
        }

        /// <summary>
        /// Private default constructor use <see cref="Create"/> instead.
        /// </summary>
        private NetworkStreamsCreateReaderPrimitiveWrapper()
        {
        }
    }
}
