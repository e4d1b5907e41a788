/*
 * Builds the compiler node for the single-value CDB form of the FIR windowed bandstop filter. The
 * public constructor takes the source-model call and forwards only its Target, with the parent and
 * terminal info, to BaseAnalysisNode. CopyNodeInto and the protected constructor together make
 * every copy an instance of this same class. After the base type propagation has completed, L0 is
 * tested as required and L1 to L4, T0 to T2, R0, R4 and B0 as recommended, and the overload
 * properties report the group key and a per-class sub-id.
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
  /// Represents the 'FIR Windowed Bandstop Filter (CDB)' function
  /// </summary>
  internal class FIRWindowedBandstopFilterCDBNode : BaseAnalysisNode
    , NationalInstruments.Dfir.IOverloadGroup
  {
    public FIRWindowedBandstopFilterCDBNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterCDBNode viMethodCall, NationalInstruments.Dfir.Node parentNode, 
      NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    /// <summary>
    /// Used only by CopyNodeInto in this class, with the node being copied passed as nodeToCopy.
    /// </summary>
    protected FIRWindowedBandstopFilterCDBNode(NationalInstruments.Dfir.Node parentNode, FIRWindowedBandstopFilterCDBNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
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
      // Any subclass must override this again; otherwise copying it would produce this class
      // instead.
      return new FIRWindowedBandstopFilterCDBNode(newParentNode, this, copyInfo);
    }


    public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
    {
      // Awaited before the tests, so the terminal checks run only after the base propagation
      // finishes.
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      
      // L0 alone is required; the ten calls below use the recommended test, with names that must
      // match the node's terminal info.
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
      // The same group key as the array, 2D array and single-channel filter nodes in this
      // document.
      get { return  NationalInstruments.Core.LocalizationHelpers.NotLocalized( "NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter"); }
    }

	public string OverloadGroupSubId 
	{ 
		// Distinguishes this node within the group by its namespace-qualified type name, which
		// changes if the class is renamed or moved.
		get { return typeof(FIRWindowedBandstopFilterCDBNode).ToString(); }
	}
    /// <summary>
    /// Left as a plain auto-property; it holds null until something outside this class assigns it.
    /// </summary>
    public NationalInstruments.Dfir.Node OriginalNode 
    { 
      get; 
      set; 
    }
  }

}
