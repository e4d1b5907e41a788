using System;
using System.Collections.Generic;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;
using Wire = NationalInstruments.Dfir.Wire;
using Tunnel = NationalInstruments.Dfir.Tunnel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    /// <summary>
    /// Handles the node syntax phase.
    /// </summary>
    public class TargetSyntaxChecker
    {
        /// <summary>
        /// Matched by exact runtime type, so subclasses of these node types are still checked for
        /// floating-point data.
        /// </summary>
        private static readonly ReadOnlySet<Type> FloatingPointNodeExclusionList =  new ReadOnlySet<Type>(new HashSet<Type>
        {
            typeof(Wire),      // 'Wire nodes do not have fixed input and output types.Therefore, it is difficult to determine an equivalent type to check for the floating-point data type compatibility.'
            typeof(BranchNode),// 'No need to check for type because it is a control flow construct/mirror terminal'
            typeof(Tunnel),    // 'Tunnel nodes do not have fixed input and output types.Therefore, it is difficult to determine an equivalent type to check the for a floating-point data type compatibility.'
            typeof(ClumpNode), // 'No need to check for type because it is an implied frame boundary'
            typeof(DataProbeNode), // 'No need to check for type because it is an debug-time construct'
            typeof(Constant), // 'no need to check for type because the constant value has been written to and has values that will depend on the numeric-type incompatibility between the numeric display and the constant value. Thus, such types of errors could lead to a never ending error looping issue.
            typeof(ToFixedPointPrimitive), // 'No need to check for type because the To Fixed Point function can convert floating point to fixed point.'
            typeof(ToComplexFixedPointPrimitive)  // 'No need to check for type because the To Complex Fixed Point function can convert complex floating-point data type to complex fixed-point data type.'
        });

        /// <summary>
        /// Nodes of exactly these types skip the unsupported-data-type check entirely. Constant,
        /// Tunnel and the To Fixed Point functions are still checked here.
        /// </summary>
        private static readonly ReadOnlySet<Type> UnsupportedDataTypeIgnoreSet = new ReadOnlySet<Type>(new HashSet<Type>
        {
            typeof(DfirRoot),
            typeof(Diagram),
            typeof(Wire),
            typeof(DataAccessor),
            typeof(BranchNode),
            typeof(ClumpNode),
            typeof(DataProbeNode)
        });

        /// <summary>
        /// Performs the syntax checking of nodes/terminals.
        /// </summary>
        public virtual void CheckSyntax(Node node)
        {
            // Exact type match; derived node types are still checked.
            if (UnsupportedDataTypeIgnoreSet.Contains(node.GetType()))
                return;

            foreach (var nodeTerminal in node.OwnedTerminals)
            {
                var nodeTerminalDataType = nodeTerminal.DataType;
                // Only outputs and unconnected terminals are checked. A connected input is covered
                // by the output that drives it, so each bad type is flagged once.
                if ((nodeTerminal.Direction == Direction.Output || !nodeTerminal.IsConnected) &&
                    !nodeTerminalDataType.IsSupportedDataType(false) &&
                    SemanticAnalysisTools.IsCandidateNodeAndTerminalForInvalidTypeCheck(node, nodeTerminal))
                {
                    var unSupportedDataTypeMessage = 
                        new DfirMessage(
                            MessageSeverity.Error, 
                            BuiltInMessageCategory.WireBreaking, 
                            DspDiagramErrorMessage.UnsupportedDataTypeForMultirateDiagram);

                    unSupportedDataTypeMessage.AddAttribute("Unsupported data type", nodeTerminalDataType);
                    // The error is attached to the terminal rather than the node, in the
                    // wire-breaking category.
                    nodeTerminal.SetDfirMessage(unSupportedDataTypeMessage);
                }
            }
        }

        /// <summary>
        /// Checks for invalid usage of floating-point data.
        /// Floating point data is not supported in restricted dataflow.
        /// </summary>
        protected static void CheckForFloatingPointUsage(Node node, MessageSeverity messageSeverity)
        {
            if (FloatingPointNodeExclusionList.Contains(node.GetType()))
                return;

            // Unlike CheckSyntax, this walks Terminals rather than OwnedTerminals.
            foreach (var terminal in node.Terminals)
            {
                // Arrays are judged by their element type, so an array of floating-point values is
                // flagged too.
                if (terminal.DataType.GetElementTypeIfArrayUsingEphemeral().IsFloatingPoint())
                {
                    var message = new DfirMessage(
                        messageSeverity,
                        BuiltInMessageCategory.Semantic,
                        AllModelsOfComputationErrorMessages.UnsupportedTypeDataItemOnTarget);

                    message.AddAttribute("Type", terminal.DataType);
                    // At most one message per node: the first floating-point terminal ends the
                    // scan, and later terminals are not examined.
                    node.SetDfirMessage(message);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Handles node syntax checking for the Host target.
    /// </summary>
    public class HostTargetSyntaxChecker : TargetSyntaxChecker
    {
        /// <summary>
        /// Performs the node/terminal syntax checking.
        /// </summary>
        public override void CheckSyntax(Node node)
        {
            base.CheckSyntax(node);
            // On the host, floating-point data is only a warning, and it is checked after the
            // unsupported-type check.
            CheckForFloatingPointUsage(node, MessageSeverity.Warning);
        }
    }

    /// <summary>
    /// Handles node syntax checking for the FPGA target.
    /// </summary>
    public class FpgaTargetSyntaxChecker : TargetSyntaxChecker
    {
        /// <summary>
        /// Performs the node/terminal syntax checking.
        /// </summary>
        public override void CheckSyntax(Node node)
        {
            base.CheckSyntax(node);
            // On the FPGA target, floating-point data is an error.
            CheckForFloatingPointUsage(node, MessageSeverity.Error);
        }
    }
}
