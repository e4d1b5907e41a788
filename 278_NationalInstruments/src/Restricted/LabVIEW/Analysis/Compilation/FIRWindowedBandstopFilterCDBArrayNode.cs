/*
 * Represents the CDB Array variant of the FIR windowed bandstop filter as a compiler node.
 * Construction forwards the source-model call's Target, the parent and the terminal info to
 * BaseAnalysisNode, while copying runs CopyNodeInto into the protected copy constructor, so copies
 * stay this type. DoTypePropagationAsync awaits the base pass, then runs the required-connection
 * test on L0 and the recommended one on L1 to L4, T0 to T2, R0, R4 and B0. The two overload
 * properties give the shared group and this node's place in it.
 */
using System;
using System.Threading.Tasks;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;

using NationalInstruments.Analysis.SourceModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
  /// <summary>
  /// Represents the 'FIR Windowed Bandstop Filter (CDB Array)' function
  /// </summary>
  internal class FIRWindowedBandstopFilterCDBArrayNode : BaseAnalysisNode
    , NationalInstruments.Dfir.IOverloadGroup
  {
    public FIRWindowedBandstopFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterCDBArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, 
      NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    /// <summary>
    /// Called by CopyNodeInto below; all copied state is left to the base constructor.
    /// </summary>
    protected FIRWindowedBandstopFilterCDBArrayNode(NationalInstruments.Dfir.Node parentNode, FIRWindowedBandstopFilterCDBArrayNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
      base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    

    /// <summary>
    /// Provide the default copy implementation. Every subclass must override this method and return
    /// a new instance of the type being copied.
    /// </summary>
    /// <param name="newParentNode"></param>
    /// <param name="copyInfo"></param>
    /// <returns></returns>
    protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
    {
      // Returning a base instance here would drop this subclass's sub-id and its own terminal
      // tests.
      return new FIRWindowedBandstopFilterCDBArrayNode(newParentNode, this, copyInfo);
    }


    public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      
      // Only L0 takes the required test; each terminal after it takes the recommended one and is
      // found by its literal name.
      SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
    }
    
    public string OverloadGroup
    {
      // Identical to the key in the other five filter node types of this document; only
      // OverloadGroupSubId differs between them.
      get { return  NationalInstruments.Core.LocalizationHelpers.NotLocalized( "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter"); }
    }

	public string OverloadGroupSubId 
	{ 
		// typeof is fixed at compile time, so this always gives this class's full name, namespace
		// included, even for a subclass.
		get { return typeof(FIRWindowedBandstopFilterCDBArrayNode).ToString(); }
	}
    /// <summary>
    /// Auto-property with no logic; this class never reads or writes it.
    /// </summary>
    public NationalInstruments.Dfir.Node OriginalNode 
    { 
      get; 
      set; 
    }
  }

}
