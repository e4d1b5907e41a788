using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Plugin
{
    /// <summary>
    /// Extension methods for code sharing amongst plugin nodes
    /// </summary>
    public static class PluginNodeExtensions
    {
        /// <summary>
        /// Adds errors if the terminals are wired incorrectly.
        /// </summary>
        public static void TestTerminalUsage(this PluginNode node)
        {
            // Zip stops at the shorter sequence, so terminals without a description, or
            // descriptions without a terminal, are skipped silently.
            foreach (var terminal in node.TerminalInfo.Zip(node.Terminals))
            {
                switch (terminal.Key.Usage)
                {
                    case(TerminalUsage.Recommended):
                        terminal.Value.TestRecommendedTerminalConnected();
                        break;
                    case(TerminalUsage.Required):
                        terminal.Value.TestRequiredTerminalConnected();
                        break;
                    case (TerminalUsage.DynamicDispatch):
                        terminal.Value.TestDynamicDispatchTerminalConnected();
                        break;
                    case (TerminalUsage.Optional):
                    // A terminal info's default usage: the description names no usage (the VI builder's infos),
                    // and the node checks its own terminals.
                    case (TerminalUsage.ComputeExecution):
                        break;
                    default:
                        // Any usage value not listed here, such as one added later, stops
                        // compilation instead of being ignored.
                        throw new System.InvalidOperationException("Unknown terminal usage.");
                }
            }
        }

        /// <summary>
        /// Sets the type of the terminals of this Node to the ones specified in the TerminalInfos of this node
        /// </summary>
        public static void SetTerminalTypes(this PluginNode node)
        {
            // Types come only from the description; whatever is wired to the terminal does not
            // change them.
            foreach (var terminal in node.TerminalInfo.Zip(node.Terminals))
                terminal.Value.DataType = terminal.Key.DataType;
        }

        /// <summary>
        /// does standard checking for a refnum in a Plugin Node
        /// </summary>
        /// <param name="node">The plugin node owning the terminal.</param>
        /// <param name="refnumTerminal">Terminal expected to be type Refnum</param>
        public static void VerifyReferenceInTerminal(this PluginNode node, Terminal refnumTerminal)
        {
            refnumTerminal.TestRequiredTerminalConnected();
            // The input type is pulled first so the refnum checks below look at the wired type.
            refnumTerminal.PullInputType();
            if (refnumTerminal.DataType.HasRefnumUdrNamespaceAndClassAttributes() == false ||
                refnumTerminal.DataType.IsTag() ||
                refnumTerminal.IsConnected == false)
            {
                // A terminal that is unwired, not a refnum with namespace and class, or a tag, is
                // set to Void.
                refnumTerminal.DataType = NationalInstruments.DataTypes.SolvaNia.Void;
                // Unwired terminals get no conflict message here; the required-terminal check
                // above already reports them.
                if (refnumTerminal.IsConnected)
                {
                    refnumTerminal.SetDfirMessage(TerminalUserMessages.CreateRefnumTypeConflictMessage(refnumTerminal.ConnectedTerminal.DataType));
                }
            }
        }
    }
}
