using System;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

using NationalInstruments.Dfir.Plugin;

using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    #region  SignalCorrelationMatrixAutoCDBNode
    // This is the implementation of the Function, SignalCorrelationMatrixAuto (CDB) that you can place on the block diagram.
    // The job of the function node is to define the behavior of the function in the DFIR and all of the type propagation checks that should run.
    
    internal class SignalCorrelationMatrixAutoCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Constructor to create brand new node
        /// </summary>
        /// <param name="viMethodCall"></param>
        /// <param name="parentNode"></param>
        /// <param name="terminalInfo"></param>
        public SignalCorrelationMatrixAutoCDBNode(NationalInstruments.Analysis.SourceModel.SignalCorrelationMatrixAutoCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
            
        }

        /// <summary>
        /// This is called when we are making a runtime copy of this node from the original place it's stored
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="nodeCopyInfo"></param>
        protected SignalCorrelationMatrixAutoCDBNode(Node parentNode, SignalCorrelationMatrixAutoCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Implementation of node copy routine. Since compiler can copy nodes multiple times, we want to
        /// call the copy constructor instead of the normal constructor when copying.
        /// </summary>
        /// <param name="newParentNode"></param>
        /// <param name="copyInfo"></param>
        /// <returns></returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Each copy must be built through the copy constructor so it stays this exact type. A
            // base-class copy would drop the overload group members, and the compiler may copy the
            // same node several times.
            return new SignalCorrelationMatrixAutoCDBNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// This function defines the semantic analysis rules for this node. Essentially we write code
        /// to check that the inputs to this node are connected properly, don't have bad values, etc. and tell the compiler 
        /// that there is a semantic error if they are. This affects both the editor and the builder.
        /// You can get access to the node's terminals and do your normal checks. 
        /// </summary>
        /// <param name="node"></param>
        /// <param name="typePropagationAccessor"></param>
        /// <param name="cancellationToken">cancellationToken allows you to abort the type propagation if the user keeps changing values and it takes too long</param>
        /// <returns></returns>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
        	// The base checks run and finish before the terminal checks below, so the base type
        	// propagation always applies first and these rules only add to it.
        	await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        	
        	// L0 is the only required input. Leaving it unwired is a semantic error in both the
        	// editor and the build.
        	SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
        	// L1, L2, L4, T0, R0 and R4 are recommended only, so an unwired one is flagged but is
        	// not an error. Keep these names the same as in the DBL variant.
        	SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
        	SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
        	SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
        	SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
        	SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
        	SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }

        /// <summary>
        /// Name of the overload group this node belongs to
        /// </summary>
        public string OverloadGroup
        {
            // The DBL variant returns this same string, so both belong to one overload group. It
            // is a non-localized key, and editing it on one variant alone splits the group.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:SignalCorrelationMatrixAuto"); }
        }

        /// <summary>
        /// Identifies this node within its overload group
        /// </summary>
        public string OverloadGroupSubId
        {
            // The full type name tells this variant apart from the DBL one in the group. Renaming
            // the class or moving its namespace changes this value.
            get { return typeof(SignalCorrelationMatrixAutoCDBNode).ToString(); }
        }

        /// <summary>
        /// The node this one was created from
        /// </summary>
        public Node OriginalNode { get; set; }
    }
    #endregion
}
