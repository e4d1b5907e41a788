/*
 * Compiler-graph node for the scalar complex form of the inverse Chebyshev lowpass filter call,
 * built from a source-model call whose Target is given to the base node. CopyNodeInto uses the
 * protected copy constructor so a duplicate keeps this type. Terminal checks run only after the
 * awaited base type propagation returns. It reports the inverse Chebyshev lowpass group and its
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
  internal class InverseChebyshevLowpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// Reading Target in the base-call argument makes a null viMethodCall throw
    /// NullReferenceException.
    /// </summary>
    public InverseChebyshevLowpassFilterCDBNode(
      NationalInstruments.Analysis.SourceModel.InverseChebyshevLowpassFilterCDBNode viMethodCall,
      Node parentNode,
      PluginNodeTerminalInfo terminalInfo)
      : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Defines no fields, so copying is left entirely to the base copy constructor.
    /// </summary>
    protected InverseChebyshevLowpassFilterCDBNode(
      Node parentNode,
      InverseChebyshevLowpassFilterCDBNode nodeToCopy,
      NodeCopyInfo nodeCopyInfo)
      : base(parentNode, (BaseAnalysisNode) nodeToCopy, nodeCopyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return (Node) new InverseChebyshevLowpassFilterCDBNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(
      Node node,
      ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // One required terminal, L0, then eight recommended ones; this set matches every inverse
      // Chebyshev lowpass overload in this document.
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
        // Matches the group string of the three other inverse Chebyshev lowpass nodes here.
        return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter");
      }
    }

    public string OverloadGroupSubId
    {
      get
      {
        // Unique per class, so it separates this scalar complex overload from the array and real
        // forms.
        return typeof (InverseChebyshevLowpassFilterCDBNode).ToString();
      }
    }

    /// <summary>
    /// Left unassigned by this class's constructors.
    /// </summary>
    public Node OriginalNode { get; set; }
  }
}
