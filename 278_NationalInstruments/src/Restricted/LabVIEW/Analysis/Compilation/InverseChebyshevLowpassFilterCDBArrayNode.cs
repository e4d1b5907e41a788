/*
 * Compiler-graph node for the complex-array form of the inverse Chebyshev lowpass filter call,
 * created from a source-model call whose Target goes to the base node. Copies are produced by
 * CopyNodeInto through the protected copy constructor, so they keep this type. Type propagation
 * awaits the base pass and then checks terminal connections. Its group string is shared with the
 * other inverse Chebyshev lowpass nodes, and its type name serves as the sub-id.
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
  internal class InverseChebyshevLowpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// A null viMethodCall throws NullReferenceException here, since Target is read before base
    /// runs.
    /// </summary>
    public InverseChebyshevLowpassFilterCDBArrayNode(
      NationalInstruments.Analysis.SourceModel.InverseChebyshevLowpassFilterCDBArrayNode viMethodCall,
      Node parentNode,
      PluginNodeTerminalInfo terminalInfo)
      : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Carries no extra state, so the base copy constructor does all the copying.
    /// </summary>
    protected InverseChebyshevLowpassFilterCDBArrayNode(
      Node parentNode,
      InverseChebyshevLowpassFilterCDBArrayNode nodeToCopy,
      NodeCopyInfo nodeCopyInfo)
      : base(parentNode, (BaseAnalysisNode) nodeToCopy, nodeCopyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return (Node) new InverseChebyshevLowpassFilterCDBArrayNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(
      Node node,
      ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // L0 is required; the eight recommended checks skip L2 and B1 and include B2, which the
      // bandstop nodes never check.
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
        // Differs from the bandstop group string, so these nodes form a separate overload group.
        return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter");
      }
    }

    public string OverloadGroupSubId
    {
      get
      {
        // The full type name, for example
        // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevLowpassFilterCDBArrayNode,
        // identifies this overload within the group.
        return typeof (InverseChebyshevLowpassFilterCDBArrayNode).ToString();
      }
    }

    /// <summary>
    /// This class never sets it in the constructors shown.
    /// </summary>
    public Node OriginalNode { get; set; }
  }
}
