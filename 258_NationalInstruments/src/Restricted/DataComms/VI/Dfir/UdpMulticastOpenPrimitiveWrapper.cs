/*
 * Builds a legacy UDP multicast open primitive on a diagram and exposes its eight terminals by
 * name. Create makes the node and gives each terminal a direction and data type by position. The
 * three outputs come first: error, actual port (UInt16) and the UDP connection refnum. The five
 * inputs follow: net address (UInt32), error, time to live (UInt16), multicast address (UInt32)
 * and port (UInt16). The wrapper keeps no other state.
 */
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler.Dfir;
namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class UdpMulticastOpenPrimitiveWrapper
    {
        /// <summary>
        /// The constructor is private, so Create is the only way to get an instance with every
        /// terminal set.
        /// </summary>
        private UdpMulticastOpenPrimitiveWrapper()
        {
        }
        public static UdpMulticastOpenPrimitiveWrapper Create(Diagram diagram)
        {
            var result = new UdpMulticastOpenPrimitiveWrapper();

            // The final argument 8 matches the eight terminal indexes, 0 through 7, that are read
            // below.
            var legacyNode = LegacyPrimitive.Create(diagram, "UDP Multicast Open", 1727, false, false, 8);
            result.ErrorOutTerm = legacyNode.Terminals[0];
            result.ErrorOutTerm.Direction = Direction.Output;
            result.ErrorOutTerm.DataType = PFTypes.Error;
            // The actual port output and the port input at index 7 share the UInt16 type. This
            // keeps the two port values on the same numeric type.
            result.ActualPortTerm = legacyNode.Terminals[1];
            result.ActualPortTerm.Direction = Direction.Output;
            result.ActualPortTerm.DataType = PFTypes.UInt16;
            result.ConnectionIdTerm = legacyNode.Terminals[2];
            result.ConnectionIdTerm.Direction = Direction.Output;
            result.ConnectionIdTerm.DataType = Restricted.DataComms.DataTypes.TcpUdp.UdpNetworkConnectionRefnum;
            // Both addresses, here and at index 6, are typed UInt32. Only the terminal index tells
            // them apart.
            result.NetAddressTerm = legacyNode.Terminals[3];
            result.NetAddressTerm.Direction = Direction.Input;
            result.NetAddressTerm.DataType = PFTypes.UInt32;
            result.ErrorInTerm = legacyNode.Terminals[4];
            result.ErrorInTerm.Direction = Direction.Input;
            result.ErrorInTerm.DataType = PFTypes.Error;
            result.TimeToLiveTerm = legacyNode.Terminals[5];
            result.TimeToLiveTerm.Direction = Direction.Input;
            result.TimeToLiveTerm.DataType = PFTypes.UInt16;
            result.MulticastAddressTerm = legacyNode.Terminals[6];
            result.MulticastAddressTerm.Direction = Direction.Input;
            result.MulticastAddressTerm.DataType = PFTypes.UInt32;
            result.PortTerm = legacyNode.Terminals[7];
            result.PortTerm.Direction = Direction.Input;
            result.PortTerm.DataType = PFTypes.UInt16;
            return result;
        }

        public Terminal ErrorOutTerm { get; private set; }
        public Terminal ActualPortTerm { get; private set; }
        public Terminal ConnectionIdTerm { get; private set; }
        public Terminal NetAddressTerm { get; private set; }
        public Terminal ErrorInTerm { get; private set; }
        public Terminal TimeToLiveTerm { get; private set; }
        public Terminal MulticastAddressTerm { get; private set; }
        public Terminal PortTerm { get; private set; }
    }
}
