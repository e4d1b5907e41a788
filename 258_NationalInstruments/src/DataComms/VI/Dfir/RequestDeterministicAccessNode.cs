/*
 * Declares the deterministic access request node: one value terminal of
 * DataTypesUtilities.DeterministicAccessDataType, which the base class's decomposition sends to
 * the request primitive under the RequestDeterministicAccess key as a Required property.
 */
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

namespace NationalInstruments.DataComms.VI.Dfir
{
    public class RequestDeterministicAccessNode : RequestPropertyBaseNode
    {
        /// <summary>
        /// This string is both the terminal name and the identifier used to associate outer wiring
        /// during decomposition, so any code that looks the terminal up by name must use this exact
        /// constant.
        /// </summary>
        public const string DeterministicAccessInTerminalName = "Detereministic";

        protected RequestDeterministicAccessNode(Node parent)
            : base(parent)
        {
            // Creation order places it at index 4, the position DeterministicAccessTerminal reads.
            CreateTerminal(DeterministicAccessInTerminalName, Direction.Output, DataTypesUtilities.DeterministicAccessDataType);
        }

        /// <summary>
        /// Adds no terminal of its own; index 4 on a copy relies on the copied node's terminal
        /// order.
        /// </summary>
        protected RequestDeterministicAccessNode(Node parentNode, RequestDeterministicAccessNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static RequestDeterministicAccessNode Create(Diagram diagram)
        {
            return new RequestDeterministicAccessNode(diagram);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestDeterministicAccessNode(newParentNode, this, copyInfo);
        }

        public Terminal DeterministicAccessTerminal => Terminals[4];

        protected override string ConfigurationKey => DataCommsConstants.RequestDeterministicAccess;

        public override Terminal ConfigurationValue => DeterministicAccessTerminal;
        
         internal override Restricted.DataComms.Compiler.PropertyUsage PropertyUsage => Restricted.DataComms.Compiler.PropertyUsage.Required;
    }
}
