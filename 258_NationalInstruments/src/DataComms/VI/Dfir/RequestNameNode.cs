/*
 * Declares the service name request node: a String value terminal whose value the base class sends
 * under the RequestServiceName key with Optional usage.
 */
using System;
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
    public class RequestNameNode : RequestPropertyBaseNode
    {
        /// <summary>
        /// Used as the terminal name and as the association identifier during decomposition.
        /// </summary>
        public const string NameInTerminalName = "Get Name Terminal";

        protected RequestNameNode(Node parent)
            : base(parent)
        {
            // Created after the two reference terminals, so NameTerminal finds it at index 4; the
            // base decomposition coerces it and converts it to a variant before it reaches the
            // primitive.
            CreateTerminal(NameInTerminalName, Direction.Output, PFTypes.String);
        }

        protected RequestNameNode(Node parentNode, RequestNameNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static RequestNameNode Create(Diagram diagram)
        {
            return new RequestNameNode(diagram);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestNameNode(newParentNode, this, copyInfo);
        }

        public Terminal NameTerminal => Terminals[4];

        protected override string ConfigurationKey => DataCommsConstants.RequestServiceName;

        public override Terminal ConfigurationValue => NameTerminal;
        
         /// <summary>
         /// Optional usage travels to the primitive as an integer constant beside the key.
         /// </summary>
         internal override Restricted.DataComms.Compiler.PropertyUsage PropertyUsage => Restricted.DataComms.Compiler.PropertyUsage.Optional;
    }
}
