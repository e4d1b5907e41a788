/*
 * Splits one input stream into several output streams and records, for each output, how many
 * tokens it takes from every block of input. Type propagation gives the parameter inputs Int32 and
 * every output the input's type. DecomposeParameterTerminal works in a fixed order. It validates
 * each output's count against its parameter terminal, makes the input's token count the sum of the
 * outputs', checks the parameter values and sets timing. Only when every count is a fixed nonzero
 * value does it lay out block access patterns, giving each output its own consecutive slice of the
 * input block.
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
  public class DistributeStreamNode : NodeExtension, IAnalysisOverrides, IParameterizedNodeDecomposer
  {
    private const int MinimumStreamSize = 0;
    /// <summary>
    /// One count per output stream, indexed like OutputTerminals; its length fixes NumberOfStreams
    /// and is set only at construction.
    /// </summary>
    private readonly uint[] _counts;

    public static DistributeStreamNode Create(Diagram diagram, uint numberOfOutputs)
    {
      return new DistributeStreamNode(diagram, numberOfOutputs);
    }

    public override void AcceptVisitor(INodeVisitor visitor)
    {
      if (visitor is INodeVisitorDSPDExtensions dsPdExtensions)
        dsPdExtensions.VisitDistributeStreamNode(this);
      else
        base.AcceptVisitor(visitor);
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return (Node) new DistributeStreamNode((Diagram) newParentNode, this, copyInfo);
    }

    private DistributeStreamNode(Diagram diagram, uint numberOfStreams)
      : base(diagram)
    {
      // Input 0 carries the stream and inputs 1..n are the per-output parameter terminals, so 3
      // streams give 4 inputs and 3 outputs; the loop below marks inputs 1..n, matching
      // ParameterTerm(index).
      this.AllocateAllTerminals(numberOfStreams + 1U, numberOfStreams);
      this._counts = new uint[(int) numberOfStreams];
      this.AddSupportForLayer(DefinedLayers.DataValueReference);
      for (int index = 0; (long) index < (long) numberOfStreams; ++index)
        DspDiagramDfirUtilities.SetIsParameterTerminal(((IEnumerable<Terminal>) this.InputTerminals).ElementAt<Terminal>(index + 1), true);
    }

    protected DistributeStreamNode(
      Diagram newParentDiagram,
      DistributeStreamNode nodeToCopy,
      NodeCopyInfo copyInfo)
      : base(newParentDiagram, (NodeExtension) nodeToCopy, copyInfo)
    {
      // The counts array is cloned so that SetStreamCount on the copy leaves the source node's
      // counts unchanged.
      this._counts = (uint[]) nodeToCopy._counts.Clone();
    }

    public void SetStreamCount(uint stream, uint count)
    {
      this._counts[(int) stream] = count;
    }

    public uint GetStreamCount(uint stream) => this._counts[(int) stream];

    public uint NumberOfStreams => (uint) this._counts.Length;

    public Terminal InTerm => this.Terminals[0];

    public Terminal OutTerm(int index) => this.OutputTerminals[index];

    public Terminal ParameterTerm(int index) => this.InputTerminals[index + 1];

    public override string GetTerminalAnnotation(Terminal terminal)
    {
      if (terminal.Direction == Direction.Input)
        return base.GetTerminalAnnotation(terminal);
      // Maps the terminal's Index to a slot in _counts by (Index - 1) / 2, so Index 1 and 2 both
      // give slot 0 and Index 3 gives slot 1.
      int index = (terminal.Index - 1) / 2;
      return base.GetTerminalAnnotation(terminal) + "\nCount: " + this._counts[index].ToString((IFormatProvider) CultureInfo.CurrentCulture);
    }

    public override Task DoTypePropagationAsync(
      Node node,
      ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      if (this.InTerm.IsConnected)
      {
        SemanticAnalysisTools.PullInputType(this.InTerm);
      }
      else
      {
        // With nothing wired, the input falls back to Int16 so the outputs still get a type, and
        // the missing connection is reported as an error.
        this.InTerm.DataType = PFTypes.Int16;
        SemanticAnalysisTools.TestRequiredTerminalConnected(this.InTerm);
      }
      foreach (Terminal terminal in ((IEnumerable<Terminal>) ((IEnumerable<Terminal>) this.InputTerminals).Where<Terminal>((Func<Terminal, int, bool>) ((term, i) => i > 0))).ToArray<Terminal>())
      {
        terminal.DataType = PFTypes.Int32;
        DSPDHelpers.MarkDfirErrorsForParameterTerminalConnections(terminal);
      }
      // Runs after the input's type is settled above, so each output copies the pulled or default
      // type.
      this.OutputTerminals.SafeForEach((Action<Terminal>) (t => t.DataType = this.InTerm.DataType));
      return AsyncHelpers.CompletedTask;
    }

    public bool IsNotClumpable(ImplementationMode implementationMode) => true;

    public void DecomposeParameterTerminal(bool removeConstants)
    {
      uint numberOfStreams = this.NumberOfStreams;
      bool failed = false;
      for (int index = 0; (long) index < (long) numberOfStreams; ++index)
      {
        uint streamCount = this.GetStreamCount((uint) index);
        // Once one stream fails, the || short-circuits and later streams are not validated, but
        // each stored count is still written back; streamCount is passed by ref so validation can
        // replace it.
        failed = failed || !ParameterTerminalTransform.SetupAndValidateTokenCountAttributes((Node) this, this.ParameterTerm(index), this.OutTerm(index), ref streamCount, removeConstants);
        this.SetStreamCount((uint) index, streamCount);
      }
      if (failed)
        return;
      // Token counts are read back from the output terminals, where the validation loop placed
      // them, and the input's count is then declared as their sum.
      List<ITokenCount> tokenCounts = ((IEnumerable<Terminal>) this.OutputTerminals).Select<Terminal, ITokenCount>((Func<Terminal, ITokenCount>) (terminal => DspDiagramDfirUtilities.GetTerminalAttributes(terminal).TokenCount)).ToList<ITokenCount>();
      ParameterTerminalTransform.SetupTokenCountSumOfTokenCountsAttribute((Node) this, ((IEnumerable<ITokenCount>) tokenCounts).ToList(), this.InTerm);
      // MarkDfirErrorForParameterValues returns true when it marks an error, so any true result
      // stops decomposition before timing is set.
      for (int index = 0; (long) index < (long) numberOfStreams; ++index)
        failed = failed || ParameterTerminalTransform.MarkDfirErrorForParameterValues(this.ParameterTerm(index), tokenCounts[index], (Func<uint, bool>) (i => i >= 0U), DspDiagramErrorMessage.InvalidParameterizedTokenCount);
      if (failed)
        return;
      // Each count is raised to at least 1 before summing, so counts {0, 3, 2} give 1 + 3 + 2 = 6.
      Func<IList<int>, int> minValueFunc = (Func<IList<int>, int>) (counts => ((IEnumerable<int>) counts).Select<int, int>((Func<int, int>) (val => Math.Max(val, 1))).Sum());
      ParameterTerminalTransform.SetupTimingAttributes((Node) this, (IList<ITokenCount>) tokenCounts, (Func<IList<int>, int>) (tc => minValueFunc(tc)), minValueFunc);
      if (DspDiagramDfirUtilities.GetActorAttributes((Node) this).IsParameterized)
        return;
      List<int> tokenCountValues = ((IEnumerable<ITokenCount>) tokenCounts).Select<ITokenCount, int>((Func<ITokenCount, int>) (tokenCount => (int) tokenCount.SingleValue)).ToList<int>();
      // A parameterized actor or any zero count leaves the access patterns unset.
      if (!((IEnumerable<int>) tokenCountValues).All<int>((Func<int, bool>) (tokenCount => tokenCount != 0)))
        return;
      int total = tokenCountValues.Sum();
      DspDiagramDfirUtilities.SetAccessPattern(this.InTerm, (AccessPattern) new BlockAccessPattern(0, total, 0));
      int blockSize = 0;
      for (int index = 0; (long) index < (long) numberOfStreams; ++index)
      {
        int count = tokenCountValues[index];
        // Each output gets (offset, count, tokens after it); counts {2, 3} give total 5, the input
        // (0, 5, 0), output 0 (0, 2, 3) and output 1 (2, 3, 0).
        DspDiagramDfirUtilities.SetAccessPattern(this.OutTerm(index), (AccessPattern) new BlockAccessPattern(blockSize, count, total - blockSize - count));
        blockSize += count;
      }
    }
  }
}
