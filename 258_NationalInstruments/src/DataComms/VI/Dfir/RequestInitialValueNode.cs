/*
 * Declares the initial value request node, whose value terminal starts with
 * DataCommsCoreBaseNode.DefaultDataType and is sent to the request primitive under the
 * RequestInitialValue key as an Optional property.
 */
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.VI;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataComms.VI.Dfir
{
    public class RequestInitialValueNode : RequestPropertyBaseNode
    {
        /// <summary>
        /// Serves as the terminal name and as the identifier decomposition associates with the
        /// coercion input.
        /// </summary>
        public const string DataTypeInTerminalName = "Get DataType In Terminal";

        protected RequestInitialValueNode(Node parent)
            : base(parent)
        {
            // The value terminal begins with the base default type; the base DecomposeAsync builds
            // its coercion and to-variant nodes from whatever type this terminal holds at that
            // time.
            CreateTerminal(DataTypeInTerminalName, Direction.Output, DataCommsCoreBaseNode.DefaultDataType);
        }

        protected RequestInitialValueNode(Node parentNode, RequestInitialValueNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static RequestInitialValueNode Create(Diagram diagram)
        {
            return new RequestInitialValueNode(diagram);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestInitialValueNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Index 4 is the terminal created in the constructor above, after the two reference
        /// terminals.
        /// </summary>
        public Terminal InitialValueTerminal => Terminals[4];

        protected override string ConfigurationKey => DataCommsConstants.RequestInitialValue;
        
        public override Terminal ConfigurationValue => InitialValueTerminal;

        /// <summary>
        /// Optional usage is converted to its integer value and wired to the primitive's usage
        /// input.
        /// </summary>
        internal override Restricted.DataComms.Compiler.PropertyUsage PropertyUsage => Restricted.DataComms.Compiler.PropertyUsage.Optional;
    }
}
