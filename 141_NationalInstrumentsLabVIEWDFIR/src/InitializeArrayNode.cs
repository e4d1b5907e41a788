using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
  /// <summary>
  /// A non-terminal DFIR node that implements the Initialize Array behavior.
  /// </summary>
  public sealed class InitializeArrayNode : Node
  {
    #region Boilerplate

    /// <summary>
    /// Private constructor reserved for use by the Create function
    /// </summary>
    /// <param name="parentDiagram">Parent diagram</param>
    /// <param name="numDimensions">Number of dimensions</param>
    private InitializeArrayNode(Diagram parentDiagram, int numDimensions)
      : base(parentDiagram)
    {
      // At least one dimension terminal is required, so NumberOfDimensions starts at one or more.
      Verifier.Verify(numDimensions, numDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, "numDimensions");
      
      // The element input must be the first input, because NumberOfDimensions subtracts 1 and
      // GetDimensionTerminal offsets by 1 on that basis.
      this.ElementTerminal = CreateTerminal(Direction.Input);
      this.ArrayOutTerminal = CreateTerminal(Direction.Output);

      // Dimension inputs follow the element input. For a 2-D array the node has 3 inputs and
      // NumberOfDimensions is 3 - 1 = 2.
      for (int i = 0; i < numDimensions; i++)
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
    private InitializeArrayNode(Diagram newParentDiagram, InitializeArrayNode nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram,nodeToCopy, copyInfo)
    {
      // The copy's terminals sit at the same indices as the original's, so indexing by the
      // original's Index finds the matching terminal.
      this.ElementTerminal = this.Terminals[nodeToCopy.ElementTerminal.Index];
      this.ArrayOutTerminal = this.Terminals[nodeToCopy.ArrayOutTerminal.Index];
    }
    #endregion

    #region Copy Constructor

    /// <summary>
    /// Function<see cref="Node.CopyNodeInto" />
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new InitializeArrayNode((Diagram)newParentNode, this, copyInfo);
    }
    #endregion

    #region Properties
    /// <summary>
    /// Terminal representing the array output
    /// </summary>
    public Terminal ArrayOutTerminal { get; private set; }

    /// <summary>
    /// Terminal representing the elements for the array
    /// </summary>
    public Terminal ElementTerminal { get; private set; }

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
    { get { return false; } }

    /// <summary>
    /// Number of array dimensions
    /// </summary>
    public int NumberOfDimensions
    { get { return Terminals.Count(Terminal.IsInput) - 1; } }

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
    /// Creates a new Initialize Array node instance.
    /// </summary>
    /// <param name="parentDiagram">Parent diagram</param>
    /// <param name="numDimensions">Number of dimensions</param>
    /// <returns>The new Initialize Array node</returns>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
    public static InitializeArrayNode Create(Diagram parentDiagram, int numDimensions)
    {
      Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
      return new InitializeArrayNode(parentDiagram, numDimensions);
    }

    /// <summary>
    /// <see cref="Node.AcceptVisitor" />
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
      visitor.VisitInitializeArrayNode(this);
    }

    /// <summary>
    /// Gets the input terminal corresponding to element dimension of array with the specified index
    /// </summary>
    /// <param name="index">Index of array</param>
    /// <returns>Terminal that represents the dimension of array with the specified index</returns>
    public Terminal GetDimensionTerminal(int index)
    {
      Verifier.Verify(index, index >= 0 && index < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "index");
      // Dimension 0 is the second input terminal, just after the element terminal.
      return Terminals.Where(Terminal.IsInput).ElementAt(index + 1);
    }
    #endregion
  }
}
