/*
 * Builds a legacy TCP close-connection primitive on a diagram and exposes its five terminals by
 * name. Create makes the node and then gives each terminal a direction and data type by index: two
 * outputs (error and connection refnum), then three inputs (error, Boolean abort flag and
 * connection refnum). The wrapper has no other state, and its properties are set only inside
 * Create.
 */
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler.Dfir;
namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class TcpCloseConnectionPrimitiveWrapper
    {
        /// <summary>
        /// The constructor is private, so instances exist only through Create, which fills every
        /// terminal property.
        /// </summary>
        private TcpCloseConnectionPrimitiveWrapper()
        {
        }
        public static TcpCloseConnectionPrimitiveWrapper Create(Diagram diagram)
        {
            var result = new TcpCloseConnectionPrimitiveWrapper();

            // The final argument 5 matches the five terminal indexes, 0 through 4, that are read
            // below.
            var legacyNode = LegacyPrimitive.Create(diagram, "TCP Close Connection", 1713, false, true, 5);
            // Roles are tied to terminals by position alone. If an index is wrong, the wrong
            // terminal silently gets this direction and type.
            result.ErrorOutTerm = legacyNode.Terminals[0];
            result.ErrorOutTerm.Direction = Direction.Output;
            result.ErrorOutTerm.DataType = PFTypes.Error;
            result.RefOutTerm = legacyNode.Terminals[1];
            result.RefOutTerm.Direction = Direction.Output;
            result.RefOutTerm.DataType = Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum;
            result.ErrorInTerm = legacyNode.Terminals[2];
            result.ErrorInTerm.Direction = Direction.Input;
            result.ErrorInTerm.DataType = PFTypes.Error;
            result.AbortTerminal = legacyNode.Terminals[3];
            result.AbortTerminal.Direction = Direction.Input;
            result.AbortTerminal.DataType = PFTypes.Boolean;
            result.RefInTerm = legacyNode.Terminals[4];
            result.RefInTerm.Direction = Direction.Input;
            result.RefInTerm.DataType = Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum;
            return result;
        }

        /// <summary>
        /// These properties refer to the legacy node's own terminals, so wiring to them wires the
        /// primitive directly.
        /// </summary>
        public Terminal ErrorOutTerm { get; private set; }
        public Terminal RefOutTerm { get; private set; }
        public Terminal AbortTerminal { get; private set; }
        public Terminal ErrorInTerm { get; private set; }
        public Terminal RefInTerm { get; private set; }
    }
}
