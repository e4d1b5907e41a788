/*
 * Compiler-graph node for the multiple-channel Chebyshev bandstop filter call, created from a
 * source-model call whose Target is passed to the base node. CopyNodeInto uses the protected copy
 * constructor so copies stay this type. During type propagation the base pass completes before the
 * terminal checks run. Its group string and type-name sub-id tie it to the other bandstop
 * overloads while keeping it distinct.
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
  internal class ChebyshevBandstopFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// The Target access happens before the base constructor runs, so passing a null viMethodCall
    /// throws NullReferenceException.
    /// </summary>
    public ChebyshevBandstopFilterMultipleChannelNode(
      NationalInstruments.Analysis.SourceModel.ChebyshevBandstopFilterMultipleChannelNode viMethodCall,
      Node parentNode,
      PluginNodeTerminalInfo terminalInfo)
      : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Holds no fields of its own; everything is copied by the base copy constructor.
    /// </summary>
    protected ChebyshevBandstopFilterMultipleChannelNode(
      Node parentNode,
      ChebyshevBandstopFilterMultipleChannelNode nodeToCopy,
      NodeCopyInfo nodeCopyInfo)
      : base(parentNode, (BaseAnalysisNode) nodeToCopy, nodeCopyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return (Node) new ChebyshevBandstopFilterMultipleChannelNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(
      Node node,
      ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      // If the awaited base pass throws, none of the terminal checks below run.
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // L0 is the one required terminal; the other eight are only recommended, and unlike the 2D
      // array overload there is no check on B0.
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
        // Identical to the group string of the other bandstop nodes in this document.
        return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter");
      }
    }

    public string OverloadGroupSubId
    {
      get
      {
        // Returns the full type name, which is unique per class and so separates this overload
        // from the others in the group.
        return typeof (ChebyshevBandstopFilterMultipleChannelNode).ToString();
      }
    }

    /// <summary>
    /// This class's constructors leave it unassigned.
    /// </summary>
    public Node OriginalNode { get; set; }
  }
}
