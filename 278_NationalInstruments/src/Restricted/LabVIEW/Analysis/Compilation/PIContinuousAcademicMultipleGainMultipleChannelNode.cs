/*
 * Compiler-side node for one function in the PI academic overload group. It is built from a
 * source-model element whose Target goes to BaseAnalysisNode, and CopyNodeInto clones it through
 * the protected constructor. Type propagation awaits the base pass and then checks twelve named
 * terminals, four required and eight recommended. Only the overload group string sets it apart
 * from the P continuous node classes, whose terminal checks are the same.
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
    internal class PIContinuousAcademicMultipleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
        #region Public constructors

		/// <summary>
		/// Only viMethodCall.Target is forwarded; a null viMethodCall fails before the base
		/// constructor runs.
		/// </summary>
		public PIContinuousAcademicMultipleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PIContinuousAcademicMultipleGainMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
            base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
        #endregion
		#region Protected constructors
		
		/// <summary>
		/// The copy gets only what the base copies from nodeToCopy, since this constructor body is
		/// empty.
		/// </summary>
		protected PIContinuousAcademicMultipleGainMultipleChannelNode(NationalInstruments.Dfir.Node parentNode, PIContinuousAcademicMultipleGainMultipleChannelNode nodeToCopy,  NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
            base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion
		#region Public methods

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // The clone is created under newParentNode by way of the protected constructor, with
            // this as the source.
            return new PIContinuousAcademicMultipleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

		public override async System.Threading.Tasks.Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node,  NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
			// The checks follow the awaited base pass and are skipped if it throws. L0, L1, L2 and
			// B0 must be connected and the rest are recommended, the same split as the P
			// continuous classes use.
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
                // Also returned by PIContinuousAcademicSingleChannelNode, which puts both PI
                // classes in one group, separate from the P classes' group.
                return LocalizationHelpers.NotLocalized("NI:Control:PID:PI:Academic");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // Resolves to
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIContinuousAcademicMultipleGainMultipleChannelNode,
                // so renaming the class or changing its namespace changes this value.
                return typeof(PIContinuousAcademicMultipleGainMultipleChannelNode).ToString();
            }
        }

        /// <summary>
        /// No constructor here assigns it, so it reads null until it is set from outside.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

        #endregion
	}
} 
