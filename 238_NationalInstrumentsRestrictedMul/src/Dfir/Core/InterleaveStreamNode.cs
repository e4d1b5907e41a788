/*
 * Merges several input streams into one output stream, taking a given number of tokens from each
 * input per output block. Inputs come in pairs: a stream at an even index and its count parameter
 * at the next odd index. Type propagation matches the stream inputs to one output type.
 * DecomposeParameterTerminal validates each input's count, declares the output count as their sum
 * and checks the values. It then sets timing and, when all counts are fixed and nonzero, lays out
 * access patterns whose output block is one token longer than the inputs together.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
  public class InterleaveStreamNode : ManyToOneNode, IAnalysisOverrides, IParameterizedNodeDecomposer
  {
    private const int MinimumStreamSize = 0;
    /// <summary>
    /// One count per input stream, so its length is half the number of input terminals.
    /// </summary>
    private readonly uint[] _counts;

    public static InterleaveStreamNode Create(Diagram diagram, uint numberOfStreams)
    {
      return new InterleaveStreamNode(diagram, numberOfStreams);
    }

    public uint NumberOfStreams => (uint) this._counts.Length;

    public void SetStreamCount(uint stream, uint count)
    {
      this._counts[(int) stream] = count;
    }

    public uint GetStreamCount(uint stream) => this._counts[(int) stream];

    /// <summary>
    /// Stream i uses inputs 2i and 2i + 1, so stream 1 reads input 2 with parameter input 3.
    /// </summary>
    public Terminal InputTerm(int index) => this.InputTerminals[index * 2];

    public Terminal ParameterTerm(int index) => this.InputTerminals[index * 2 + 1];

    public override void AcceptVisitor(INodeVisitor visitor)
    {
      if (visitor is INodeVisitorDSPDExtensions dsPdExtensions)
        dsPdExtensions.VisitInterleaveStreamNode(this);
      else
        base.AcceptVisitor(visitor);
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return (Node) new InterleaveStreamNode((Diagram) newParentNode, this, copyInfo);
    }

    protected InterleaveStreamNode(
      Diagram newParentDiagram,
      InterleaveStreamNode nodeToCopy,
      NodeCopyInfo copyInfo)
      : base(newParentDiagram, (ManyToOneNode) nodeToCopy, copyInfo)
    {
      // Cloned so that count changes on the copy do not reach the source node.
      this._counts = (uint[]) nodeToCopy._counts.Clone();
    }

    private InterleaveStreamNode(Diagram diagram, uint numberOfStreams)
      : base(diagram, numberOfStreams * 2U)
    {
      this._counts = new uint[(int) numberOfStreams];
      this.AddSupportForLayer(DefinedLayers.DataValueReference);
      // Marks each odd-indexed input as a parameter terminal.
      for (int index = 0; (long) index < (long) numberOfStreams; ++index)
        DspDiagramDfirUtilities.SetIsParameterTerminal(this.ParameterTerm(index), true);
    }

    public override string GetTerminalAnnotation(Terminal terminal)
    {
      if (terminal == this.OutTerm)
        return base.GetTerminalAnnotation(terminal);
      // Odd-indexed terminals are parameter inputs and show no count; even ones map to slot Index
      // / 2, so Index 4 shows _counts[2].
      if (terminal.Index % 2 == 1)
        return base.GetTerminalAnnotation(terminal);
      int index = terminal.Index / 2;
      return base.GetTerminalAnnotation(terminal) + "\nCount: " + this._counts[index].ToString((IFormatProvider) CultureInfo.CurrentCulture);
    }

    public override Task DoTypePropagationAsync(
      Node node,
      ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      // The default type for inputs comes from the target, with Double as the fallback.
      ValriTor defaultType = typePropagationAccessor.Target.GetDefaultNumericType(this.InputTerminals.First<Terminal>(), PFTypes.Double);
      List<Terminal> streamInputs = ((IEnumerable<Terminal>) this.InputTerminals).Where<Terminal>((Func<Terminal, int, bool>) ((term, i) => i % 2 == 0)).ToList<Terminal>();
      // Only the even-indexed stream inputs take part in type matching, and IsValidStreamType
      // decides which types they may carry.
      this.OutTerm.DataType = ManyToOneNode.DoTypePropForMatchedRequiredInputs((IList<Terminal>) streamInputs, defaultType, new Func<ValriTor, bool>(TypePropHelpers.IsValidStreamType));
      foreach (Terminal terminal in ((IEnumerable<Terminal>) this.InputTerminals).Where<Terminal>((Func<Terminal, int, bool>) ((term, i) => i % 2 == 1)).ToList<Terminal>())
      {
        terminal.DataType = PFTypes.Int32;
        DSPDHelpers.MarkDfirErrorsForParameterTerminalConnections(terminal);
      }
      return AsyncHelpers.CompletedTask;
    }

    public bool IsNotClumpable(ImplementationMode implementationMode) => true;

    public void DecomposeParameterTerminal(bool removeConstants)
    {
      uint numberOfStreams = this.NumberOfStreams;
      List<ITokenCount> tokenCounts = new List<ITokenCount>();
      bool failed = false;
      for (int index = 0; (long) index < (long) numberOfStreams; ++index)
      {
        uint streamCount = this.GetStreamCount((uint) index);
        failed = failed || !ParameterTerminalTransform.SetupAndValidateTokenCountAttributes((Node) this, this.ParameterTerm(index), this.InputTerm(index), ref streamCount, removeConstants);
        this.SetStreamCount((uint) index, streamCount);
        // Each input's token count is collected inside this loop, even for streams whose
        // validation was skipped after a failure, so the list keeps one entry per stream.
        tokenCounts.Add(DspDiagramDfirUtilities.GetTerminalAttributes(this.InTerm(index * 2)).TokenCount);
      }
      if (failed)
        return;
      // The output's token count is declared as the sum of the input counts.
      ParameterTerminalTransform.SetupTokenCountSumOfTokenCountsAttribute((Node) this, ((IEnumerable<ITokenCount>) tokenCounts).ToList(), this.OutTerm);
      for (int index = 0; (long) index < (long) numberOfStreams; ++index)
        failed = failed || ParameterTerminalTransform.MarkDfirErrorForParameterValues(this.ParameterTerm(index), tokenCounts[index], (Func<uint, bool>) (i => i >= 0U), DspDiagramErrorMessage.InvalidParameterizedTokenCount);
      if (failed)
        return;
      // Counts are raised to at least 1, summed and increased by 1, so {0, 3} gives 1 + 3 + 1 = 5.
      Func<IList<int>, int> minValueFunc = (Func<IList<int>, int>) (counts => ((IEnumerable<int>) counts).Select<int, int>((Func<int, int>) (val => Math.Max(val, 1))).Sum() + 1);
      ParameterTerminalTransform.SetupTimingAttributes((Node) this, (IList<ITokenCount>) tokenCounts, (Func<IList<int>, int>) (tc => minValueFunc(tc)), minValueFunc);
      if (DspDiagramDfirUtilities.GetActorAttributes((Node) this).IsParameterized)
        return;
      List<int> tokenCountValues = ((IEnumerable<ITokenCount>) tokenCounts).Select<ITokenCount, int>((Func<ITokenCount, int>) (tokenCount => (int) tokenCount.SingleValue)).ToList<int>();
      if (!((IEnumerable<int>) tokenCountValues).All<int>((Func<int, bool>) (tokenCount => tokenCount != 0)))
        return;
      // The extra token makes the output block one longer than the inputs together; the output
      // pattern covers total - 1 tokens and leaves that last one out.
      int total = tokenCountValues.Sum() + 1;
      DspDiagramDfirUtilities.SetAccessPattern(this.OutTerm, (AccessPattern) new BlockAccessPattern(0, total - 1, 1));
      int blockSize = 0;
      for (int index = 0; (long) index < (long) numberOfStreams; ++index)
      {
        int count = tokenCountValues[index];
        // Each input fills the next slice, and the values always add up to total. For example,
        // counts {2, 3} give total = 6: output (0, 5, 1), input 0 (0, 2, 4), input 1 (2, 3, 1).
        DspDiagramDfirUtilities.SetAccessPattern(this.InputTerm(index), (AccessPattern) new BlockAccessPattern(blockSize, count, total - blockSize - count));
        blockSize += count;
      }
    }
  }
}
