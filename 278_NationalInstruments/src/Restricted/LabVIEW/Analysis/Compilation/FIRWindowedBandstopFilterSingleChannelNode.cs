/*
 * Represents the single-channel FIR Windowed Bandstop Filter subVI as a compiler node. The public
 * constructor passes the source-model call's Target, the parent and the terminal info to
 * BaseAnalysisNode, and CopyNodeInto uses the protected copy constructor so copies keep this
 * class. After the base type propagation is awaited, L0 gets the required test and nine more
 * terminals the recommended test; unlike the other five variants in this document, no B0 check is
 * made. The overload properties give the group key shared with those variants and this class's own
 * sub-id.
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
  /// Represents the 'FIR Windowed Bandstop Filter'
  ///              subVI function
  /// </summary>
  internal class FIRWindowedBandstopFilterSingleChannelNode : BaseAnalysisNode
    , NationalInstruments.Dfir.IOverloadGroup
  {
    public FIRWindowedBandstopFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterSingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, 
      NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    /// <summary>
    /// Called from CopyNodeInto below; copying work is left to the base constructor.
    /// </summary>
    protected FIRWindowedBandstopFilterSingleChannelNode(NationalInstruments.Dfir.Node parentNode, FIRWindowedBandstopFilterSingleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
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
      // A base-typed copy here would lose this class's sub-id and its shorter set of terminal
      // tests.
      return new FIRWindowedBandstopFilterSingleChannelNode(newParentNode, this, copyInfo);
    }


    public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      
      // Terminal names are literal strings; L0 is the only required one of the ten tested here.
      SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
// The list ends at R4; B0 is not tested in this variant.
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
    }
    
    public string OverloadGroup
    {
      // Same key as the DBL, CDB and array variants, so all six end up in one group.
      get { return  NationalInstruments.Core.LocalizationHelpers.NotLocalized( "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter"); }
    }

	public string OverloadGroupSubId 
	{ 
		// The namespace-qualified name of this class, fixed by typeof even if a subclass calls it.
		get { return typeof(FIRWindowedBandstopFilterSingleChannelNode).ToString(); }
	}
    /// <summary>
    /// Nothing in this class assigns it, so it is null until set from outside.
    /// </summary>
    public NationalInstruments.Dfir.Node OriginalNode 
    { 
      get; 
      set; 
    }
  }

}
