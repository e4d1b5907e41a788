/*
 * Declares the access request node, whose one value terminal carries an access setting typed by
 * DataTypesUtilities.AccessDataType; the base class lowers it to a request primitive keyed by
 * DataCommsConstants.RequestAccess and marked Required.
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
    public class RequestAccessNode : RequestPropertyBaseNode
    {
        /// <summary>
        /// Besides naming the terminal, this string is the identifier the base DecomposeAsync uses
        /// to route the outer wiring of the value into the decomposed diagram.
        /// </summary>
        public const string AccessTerminalName = "Access";
        public const PluginAccess DefaultAccessValue = PluginAccess.ReadWrite;

        protected RequestAccessNode(Node parent)
            : base(parent)
        {
            // Added after the base constructor's reference terminals, which puts it at index 4,
            // where AccessTerminal reads it.
            CreateTerminal(AccessTerminalName, Direction.Output, DataTypesUtilities.AccessDataType);
        }

        /// <summary>
        /// Creates no terminal here, so on a copy AccessTerminal depends on nodeToCopy's terminals
        /// keeping the same order through the base copy constructor.
        /// </summary>
        protected RequestAccessNode(Node parentNode, RequestAccessNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static RequestAccessNode Create(Diagram diagram)
        {
            return new RequestAccessNode(diagram);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestAccessNode(newParentNode, this, copyInfo);
        }

        public Terminal AccessTerminal => Terminals[4];

        protected override string ConfigurationKey => DataCommsConstants.RequestAccess;

        public override Terminal ConfigurationValue => AccessTerminal;

        internal override Restricted.DataComms.Compiler.PropertyUsage PropertyUsage => Restricted.DataComms.Compiler.PropertyUsage.Required;
    }
}
