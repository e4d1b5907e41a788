// Stand-in for the FPGA module's HLS syntax check of a node, which the multirate diagram (238) asks before it hands a node or
// clump to HLS. The module's per-node policy is not in the tree: the stand-in checks the data types, as the multirate
// diagram's own FPGA syntax checker does (HLS takes fixed-point, integer and boolean data, no floating-point data).
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// The HLS target's node syntax check.
    /// </summary>
    public static class TargetSyntaxNodeChecker
    {
        /// <summary>
        /// Whether HLS supports the node: no terminal carries floating-point data (an array by its element type).
        /// </summary>
        public static bool IsSupportedWithDataTypeAndPolicy(Node node)
        {
            return node.Terminals.All(terminal => terminal.DataType == null || !terminal.DataType.GetElementTypeIfArrayUsingEphemeral().IsFloatingPoint());
        }
    }
}
