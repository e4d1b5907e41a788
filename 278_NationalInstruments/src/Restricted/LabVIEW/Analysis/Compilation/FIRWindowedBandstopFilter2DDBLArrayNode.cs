/*
 * Turns one source-model call of the FIR windowed bandstop filter (2D DBL Array) into a compiler
 * node that keeps its own type when copied and joins a named overload group. The public
 * constructor passes the call's Target, the parent and the terminal info to BaseAnalysisNode, and
 * CopyNodeInto rebuilds the node through the protected copy constructor. Type propagation lets the
 * base pass finish first, then tests L0 as required and ten more terminals as recommended.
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
  /// Represents the 'FIR Windowed Bandstop Filter (2D DBL Array)' function
  /// </summary>
  internal class FIRWindowedBandstopFilter2DDBLArrayNode : BaseAnalysisNode
    , NationalInstruments.Dfir.IOverloadGroup
  {
    /// <summary>
    /// Only the call's Target is handed on; the call object itself is not kept by this class.
    /// </summary>
    public FIRWindowedBandstopFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilter2DDBLArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, 
      NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    protected FIRWindowedBandstopFilter2DDBLArrayNode(NationalInstruments.Dfir.Node parentNode, FIRWindowedBandstopFilter2DDBLArrayNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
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
      // It has to build this exact type so the copy keeps the same OverloadGroupSubId and the same
      // terminal tests.
      return new FIRWindowedBandstopFilter2DDBLArrayNode(newParentNode, this, copyInfo);
    }


    public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      
      // Terminals are looked up by these literal names, so renaming one in the terminal info means
      // changing the string here too.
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
      // All six filter node types in this document return this same key, so they share one group
      // value.
      get { return  NationalInstruments.Core.LocalizationHelpers.NotLocalized( "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter"); }
    }

	public string OverloadGroupSubId 
	{ 
		// Type.ToString yields the namespace-qualified class name, so moving or renaming the class
		// changes this id.
		get { return typeof(FIRWindowedBandstopFilter2DDBLArrayNode).ToString(); }
	}
    /// <summary>
    /// Nothing in this class assigns it, so it stays null until outside code sets it.
    /// </summary>
    public NationalInstruments.Dfir.Node OriginalNode 
    { 
      get; 
      set; 
    }
  }

}
