/*
 * Builds a legacy UDP close primitive on a diagram and exposes its four terminals by name. Create
 * makes the node and assigns direction and type by index: error and UDP refnum outputs at 0 and 1,
 * then error and UDP refnum inputs at 2 and 3. Unlike the TCP close wrapper, this one has no abort
 * terminal.
 */
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler.Dfir;
namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class UdpClosePrimitiveWrapper
    {
        /// <summary>
        /// The constructor is private, so Create is the only way to get an instance with every
        /// terminal set.
        /// </summary>
        private UdpClosePrimitiveWrapper()
        {
        }
        public static UdpClosePrimitiveWrapper Create(Diagram diagram)
        {
            var result = new UdpClosePrimitiveWrapper();

            // The final argument 4 matches the four terminal indexes, 0 through 3, that are read
            // below.
            var legacyNode = LegacyPrimitive.Create(diagram, "UDP Close", 1726, false, false, 4);
            result.ErrorOutTerm = legacyNode.Terminals[0];
            result.ErrorOutTerm.Direction = Direction.Output;
            result.ErrorOutTerm.DataType = PFTypes.Error;
            result.RefOutTerm = legacyNode.Terminals[1];
            result.RefOutTerm.Direction = Direction.Output;
            result.RefOutTerm.DataType = Restricted.DataComms.DataTypes.TcpUdp.UdpNetworkConnectionRefnum;
            result.ErrorInTerm = legacyNode.Terminals[2];
            result.ErrorInTerm.Direction = Direction.Input;
            result.ErrorInTerm.DataType = PFTypes.Error;
            // The refnum input is the last terminal. Its type, UdpNetworkConnectionRefnum, is the
            // same as the refnum output at index 1.
            result.RefInTerm = legacyNode.Terminals[3];
            result.RefInTerm.Direction = Direction.Input;
            result.RefInTerm.DataType = Restricted.DataComms.DataTypes.TcpUdp.UdpNetworkConnectionRefnum;
            return result;
        }

        public Terminal ErrorOutTerm { get; private set; }
        public Terminal RefOutTerm { get; private set; }
        public Terminal ErrorInTerm { get; private set; }
        public Terminal RefInTerm { get; private set; }
    }
}
