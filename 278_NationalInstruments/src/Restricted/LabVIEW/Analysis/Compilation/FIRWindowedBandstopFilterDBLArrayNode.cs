/*
 * Represents the DBL Array form of the FIR windowed bandstop filter as a compiler node in an
 * overload group. Its public constructor passes the source-model call's Target, the parent node
 * and the terminal info to BaseAnalysisNode; the protected constructor serves CopyNodeInto so
 * copies keep this class. Type propagation first awaits the base implementation, then applies one
 * required terminal test, on L0, and ten recommended ones. OverloadGroup returns a key shared with
 * the other filter variants here, and OverloadGroupSubId separates this one by type name.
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
  /// Represents the 'FIR Windowed Bandstop Filter (DBL Array)' function
  /// </summary>
  internal class FIRWindowedBandstopFilterDBLArrayNode : BaseAnalysisNode
    , NationalInstruments.Dfir.IOverloadGroup
  {
    /// <summary>
    /// Of the source-model call only Target reaches the base; nothing else from it is stored.
    /// </summary>
    public FIRWindowedBandstopFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterDBLArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, 
      NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    protected FIRWindowedBandstopFilterDBLArrayNode(NationalInstruments.Dfir.Node parentNode, FIRWindowedBandstopFilterDBLArrayNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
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
      // Building this exact type keeps the copy's sub-id and terminal tests the same as the
      // original's.
      return new FIRWindowedBandstopFilterDBLArrayNode(newParentNode, this, copyInfo);
    }


    public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      
      // Each lookup is by literal name, so a terminal renamed elsewhere needs its string changed
      // here.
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
// B0 is checked by all five variants in this document except the single-channel one.
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
    }
    
    public string OverloadGroup
    {
      // Every filter node type in this document returns this identical string, so the group key
      // alone cannot tell them apart.
      get { return  NationalInstruments.Core.LocalizationHelpers.NotLocalized( "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter"); }
    }

	public string OverloadGroupSubId 
	{ 
		// Gives a value such as
		// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandstopFilterDBLArrayNode,
		// unique per class here.
		get { return typeof(FIRWindowedBandstopFilterDBLArrayNode).ToString(); }
	}
    /// <summary>
    /// Nothing in this class sets it, so it defaults to null.
    /// </summary>
    public NationalInstruments.Dfir.Node OriginalNode 
    { 
      get; 
      set; 
    }
  }

}
