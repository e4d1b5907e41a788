/*
 * Builds the compile-time node for one analysis function from its source-model element and clones
 * it when the graph is copied. After the inherited type propagation finishes, it checks the
 * connection of twelve terminals by name. L0, L1, L2 and B0 use the required test, and the
 * remaining eight use the recommended test. Its overload group string is shared with the other P
 * continuous nodes, and the sub-id comes from this class's full type name.
 */
using System;
using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.Core; 
using NationalInstruments.Dfir; 
using NationalInstruments.SourceModel.Persistence; 
using NationalInstruments.Compiler; 
using NationalInstruments.Compiler.SemanticAnalysis; 
using NationalInstruments.Analysis.SourceModel; 
using NationalInstruments.LabVIEW.Analysis; 
using NationalInstruments.PlatformFramework;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class PContinuousAcademicSingleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
        #region Public constructors

		/// <summary>
		/// The base is given viMethodCall.Target; passing null for viMethodCall raises a
		/// NullReferenceException while the base arguments are evaluated.
		/// </summary>
		public PContinuousAcademicSingleChannelNode(NationalInstruments.Analysis.SourceModel.PContinuousAcademicSingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
            base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
        #endregion
		#region Protected constructors
		
		/// <summary>
		/// Used only by CopyNodeInto; it adds nothing beyond the base copy, so any field added to
		/// this class would have to be copied here by hand.
		/// </summary>
		protected PContinuousAcademicSingleChannelNode(NationalInstruments.Dfir.Node parentNode, PContinuousAcademicSingleChannelNode nodeToCopy,  NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
            base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion
		#region Public methods

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Passing this as nodeToCopy lets the base copy constructor copy the node's contents
            // into newParentNode.
            return new PContinuousAcademicSingleChannelNode(newParentNode, this, copyInfo);
        }

		public override async System.Threading.Tasks.Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node,  NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
			// Awaiting the base first means the checks below see whatever the base pass has set
			// up. The same twelve terminals and the same split appear in
			// PContinuousAcademicMultipleGainMultipleChannelNode.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			//Begin_TypePropagation_DocumentedCode
			((Node)this).GetTerminalByName("L0").TestRequiredTerminalConnected();
			((Node)this).GetTerminalByName("L1").TestRequiredTerminalConnected();
			((Node)this).GetTerminalByName("L2").TestRequiredTerminalConnected();
			((Node)this).GetTerminalByName("L3").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("T0").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("T1").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("R0").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("R1").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("R2").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("B0").TestRequiredTerminalConnected();
			((Node)this).GetTerminalByName("B1").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("T2").TestRecommendedTerminalConnected();
			//End_TypePropagation_DocumentedCode	
		}
        #endregion
		#region Public properties

        public string OverloadGroup
        {
            get
            {
                // The same group as the two other P continuous node classes; putting this node in
                // another group means changing only this string.
                return LocalizationHelpers.NotLocalized("NI:Control:PID:P");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // Yields
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PContinuousAcademicSingleChannelNode,
                // which stays distinct within the group as long as the class names differ.
                return typeof(PContinuousAcademicSingleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Not set by either constructor here, so it stays null until something outside the
        /// constructors assigns it.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

        #endregion
	}
} 
