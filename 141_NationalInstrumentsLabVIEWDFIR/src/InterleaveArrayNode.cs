using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
  /// <summary>
  /// A non-terminal DFIR node that implement the Interleave Array behavior.
  /// </summary>
  public sealed class InterleaveArrayNode : Node
  {
    #region Boilerplate

    /// <summary>
    /// Private constructor reserved for use by the Create function
    /// </summary>
    /// <param name="parentDiagram">Parent diagram</param>
    /// <param name="numInputs">Number of inputs</param>
    private InterleaveArrayNode(Diagram parentDiagram, int numInputs)
      : base(parentDiagram)
    {
      // There must be at least one input array.
      Verifier.Verify(numInputs, numInputs > 0, ExceptionGenerator.ArgumentOutOfRange, "numInputs");
      
      // The output is created first and is excluded from input counting, so input indices run from
      // 0 across only the inputs.
      this.ArrayOutTerminal = CreateTerminal(Direction.Output);

      for (int i = 0; i < numInputs; i++)
      {
        this.CreateTerminal(Direction.Input);
      }
    }

    /// <summary>
    /// Private constructor used by the CopyNodeInto function to create a copy of an existing node in a new
    /// parent
    /// </summary>
    /// <param name="newParentDiagram">New parent diagram</param>
    /// <param name="nodeToCopy">Original node to be copied</param>
    /// <param name="copyInfo">NodeCopyInfo with mappings for objects copied in a group copy operation</param>
    private InterleaveArrayNode(Diagram newParentDiagram, InterleaveArrayNode nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
      // The copy's input terminals need no fields, because they are always found by position.
      this.ArrayOutTerminal = this.Terminals[nodeToCopy.ArrayOutTerminal.Index];
    }
    #endregion

    #region Copy Constructor

    /// <summary>
    /// Function<see cref="Node.CopyNodeInto" />
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new InterleaveArrayNode((Diagram)newParentNode, this, copyInfo);
    }
    #endregion

    #region Properties

    /// <summary>
    /// Terminal representing the single output
    /// </summary>
    public Terminal ArrayOutTerminal { get; private set; }
    
    /// <summary>
    /// <see cref="Node.CausesRuntimeSideEffects"/>
    /// </summary>
    public override bool CausesRuntimeSideEffects
    { get { return false; } }

    /// <summary>
    /// <see cref="Node.CausesVIInvariantSideEffects"/>
    /// </summary>
    public override bool CausesVIInvariantSideEffects
    { get { return false; } }

    /// <summary>
    /// <see cref="Node.IsYielding"/>
    /// </summary>
    public override bool IsYielding
    { get { return false; }}

    /// <summary>
    /// The number of inputs provided by the node.
    /// </summary>
    public int NumberOfInputs
    { get { return Terminals.Count(Terminal.IsInput); } }

    /// <summary>
    /// <see cref="Node.ReliesOnRuntimeState"/>
    /// </summary>
    public override bool ReliesOnRuntimeState
    { get { return false; } }

    /// <summary>
    /// <see cref="Node.ReliesOnVIInvariantState"/>
    /// </summary>
    public override bool ReliesOnVIInvariantState
    { get { return false; } }
    #endregion

    #region Methods
    /// <summary>
    /// Creates a new InterleaveArray node instance.
    /// </summary>
    /// <param name="parentDiagram">Parent diagram</param>
    /// <param name="numInputs">Number of inputs</param>
    /// <returns>The new InterleaveArray node</returns>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
    public static InterleaveArrayNode Create(Diagram parentDiagram, int numInputs)
    {
      Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
      return new InterleaveArrayNode(parentDiagram, numInputs);
    }

    /// <summary>
    /// <see cref="Node.AcceptVisitor" />
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
      visitor.VisitInterleaveArrayNode(this);
    }

    /// <summary>
    /// Gets the terminal corresponding to the input with the specified index
    /// </summary>
    /// <param name="index">Input index</param>
    /// <returns>The input terminal corresponding to the specified index</returns>
    public Terminal GetInputTerminal(int index)
    {
      Verifier.Verify(index, index >= 0 && index < NumberOfInputs, ExceptionGenerator.ArgumentOutOfRange, "index");
      return Terminals.Where(Terminal.IsInput).ElementAt(index);
    }
    #endregion
  }
}
