/*
 * Represents one PI academic analysis function as a dataflow node during compilation. The public
 * constructor wraps the source-model element's Target, and CopyNodeInto clones the node through
 * the protected constructor. After the base type propagation completes, twelve terminals are
 * tested by name, with L0, L1, L2 and B0 held to the required test. The node shares its overload
 * group with PIContinuousAcademicMultipleGainMultipleChannelNode and is told apart by its type
 * name.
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
    internal class PIContinuousAcademicSingleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
        #region Public constructors

		/// <summary>
		/// Hands the base viMethodCall.Target; a null viMethodCall throws a NullReferenceException
		/// here.
		/// </summary>
		public PIContinuousAcademicSingleChannelNode(NationalInstruments.Analysis.SourceModel.PIContinuousAcademicSingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
            base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
        #endregion
		#region Protected constructors
		
		/// <summary>
		/// Reached only through CopyNodeInto; all copying work happens in the base constructor.
		/// </summary>
		protected PIContinuousAcademicSingleChannelNode(NationalInstruments.Dfir.Node parentNode, PIContinuousAcademicSingleChannelNode nodeToCopy,  NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
            base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion
		#region Public methods

		protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Builds the clone as this exact class, so the clone keeps the same terminal checks
            // and overload properties.
            return new PIContinuousAcademicSingleChannelNode(newParentNode, this, copyInfo);
        }

		public override async System.Threading.Tasks.Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node,  NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
			// The base pass must finish before the checks run, and if it throws they are skipped.
			// Eight terminals are only recommended: L3, T0, T1, R0, R1, R2, B1 and T2.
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
                // The group PI:Academic holds this class and
                // PIContinuousAcademicMultipleGainMultipleChannelNode; changing this string moves
                // only this class out of that group.
                return LocalizationHelpers.NotLocalized("NI:Control:PID:PI:Academic");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // Returns
                // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIContinuousAcademicSingleChannelNode,
                // the full name of this non-generic type.
                return typeof(PIContinuousAcademicSingleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Left unassigned by both constructors here, so a fresh node and a copy both hold null.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

        #endregion
	}
} 
