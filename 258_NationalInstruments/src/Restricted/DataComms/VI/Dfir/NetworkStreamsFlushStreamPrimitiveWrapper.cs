using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Exposes basic features of the Network Streams Flush and Stop Stream primitive
    /// </summary>
    internal class NetworkStreamsFlushStreamPrimitiveWrapper
    {
        /// <summary>
        /// Reference input terminal
        /// </summary>
        public Terminal RefIn { get; private set; }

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
        /// Wait Condition input terminal
        /// </summary>
        public Terminal WaitCondition { get; private set; }

        /// <summary>
        /// Timeout input terminal
        /// </summary>
        public Terminal Timeout { get; private set; }

        /// <summary>
        /// Timed out output terminal
        /// </summary>
        public Terminal TimedOut { get; private set; }

        /// <summary>
        /// Factory Method to create an instance of this class
        /// </summary>
        /// <param name="diagram">The diagram to create the wrapper primitives on.</param>
        /// <param name="refType">Writer ref type.</param>
        /// <param name="flushAndWaitDataType">Flush and wait data type.</param>
        /// <returns>New Network Streams Flush and Stop Stream Primitive wrapper.</returns>
        public static NetworkStreamsFlushStreamPrimitiveWrapper Create(Diagram diagram, ValriTor refType, ValriTor flushAndWaitDataType)
        {
            var ret = new NetworkStreamsFlushStreamPrimitiveWrapper();
            // Seven terminals: outputs at indices 0 to 2, inputs at indices 3 to 6. Every index
            // below depends on this order.
            var primitive = LegacyPrimitive.Create(diagram, "Flush and Stop Stream",
                23808, false, true, 7);

            ret.ErrOut = primitive.Terminals[0];
            ret.ErrOut.Direction = Direction.Output;
            ret.ErrOut.DataType = PFTypes.Error;
            ret.TimedOut = primitive.Terminals[1];
            ret.TimedOut.Direction = Direction.Output;
            // The timed-out output is Boolean, separate from the error, so a timeout can be
            // detected without inspecting the error out.
            ret.TimedOut.DataType = PFTypes.Boolean;
            ret.RefOut = primitive.Terminals[2];
            ret.RefOut.Direction = Direction.Output;
            // The reference output has the same type as the reference input, so the reference
            // passes through to later nodes unchanged.
            ret.RefOut.DataType = refType;
            ret.ErrIn = primitive.Terminals[3];
            ret.ErrIn.Direction = Direction.Input;
            ret.ErrIn.DataType = PFTypes.Error;
            ret.Timeout = primitive.Terminals[4];
            ret.Timeout.Direction = Direction.Input;
            ret.Timeout.DataType = PFTypes.Int32;
            ret.WaitCondition = primitive.Terminals[5];
            ret.WaitCondition.Direction = Direction.Input;
            // The wait condition type comes from the caller rather than being fixed here.
            ret.WaitCondition.DataType = flushAndWaitDataType;
            ret.RefIn = primitive.Terminals[6];
            ret.RefIn.Direction = Direction.Input;
            ret.RefIn.DataType = refType;
            return ret;
        }

        /// <summary>
        /// Private default constructor use <see cref="Create"/> instead.
        /// </summary>
        private NetworkStreamsFlushStreamPrimitiveWrapper()
        {
        }
    }
}
