/*
 * Compiler-graph node for the single-channel Chebyshev bandstop filter call, constructed from a
 * source-model call whose Target the base node takes. Duplication goes through CopyNodeInto and
 * the protected copy constructor, keeping the concrete type. Type propagation finishes the base
 * pass first, then tests which terminals are wired. It reports the shared bandstop group plus its
 * own type name as sub-id.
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
  internal class ChebyshevBandstopFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// Because Target is read in the base-call argument, a null viMethodCall fails with
    /// NullReferenceException before base runs.
    /// </summary>
    public ChebyshevBandstopFilterSingleChannelNode(
      NationalInstruments.Analysis.SourceModel.ChebyshevBandstopFilterSingleChannelNode viMethodCall,
      Node parentNode,
      PluginNodeTerminalInfo terminalInfo)
      : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Adds nothing beyond the base copy constructor.
    /// </summary>
    protected ChebyshevBandstopFilterSingleChannelNode(
      Node parentNode,
      ChebyshevBandstopFilterSingleChannelNode nodeToCopy,
      NodeCopyInfo nodeCopyInfo)
      : base(parentNode, (BaseAnalysisNode) nodeToCopy, nodeCopyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return (Node) new ChebyshevBandstopFilterSingleChannelNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(
      Node node,
      ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // Same checks as the multiple-channel overload: L0 required, then eight recommended
      // terminals with B1 present and B0 absent.
      SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
    }

    public string OverloadGroup
    {
      get
      {
        // The same string appears in the 2D array and multiple-channel bandstop nodes.
        return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter");
      }
    }

    public string OverloadGroupSubId
    {
      get
      {
        // Yields
        // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandstopFilterSingleChannelNode,
        // which tells this overload apart within the group.
        return typeof (ChebyshevBandstopFilterSingleChannelNode).ToString();
      }
    }

    /// <summary>
    /// Not assigned by either constructor here.
    /// </summary>
    public Node OriginalNode { get; set; }
  }
}
