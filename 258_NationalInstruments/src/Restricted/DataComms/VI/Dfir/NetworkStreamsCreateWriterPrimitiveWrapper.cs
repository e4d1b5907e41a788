using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Exposes basic features of the Network Streams Create Writer primitive.
    /// </summary>
    internal class NetworkStreamsCreateWriterPrimitiveWrapper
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
        /// Error out terminal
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
        /// Reader URL input terminal
        /// </summary>
        public Terminal ReaderUrl { get; private set; }

        /// <summary>
        /// Writer name input terminal
        /// </summary>
        public Terminal WriterName { get; private set; }

        /// <summary>
        /// Factory Method to create an instance of this class
        /// </summary>
        /// <param name="diagram">The diagram to create the wrapper primitives on.</param>
        /// <param name="refType">Writer ref type.</param>
        /// <param name="allocationModeDataType">Allocation mode data type.</param>
        /// <returns>New Create Network Stream Writer primitive wrapper.</returns>
        public static NetworkStreamsCreateWriterPrimitiveWrapper Create(Diagram diagram, ValriTor refType, ValriTor allocationModeDataType)
        {
            var ret = new NetworkStreamsCreateWriterPrimitiveWrapper();
            // The terminal count passed here must cover indices 0 through 8. The two outputs come
            // first, then the inputs, the same layout as the reader primitive.
            var primitive = LegacyPrimitive.Create(diagram, "Create Network Stream Writer Endpoint",
                23810, false, true, 9);

            ret.ErrOut = primitive.Terminals[0];
            ret.ErrOut.Direction = Direction.Output;
            ret.ErrOut.DataType = PFTypes.Error;
            ret.RefOut = primitive.Terminals[1];
            ret.RefOut.Direction = Direction.Output;
            // The generic write reference is specialized with refType, so the reference wire
            // carries the stream's element type.
            ret.RefOut.DataType = ReferencesTypeUtilities.SpecializeReferenceType(NetworkStreamsBaseNode.WriteNetworkStreamsGenericReferenceType, refType);
            ret.Timeout = primitive.Terminals[2];
            ret.Timeout.Direction = Direction.Input;
            ret.Timeout.DataType = PFTypes.Int32;
            ret.AllocationMode = primitive.Terminals[3];
            ret.AllocationMode.Direction = Direction.Input;
            ret.AllocationMode.DataType = allocationModeDataType;
            ret.BufferSize = primitive.Terminals[4];
            ret.BufferSize.Direction = Direction.Input;
            ret.BufferSize.DataType = PFTypes.Int32;
            ret.ErrIn = primitive.Terminals[5];
            ret.ErrIn.Direction = Direction.Input;
            ret.ErrIn.DataType = PFTypes.Error;
            ret.DataType = primitive.Terminals[6];
            ret.DataType.Direction = Direction.Input;
            // refType is used both as this data type input and as the reference specialization
            // above, so the two always agree.
            ret.DataType.DataType = refType;
            ret.ReaderUrl = primitive.Terminals[7];
            ret.ReaderUrl.Direction = Direction.Input;
            // At index 7 the writer takes the reader's URL, where the reader primitive takes the
            // writer's URL.
            ret.ReaderUrl.DataType = PFTypes.String;
            ret.WriterName = primitive.Terminals[8];
            ret.WriterName.Direction = Direction.Input;
            ret.WriterName.DataType = PFTypes.String;
            return ret;
        }

        /// <summary>
        /// Private default constructor use <see cref="Create"/> instead.
        /// </summary>
        private NetworkStreamsCreateWriterPrimitiveWrapper()
        {
        }
    }
}
