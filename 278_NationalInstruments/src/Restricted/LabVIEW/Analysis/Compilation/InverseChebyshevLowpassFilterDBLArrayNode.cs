/*
 * Compiler-graph node for the real-array form of the inverse Chebyshev lowpass filter call,
 * created from a source-model call whose Target the base node receives. Copies come from
 * CopyNodeInto through the protected copy constructor and stay this type. Type propagation
 * finishes the base pass before checking which terminals are connected. The group string ties it
 * to the other inverse Chebyshev lowpass overloads, and its type name tells it apart.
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
  internal class InverseChebyshevLowpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// Target is dereferenced before base runs, so a null viMethodCall throws
    /// NullReferenceException.
    /// </summary>
    public InverseChebyshevLowpassFilterDBLArrayNode(
      NationalInstruments.Analysis.SourceModel.InverseChebyshevLowpassFilterDBLArrayNode viMethodCall,
      Node parentNode,
      PluginNodeTerminalInfo terminalInfo)
      : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// The base copy constructor does all the work; this class holds no state of its own.
    /// </summary>
    protected InverseChebyshevLowpassFilterDBLArrayNode(
      Node parentNode,
      InverseChebyshevLowpassFilterDBLArrayNode nodeToCopy,
      NodeCopyInfo nodeCopyInfo)
      : base(parentNode, (BaseAnalysisNode) nodeToCopy, nodeCopyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return (Node) new InverseChebyshevLowpassFilterDBLArrayNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(
      Node node,
      ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // L0 must be connected; L1, L3, T0, R0, B0, L4, R4 and B2 are only recommended, and L2 is
      // not checked.
      SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
      SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
    }

    public string OverloadGroup
    {
      get
      {
        // Shared with the other inverse Chebyshev lowpass nodes, and distinct from the bandstop
        // group.
        return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter");
      }
    }

    public string OverloadGroupSubId
    {
      get
      {
        // Yields
        // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevLowpassFilterDBLArrayNode,
        // so renaming or moving the class changes the id.
        return typeof (InverseChebyshevLowpassFilterDBLArrayNode).ToString();
      }
    }

    /// <summary>
    /// Neither constructor here gives it a value.
    /// </summary>
    public Node OriginalNode { get; set; }
  }
}
