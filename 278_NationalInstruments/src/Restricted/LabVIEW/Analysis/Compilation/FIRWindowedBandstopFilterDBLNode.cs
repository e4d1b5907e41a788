/*
 * Models the single-value DBL variant of the FIR windowed bandstop filter as a compiler node. The
 * public constructor forwards the source-model call's Target together with the parent and terminal
 * info to BaseAnalysisNode, and CopyNodeInto calls the protected copy constructor so a copy is
 * again this type. During type propagation the base work is awaited first, then L0 gets the
 * required test and L1 to L4, T0 to T2, R0, R4 and B0 get the recommended test. The overload
 * properties name the shared filter group and this class within it.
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
  /// Represents the 'FIR Windowed Bandstop Filter (DBL)' function
  /// </summary>
  internal class FIRWindowedBandstopFilterDBLNode : BaseAnalysisNode
    , NationalInstruments.Dfir.IOverloadGroup
  {
    public FIRWindowedBandstopFilterDBLNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterDBLNode viMethodCall, NationalInstruments.Dfir.Node parentNode, 
      NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    /// <summary>
    /// Serves CopyNodeInto; the base constructor handles copying from nodeToCopy into the new
    /// parent.
    /// </summary>
    protected FIRWindowedBandstopFilterDBLNode(NationalInstruments.Dfir.Node parentNode, FIRWindowedBandstopFilterDBLNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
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
      // Must stay this class, since the sub-id comes from typeof of this class and the tests below
      // are defined here.
      return new FIRWindowedBandstopFilterDBLNode(newParentNode, this, copyInfo);
    }


    public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      
      // Only this terminal is required; all ten that follow are recommended, and every one is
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
      // Shared unchanged by the six filter node types in this document; OverloadGroupSubId is what
      // separates them.
      get { return  NationalInstruments.Core.LocalizationHelpers.NotLocalized( "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter"); }
    }

	public string OverloadGroupSubId 
	{ 
		// Type.ToString returns the namespace-qualified name, so this id changes if the class
		// moves or is renamed.
		get { return typeof(FIRWindowedBandstopFilterDBLNode).ToString(); }
	}
    /// <summary>
    /// Auto-property only; this class leaves it null unless outside code assigns it.
    /// </summary>
    public NationalInstruments.Dfir.Node OriginalNode 
    { 
      get; 
      set; 
    }
  }

}
