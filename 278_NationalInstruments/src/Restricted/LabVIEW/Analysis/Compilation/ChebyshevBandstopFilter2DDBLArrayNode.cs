/*
 * Represents one Chebyshev bandstop filter call in the compiler graph, built from a source-model
 * call whose Target is handed to the base node. Copies are made through CopyNodeInto and the
 * protected copy constructor, so a duplicate keeps this concrete type. Type propagation awaits the
 * base pass and then checks terminal connections. The two string properties place the node in an
 * overload group and identify it within that group.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
  internal class ChebyshevBandstopFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// Reads viMethodCall.Target before the base constructor runs, so a null viMethodCall throws
    /// NullReferenceException here.
    /// </summary>
    public ChebyshevBandstopFilter2DDBLArrayNode(
      NationalInstruments.Analysis.SourceModel.ChebyshevBandstopFilter2DDBLArrayNode viMethodCall,
      Node parentNode,
      PluginNodeTerminalInfo terminalInfo)
      : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Called by CopyNodeInto; it adds no state of its own, so the base copy constructor does all
    /// the copying.
    /// </summary>
    protected ChebyshevBandstopFilter2DDBLArrayNode(
      Node parentNode,
      ChebyshevBandstopFilter2DDBLArrayNode nodeToCopy,
      NodeCopyInfo nodeCopyInfo)
      : base(parentNode, (BaseAnalysisNode) nodeToCopy, nodeCopyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return (Node) new ChebyshevBandstopFilter2DDBLArrayNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(
      Node node,
      ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // Only L0 gets the required-connection test; the nine terminals after it, including both B0
      // and B1, get the recommended test.
      SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
    }

    /// <summary>
    /// The other two bandstop node classes in this document return this same string, so all three
    /// report one group.
    /// </summary>
    public string OverloadGroup
    {
      get
      {
        return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter");
      }
    }

    public string OverloadGroupSubId
    {
      get
      {
        // Gives the namespace-qualified name, for example
        // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandstopFilter2DDBLArrayNode,
        // so renaming or moving the class changes this id.
        return typeof (ChebyshevBandstopFilter2DDBLArrayNode).ToString();
      }
    }

    /// <summary>
    /// Neither constructor in this class assigns it.
    /// </summary>
    public Node OriginalNode { get; set; }
  }
}
