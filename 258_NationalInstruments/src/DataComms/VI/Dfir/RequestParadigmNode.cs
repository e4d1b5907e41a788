/*
 * Declares the paradigm request node: its value terminal uses DataTypesUtilities.ParadigmDataType,
 * and the base class sends it under the RequestParadigm key as a Required property.
 */
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataComms.VI.Dfir
{
    public class RequestParadigmNode : RequestPropertyBaseNode
    {
        public const string ParadigmInTerminalName = "Get Paradigm Terminal";
        public const PluginParadigm DefaultParadigm = PluginParadigm.Tag;

        protected RequestParadigmNode(Node parent)
            : base(parent)
        {
            // Created after the base constructor's terminals, giving index 4 for ParadigmTerminal;
            // its name string is the identifier decomposition uses for this terminal.
            CreateTerminal(ParadigmInTerminalName, Direction.Output, DataTypesUtilities.ParadigmDataType);
        }

        /// <summary>
        /// Creates no terminal itself, so ParadigmTerminal on a copy depends on the copied node's
        /// terminals keeping the same order.
        /// </summary>
        protected RequestParadigmNode(Node parentNode, RequestParadigmNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static RequestParadigmNode Create(Diagram diagram)
        {
            return new RequestParadigmNode(diagram);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestParadigmNode(newParentNode, this, copyInfo);
        }

        public Terminal ParadigmTerminal => Terminals[4];

        protected override string ConfigurationKey => DataCommsConstants.RequestParadigm;

        public override Terminal ConfigurationValue => ParadigmTerminal;

        /// <summary>
        /// Required usage is sent as an integer constant next to the key.
        /// </summary>
        internal override Restricted.DataComms.Compiler.PropertyUsage PropertyUsage => Restricted.DataComms.Compiler.PropertyUsage.Required;
    }
}
