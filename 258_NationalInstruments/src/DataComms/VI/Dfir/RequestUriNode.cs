/*
 * Declares the URI request node: a String value terminal sent by the base decomposition under the
 * RequestUri key with Optional usage.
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
    public class RequestUriNode : RequestPropertyBaseNode
    {
        /// <summary>
        /// Serves as the terminal name and as the identifier decomposition associates with the
        /// coercion input.
        /// </summary>
        public const string UriInTerminalName = "Get Uri In Terminal";

        protected RequestUriNode(Node parent)
            : base(parent)
        {
            // Created after the base constructor's two reference terminals, which is why
            // UriTerminal reads index 4.
            CreateTerminal(UriInTerminalName, Direction.Output, PFTypes.String);
        }

        protected RequestUriNode(Node parentNode, RequestUriNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static RequestUriNode Create(Diagram diagram)
        {
            return new RequestUriNode(diagram);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestUriNode(newParentNode, this, copyInfo);
        }

        public Terminal UriTerminal => Terminals[4];

        protected override string ConfigurationKey => DataCommsConstants.RequestUri;

        public override Terminal ConfigurationValue => UriTerminal;

        /// <summary>
        /// Optional is sent as its integer value on the primitive's usage input.
        /// </summary>
        internal override Restricted.DataComms.Compiler.PropertyUsage PropertyUsage => Restricted.DataComms.Compiler.PropertyUsage.Optional;
    }
}
