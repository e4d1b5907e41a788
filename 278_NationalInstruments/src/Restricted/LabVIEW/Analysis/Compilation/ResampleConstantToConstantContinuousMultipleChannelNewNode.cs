/*
 * Compiler node for a resample function that works over multiple channels, built from a
 * source-model element and cloned through CopyNodeInto. Its terminal set differs from the PID node
 * classes: ten terminals are checked, including L4 and R4. Only L0 gets the required test, and the
 * other nine get the recommended test. The overload group names a signal processing resample
 * function, and the sub-id is this class's full type name.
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
    internal class ResampleConstantToConstantContinuousMultipleChannelNewNode : BaseAnalysisNode, IOverloadGroup
	{
        #region Public constructors

		/// <summary>
		/// Only viMethodCall.Target is forwarded, so a null viMethodCall throws before the base
		/// constructor runs.
		/// </summary>
		public ResampleConstantToConstantContinuousMultipleChannelNewNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousMultipleChannelNewNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
            base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
        #endregion
		#region Protected constructors
		
		/// <summary>
		/// Adds nothing beyond the base copy, so any field added to this class would need copying
		/// here as well.
		/// </summary>
		protected ResampleConstantToConstantContinuousMultipleChannelNewNode(NationalInstruments.Dfir.Node parentNode, ResampleConstantToConstantContinuousMultipleChannelNewNode nodeToCopy,  NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
            base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion
		#region Public methods

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Passes this as nodeToCopy so that the clone, parented under newParentNode, gets its
            // contents from the base copy constructor.
            return new ResampleConstantToConstantContinuousMultipleChannelNewNode(newParentNode, this, copyInfo);
        }

		public override async System.Threading.Tasks.Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node,  NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
			// The checks run after the awaited base pass and are skipped if it throws. Here L0 is
			// the only terminal held to the required test, so leaving L0 unwired is treated
			// differently from leaving the other nine terminals unwired.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			//Begin_TypePropagation_DocumentedCode
			((Node)this).GetTerminalByName("L0").TestRequiredTerminalConnected();
			((Node)this).GetTerminalByName("L1").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("L2").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("L3").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("L4").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("T0").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("R0").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("R4").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("B0").TestRecommendedTerminalConnected();
			((Node)this).GetTerminalByName("B1").TestRecommendedTerminalConnected();
			//End_TypePropagation_DocumentedCode	
		}
        #endregion
		#region Public properties

        public string OverloadGroup
        {
            get
            {
                // The resample group string is used by no other class shown here; classes that
                // return it must match its spaces and capital letters exactly.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // Gives
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuousMultipleChannelNewNode,
                // including the New suffix of the class name.
                return typeof(ResampleConstantToConstantContinuousMultipleChannelNewNode).ToString();
            }
        }

        /// <summary>
        /// Neither constructor sets it, so it is null until a caller assigns it.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

        #endregion
	}
} 
