/*
 * Builds the compile-time dataflow node for one analysis function and ties it to an overload
 * group. The public constructor takes the source-model element and hands its Target to the base
 * node. The protected constructor is reached only through CopyNodeInto, to clone the node under a
 * new parent. Type propagation runs the base pass first and then checks twelve named terminals:
 * four with the required check and eight with the recommended one.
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
    /// <summary>
    /// Declares no state of its own apart from OriginalNode, so everything else the node holds
    /// comes from BaseAnalysisNode.
    /// </summary>
    internal class PContinuousAcademicMultipleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
        #region Public constructors

		/// <summary>
		/// Only viMethodCall.Target reaches the base, not the element itself; a null viMethodCall
		/// throws before the base constructor runs.
		/// </summary>
		public PContinuousAcademicMultipleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PContinuousAcademicMultipleGainMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
            base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
        #endregion
		#region Protected constructors
		
		protected PContinuousAcademicMultipleGainMultipleChannelNode(NationalInstruments.Dfir.Node parentNode, PContinuousAcademicMultipleGainMultipleChannelNode nodeToCopy,  NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
            base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion
		#region Public methods

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // The clone is built through the protected constructor with this as nodeToCopy, so it
            // carries only what the base copy constructor copies.
            return new PContinuousAcademicMultipleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

		public override async System.Threading.Tasks.Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node,  NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
			// The terminal checks run only after the base pass completes, and not at all if it
			// throws. L0, L1, L2 and B0 get the required check and the rest get the recommended
			// check, so changing a terminal's status means swapping the method on its line.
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
                // PContinuousAcademicSingleChannelNode and
                // PContinuousAcademicSingleGainMultipleChannelNode return this same string, so
                // only OverloadGroupSubId tells the three apart.
                return LocalizationHelpers.NotLocalized("NI:Control:PID:P");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // Type.ToString on this non-generic class yields the namespace-qualified name,
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PContinuousAcademicMultipleGainMultipleChannelNode,
                // so renaming or moving the class changes the sub-id.
                return typeof(PContinuousAcademicMultipleGainMultipleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Neither constructor in this class assigns it, so both a new node and a clone start with
        /// null until a caller sets it.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

        #endregion
	}
} 
