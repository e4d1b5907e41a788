using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Base Node for Data Comms nodes
    /// </summary>
    public abstract class DataCommsBaseNode : PluginNode
    {
        /// <summary>
        /// Null when the node was built without dependencies. Both dependency properties then
        /// return an empty sequence.
        /// </summary>
        private IReadOnlyList<DfirDependency> _dependencies;

        /// <summary>
        /// Error In Terminal name
        /// </summary>
        public static readonly string ErrorInTermName = "error in";

        /// <summary>
        /// Error Out Terminal name
        /// </summary>
        public static readonly string ErrorOutTermName = "error out";

        /// <summary>
        /// Gets the error in terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return GetTerminalByName(ErrorInTermName); }
        }

        /// <summary>
        /// Gets the error out terminal
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return GetTerminalByName(ErrorOutTermName); }
        }

        /// <inheritdoc />
        [Obsolete("Dependency Rearchitecture", true)]
        public IEnumerable<SignatureDependency> SignatureDependencies => _dependencies?.OfType<SignatureDependency>() ?? Enumerable.Empty<SignatureDependency>();
        /// <inheritdoc />
        public override IEnumerable<DfirDependency> Dependencies => _dependencies ?? Enumerable.Empty<DfirDependency>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="terminalInfo">terminal info</param>
        /// <param name="dependencies">dependencies</param>
        protected DataCommsBaseNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
          : base(parentNode, terminalInfo, dependencies)
        {
            // ToList takes a snapshot, so later changes to the caller's sequence do not reach this
            // node.
            _dependencies = dependencies?.ToList();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="nodeToCopy">node to copy</param>
        /// <param name="nodeCopyInfo">node copy info</param>
        protected DataCommsBaseNode(Node parentNode, DataCommsBaseNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
          : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // dependencies are not serially copied
            _dependencies = nodeToCopy._dependencies?.ToList();
        }

        /// <summary>
        /// This hooks up the source generation error script
        /// </summary>
        /// <param name="diagram">diagram</param>
        /// <param name="terminalAssociator">terminal associator</param>
        /// <param name="nodeErrorInTerminal">node error in terminal</param>
        /// <param name="nodeErrorOutTerminal">node error out terminal</param>
        /// <param name="nodeName">node name</param>
        protected void ScriptErrorSourceGenerationHelper(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal nodeErrorInTerminal, Terminal nodeErrorOutTerminal, string nodeName)
        {
            // The error source node sits after the inner node's error out and becomes the outer
            // error out.
            var errorSourceNode = ErrorSourceGeneratorHelper.Create(diagram, nodeName);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTermName, errorSourceNode.ErrorOutTerminal);
            WiringHelpers.WireTogether(nodeErrorOutTerminal, errorSourceNode.ErrorInNodeTerminal);

            // If the outer error in is unwired, a default, no-error constant feeds both the inner
            // node and the error source node. Otherwise both take the outer error in.
            if (!GetTerminalByName(ErrorInTermName).IsConnected)
            {
                var errorConstant = NationalInstruments.Dfir.Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error).OutputTerminal;
                WiringHelpers.WireTogether(errorConstant, nodeErrorInTerminal);
                WiringHelpers.WireTogether(errorConstant, errorSourceNode.ErrorInTerminal);
            }
            else
            {
                terminalAssociator.AssociateTerminalByIdentifier(ErrorInTermName, nodeErrorInTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(ErrorInTermName, errorSourceNode.ErrorInTerminal);
            }
        }
    }
}
