using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
  /// <summary>
  /// A non-terminal DFIR node that implement the "Format Into String" primitive
  /// </summary>
  public sealed class FormatIntoStringNode : Node
  {
    #region Boilerplate

    /// <summary>
    /// Private constructor reserved for use by the Create function
    /// </summary>
    /// <param name="parentDiagram">Parent diagram</param>
    /// <param name="numberOfElementInputs">Number of element inputs</param>
    private FormatIntoStringNode(Diagram parentDiagram, int numberOfElementInputs)
      : base(parentDiagram)
    {
      // At least one element input is required, so NumberOfChunks is never below one on a newly
      // created node.
      Verifier.Verify(numberOfElementInputs, numberOfElementInputs > 0, ExceptionGenerator.Argument, "numberOfElementInputs");

      // The three fixed inputs come first, in this order; NumberOfChunks subtracts 3 and
      // GetElementInputTerminal skips 3 inputs on that basis, so adding or reordering fixed inputs
      // shifts every chunk index.
      this.FormatStringTerminal = CreateTerminal(Direction.Input, BuiltinDataType.String);
      this.InputTerminal = CreateTerminal(Direction.Input, BuiltinDataType.String);
      this.OutputTerminal = CreateTerminal(Direction.Output, BuiltinDataType.String);

      // The error terminals get no data type here, unlike the three string terminals.
      this.ErrorInputTerminal = CreateTerminal(Direction.Input);
      this.ErrorOutputTerminal = CreateTerminal(Direction.Output);

      // Element inputs are created after all fixed terminals, so they are the inputs that follow
      // the first three. With 2 elements the node has 5 inputs and NumberOfChunks is 5 - 3 = 2.
      for (int i = 0; i < numberOfElementInputs; i++)
      {
        AddElement();
      }
    }

    /// <summary>
    /// Private constructor used by the CopyNodeInto function to create a copy of an existing node in a new
    /// parent
    /// </summary>
    /// <param name="newParentDiagram">New parent diagram</param>
    /// <param name="nodeToCopy">Original node to be copied</param>
    /// <param name="copyInfo">NodeCopyInfo with mappings for objects copied in a group copy operation</param>
    private FormatIntoStringNode(Diagram newParentDiagram, FormatIntoStringNode nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
      // The base copy constructor rebuilds the terminal list in the same order, so the original's
      // index picks the matching terminal in the copy.
      this.FormatStringTerminal = this.Terminals[nodeToCopy.FormatStringTerminal.Index];
      this.InputTerminal = this.Terminals[nodeToCopy.InputTerminal.Index];
      this.OutputTerminal = this.Terminals[nodeToCopy.OutputTerminal.Index];

      this.ErrorInputTerminal = this.Terminals[nodeToCopy.ErrorInputTerminal.Index];
      this.ErrorOutputTerminal = this.Terminals[nodeToCopy.ErrorOutputTerminal.Index];
    }
    #endregion

    #region Copy Constructor

    /// <summary>
    /// Function<see cref="Node.CopyNodeInto" />
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new FormatIntoStringNode((Diagram)newParentNode, this, copyInfo);
    }
    #endregion

    #region Properties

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
    /// Terminal representing the incoming error cluster
    /// </summary>
    public Terminal ErrorInputTerminal { get; private set; }

    /// <summary>
    /// Terminal representing the ougoing error cluster
    /// </summary>
    public Terminal ErrorOutputTerminal { get; private set; }

    /// <summary>
    /// Terminal representing the format string input
    /// </summary>
    public Terminal FormatStringTerminal { get; private set; }

    /// <summary>
    /// Terminal representing the initial string
    /// </summary>
    public Terminal InputTerminal { get; private set; }

    /// <summary>
    /// <see cref="Node.IsYielding"/>
    /// </summary>
    public override bool IsYielding
    { get { return false; } }

    /// <summary>
    /// The number of chunks displayed by the node
    /// </summary>
    public int NumberOfChunks
    { get { return Terminals.Count(Terminal.IsInput) - 3; } }

    /// <summary>
    /// Terminal representing the resultant string
    /// </summary>
    public Terminal OutputTerminal { get; private set; }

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
    /// Creates a new FormatIntoString node instance.
    /// </summary>
    /// <param name="parentDiagram">Parent diagram</param>
    /// <param name="numberOfElementInputs">Number of element inputs</param>
    public static FormatIntoStringNode Create(Diagram parentDiagram, int numberOfElementInputs)
    {
      Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
      return new FormatIntoStringNode(parentDiagram, numberOfElementInputs);
    }

    /// <summary>
    /// <see cref="Node.AcceptVisitor" />
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
      visitor.VisitFormatIntoStringNode(this);
    }

    /// <summary>
    /// Adds a new element to the "Format Into String" node
    /// </summary>
    private void AddElement()
    {
      this.CreateTerminal(Direction.Input);
    }

    /// <summary>
    /// Gets the terminal corresponding to the element input at the specified index.
    /// </summary>
    /// <param name="chunk">Index of element input</param>
    /// <returns>Element input terminal</returns>
    public Terminal GetElementInputTerminal(int chunk)
    {
      Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
      // Chunk 0 is the fourth input terminal, the first one after the format string, initial
      // string and error input. Output terminals are filtered out, so their position in Terminals
      // does not matter.
      return Terminals.Where(Terminal.IsInput).ElementAt(3 + chunk);
    }

    #endregion
  }
}
