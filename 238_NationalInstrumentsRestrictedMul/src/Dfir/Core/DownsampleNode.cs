/*
 * Keeps one token out of every Factor input tokens, at position Phase within each block.
 * DecomposeParameterTerminal validates the factor from its parameter terminal, rejects a factor
 * below 1 or not above Phase, and sets one-to-one timing. For a fixed factor, it gives the input a
 * full block and the output a single token.
 */
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using System;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
  public class DownsampleNode : SampleBaseNode, IParameterizedNodeDecomposer
  {
    public static DownsampleNode Create(Diagram diagram, uint factor, uint phase)
    {
      DownsampleNode downsampleNode = new DownsampleNode(diagram, factor, phase);
      // The sampling-factor terminal is marked as a parameter terminal right after construction,
      // so DecomposeParameterTerminal treats it as one.
      DspDiagramDfirUtilities.SetIsParameterTerminal(downsampleNode.SamplingFactorParameterTerminal, true);
      return downsampleNode;
    }

    public uint Phase { get; }

    public override void AcceptVisitor(INodeVisitor visitor)
    {
      if (visitor is INodeVisitorDSPDExtensions dsPdExtensions)
        dsPdExtensions.VisitDownsampleNode(this);
      else
        base.AcceptVisitor(visitor);
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return (Node) new DownsampleNode((Diagram) newParentNode, this, copyInfo);
    }

    private DownsampleNode(Diagram diagram, uint factor, uint phase)
      : base(diagram, factor)
    {
      this.Phase = phase;
    }

    private DownsampleNode(
      Diagram newParentDiagram,
      DownsampleNode nodeToCopy,
      NodeCopyInfo copyInfo)
      : base(newParentDiagram, (SampleBaseNode) nodeToCopy, copyInfo)
    {
      this.Phase = nodeToCopy.Phase;
    }

    public void DecomposeParameterTerminal(bool removeConstants)
    {
      uint factor = this.Factor;
      // On failure Factor keeps its old value; only a validated factor is stored back.
      if (!ParameterTerminalTransform.SetupAndValidateTokenCountAttributes((Node) this, this.SamplingFactorParameterTerminal, this.InTerm, ref factor, removeConstants))
        return;
      this.Factor = factor;
      ITokenCount tokenCount = DspDiagramDfirUtilities.GetTerminalAttributes(this.InTerm).TokenCount;
      // The checks short-circuit, so the phase test runs only if the factor is at least 1; with
      // Phase 2 a factor of 2 fails, since the factor must exceed the phase.
      if (ParameterTerminalTransform.MarkDfirErrorForParameterValues(this.SamplingFactorParameterTerminal, tokenCount, (Func<uint, bool>) (i => i >= 1U), DspDiagramErrorMessage.InvalidSamplingFactor) || ParameterTerminalTransform.MarkDfirErrorForParameterValues(this.SamplingFactorParameterTerminal, tokenCount, (Func<uint, bool>) (i => i > this.Phase), DspDiagramErrorMessage.DownsamplePhaseTooLarge))
        return;
      // Both timing functions are the identity, so timing follows the factor unchanged.
      ParameterTerminalTransform.SetupTimingAttributes((Node) this, tokenCount, (Func<int, int>) (i => i), (Func<int, int>) (i => i));
      if (tokenCount.IsParameterized)
        return;
      int singleValue = (int) tokenCount.SingleValue;
      int phase = (int) this.Phase;
      DspDiagramDfirUtilities.SetAccessPattern(this.InTerm, (AccessPattern) new BlockAccessPattern(0, singleValue, 0));
      // For factor 4 and phase 1 the input pattern is (0, 4, 0) and the output is (1, 1, 2): one
      // token skipped, one taken, two skipped.
      DspDiagramDfirUtilities.SetAccessPattern(this.OutTerm, (AccessPattern) new BlockAccessPattern(phase, 1, singleValue - phase - 1));
    }
  }
}
