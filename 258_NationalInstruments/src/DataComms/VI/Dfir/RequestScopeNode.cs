/*
 * Declares the scope request node: a UInt16 value terminal sent under the RequestScope key as a
 * Required property by the base decomposition.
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
    public class RequestScopeNode : RequestPropertyBaseNode
    {
        /// <summary>
        /// This name is also the identifier that maps outer wiring onto the coercion input during
        /// decomposition.
        /// </summary>
        public const string ScopeInTerminalName = "Get Scope In Terminal";
        public const PluginScope DefaultScope = PluginScope.Local;

        protected RequestScopeNode(Node parent)
            : base(parent)
        {
            // Scope is a plain UInt16 rather than a PluginScope-typed terminal, so the coercion
            // and to-variant nodes built in decomposition carry UInt16.
            CreateTerminal(ScopeInTerminalName, Direction.Output, PFTypes.UInt16);
        }

        protected RequestScopeNode(Node parentNode, RequestScopeNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static RequestScopeNode Create(Diagram diagram)
        {
            return new RequestScopeNode(diagram);
        }

        /// <summary>
        /// Copies use the copy constructor, which does not call CreateTerminal again.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestScopeNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Index 4 is the terminal created in the constructor above, after the two reference
        /// terminals.
        /// </summary>
        public Terminal ScopeTerminal => Terminals[4];

        protected override string ConfigurationKey => DataCommsConstants.RequestScope;

        public override Terminal ConfigurationValue => ScopeTerminal;

        internal override Restricted.DataComms.Compiler.PropertyUsage PropertyUsage => Restricted.DataComms.Compiler.PropertyUsage.Required;
    }
}
