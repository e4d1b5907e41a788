/*
 * Turns a source-model call into a dataflow node that the compiler can copy and type-check.
 * Construction forwards the call's Target to BaseAnalysisNode, and copying goes through a
 * protected constructor reached from CopyNodeInto. Type propagation awaits the base pass before it
 * tests twelve terminals by name, with L0, L1, L2 and B0 required and the other eight recommended.
 * The overload group is a fixed unlocalized string, and the sub-id is this type's full name.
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
    internal class PContinuousAcademicSingleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
        #region Public constructors

		/// <summary>
		/// Hands the base the element's Target rather than the element, so the base never sees
		/// viMethodCall itself.
		/// </summary>
		public PContinuousAcademicSingleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PContinuousAcademicSingleGainMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
            base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
        #endregion
		#region Protected constructors
		
		/// <summary>
		/// Takes the same three arguments as the other node classes' copy constructors and forwards
		/// them unchanged.
		/// </summary>
		protected PContinuousAcademicSingleGainMultipleChannelNode(NationalInstruments.Dfir.Node parentNode, PContinuousAcademicSingleGainMultipleChannelNode nodeToCopy,  NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
            base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion
		#region Public methods

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Without this override, copying would not produce an instance of this class; the new
            // node is parented under newParentNode.
            return new PContinuousAcademicSingleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

		public override async System.Threading.Tasks.Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node,  NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
			// If the base pass throws, none of the terminal checks run. The four required
			// terminals are L0, L1, L2 and B0, and the remaining eight, through T2, are only
			// recommended.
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
                // Wrapped in LocalizationHelpers.NotLocalized, so the text is an identifier and
                // not display text; two other P continuous node classes return the same value.
                return LocalizationHelpers.NotLocalized("NI:Control:PID:P");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // For example, this returns
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PContinuousAcademicSingleGainMultipleChannelNode,
                // which keeps it apart from the other members of its group.
                return typeof(PContinuousAcademicSingleGainMultipleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Starts as null for both new and copied nodes, because neither constructor here writes
        /// it.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

        #endregion
	}
} 
