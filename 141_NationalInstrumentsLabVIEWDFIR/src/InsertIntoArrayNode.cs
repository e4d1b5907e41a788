using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
  /// <summary>
  /// A non-terminal DFIR node that implements the Insert Into Array behavior.
  /// </summary>
  public sealed class InsertIntoArrayNode : Node
  {
    /// <summary>
    /// Number of Dimension Inputs being displayed
    /// </summary>
    private int _numberOfDimensions;

    #region Boilerplate

    /// <summary>
    /// Private constructor reserved for use by the Create function
    /// </summary>
    /// <param name="parentDiagram">Parent diagram</param>
    /// <param name="numDimensions">Number of dimensions</param>
    /// <param name="numElements">Number of elements</param>
    private InsertIntoArrayNode(Diagram parentDiagram, int numDimensions, int numElements)
      : base(parentDiagram)
    {
      // Both counts must be positive, so every new node has at least one index input and one
      // element input.
      Verifier.Verify(numDimensions, numDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, "numDimensions");   
      Verifier.Verify (numElements, numElements > 0,ExceptionGenerator.ArgumentOutOfRange, "numElements");

      _numberOfDimensions = numDimensions;

      // Terminal order is array in (index 0), array out (index 1), then the index inputs, then the
      // element inputs. The setter of NumberOfDimensions inserts and removes at absolute positions
      // that depend on this order.
      this.ArrayInTerminal = CreateTerminal(Direction.Input);
      this.ArrayOutTerminal = this.CreateTerminal(Direction.Output);

      // Index inputs come before element inputs. With 2 dimensions and 1 element there are 1 + 2 +
      // 1 = 4 inputs, and NumberOfElements is 4 - 2 - 1 = 1.
      for (int i = 0; i < (_numberOfDimensions + numElements); i++)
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
    private InsertIntoArrayNode(Diagram newParentDiagram, InsertIntoArrayNode nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
      this.ArrayInTerminal = this.Terminals[nodeToCopy.ArrayInTerminal.Index];
      this.ArrayOutTerminal = this.Terminals[nodeToCopy.ArrayOutTerminal.Index];
      // The dimension count is kept in a field as well as in the terminal list, so it has to be
      // copied explicitly.
      _numberOfDimensions = nodeToCopy._numberOfDimensions;
    }
    #endregion

    #region Copy Constructor

    /// <summary>
    /// Function<see cref="Node.CopyNodeInto" />
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new InsertIntoArrayNode((Diagram)newParentNode, this, copyInfo);
    }
    #endregion

    #region Properties

    /// <summary>
    /// Terminal representing the input array
    /// </summary>
    public Terminal ArrayInTerminal { get; private set; }

    /// <summary>
    /// Terminal representing the output array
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
    /// HighestDimension is the highest dimension being connected
    /// </summary>
    private int HighestDimension
    {
      get
      {
        // For example, if only index input 2 is connected and the input array is 2-D, this gives
        // max(2, 2 + 1) = 3.
        int highestDimension = 0;
        for (int i = 0; i < NumberOfDimensions; i++)
        {
          if (this.GetIndexTerminal (i).IsConnected)
          {
            highestDimension = Math.Max(highestDimension, i);
          }
        }
        // The result is never below the input array's rank, and never below one past the highest
        // connected index input. The setter will not drop below this value.
        return Math.Max(NumberOfValidDimensions, highestDimension + 1);
      }
    }

    /// <summary>
    /// <see cref="Node.IsYielding"/>
    /// </summary>
    public override bool IsYielding
    { get { return false; } }

    /// <summary>
    /// User defined max number of Dimensiontions - Always greater than highest dimension connected to
    /// </summary>
    public int NumberOfDimensions
    {
      get { return _numberOfDimensions; }
      set
      {
        // Shrinking below the array's rank or below a connected index input is rejected.
        Verifier.Verify(value, value >= HighestDimension, ExceptionGenerator.ArgumentOutOfRange, "value");

        if (value == _numberOfDimensions)
        {
          return;
        }

        // Index inputs start at terminal 2, after array in and array out. Growing from 2 to 3
        // inserts an Int32 input at 2 + 2 = 4, just before the first element input.
        const int firstDimensionIndex = 2;
        for (int addedDimension = _numberOfDimensions; addedDimension < value; addedDimension++)
        {
          CreateTerminalAtIndex(Direction.Input, BuiltinDataType.Int32, firstDimensionIndex + addedDimension);
        }
        // Removal runs from the highest index down, so each removal leaves the positions still to
        // be removed unchanged.
        for (int removedDimension = _numberOfDimensions - 1; removedDimension >= value; removedDimension--)
        {
          RemoveTerminalAtIndex(firstDimensionIndex + removedDimension);
        }
        // The field is updated only after the terminal list is changed, because the loops above
        // read the old count.
        _numberOfDimensions = value;
      }
    }
    /// <summary>
    /// NumberofElementsto be inserted
    /// </summary>
    public int NumberOfElements
    {
      get { return (Terminals.Count(Terminal.IsInput) - NumberOfDimensions) - 1; }
    }

    /// <summary>
    /// Number of valid dimensions for Array connected to ArrayInTerminal
    /// </summary>
    public int NumberOfValidDimensions
    {
      get
      {
        // Anything that is not an array counts as one dimension.
        return (ArrayInTerminal.DataType.IsArray ? ArrayInTerminal.DataType.GetArrayRank() : 1);
      }
    }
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
    /// Creates a new InsertIntoArray node instance.
    /// </summary>
    /// <param name="parentDiagram">Parent diagram</param>
    /// <param name="numDimensions">Number of dimensions</param>
    /// <param name="numElements">Number of elements</param>
    /// <returns>The new InsertIntoArray node</returns>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
    public static InsertIntoArrayNode Create (Diagram parentDiagram, int numDimensions, int numElements)
    {
      Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
      return new InsertIntoArrayNode(parentDiagram, numDimensions, numElements);
    }

    /// <summary>
    /// <see cref="Node.AcceptVisitor" />
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
      visitor.VisitInsertIntoArrayNode(this);
    }

    /// <summary>
    /// Gets the terminal corresponding to the element with the specified index
    /// </summary>
    /// <param name="index">Index of element terminal</param>
    /// <returns>The element terminal that the given index represents</returns>
    public Terminal GetElementTerminal(int index)
    {
      Verifier.Verify(index, index >= 0 && index < NumberOfElements, ExceptionGenerator.ArgumentOutOfRange, "index");
      // Element inputs follow the array input and all index inputs.
      return Terminals.Where(Terminal.IsInput).ElementAt(1 + NumberOfDimensions + index);
    }

    /// <summary>
    /// Gets the terminal corresponding to the index with the specified index
    /// </summary>
    /// <param name="index">Index of index terminal</param>
    /// <returns>The index terminal that the given index represents</returns>
    public Terminal GetIndexTerminal(int index)
    {
      Verifier.Verify(index, index >= 0 && index < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "index");
      return Terminals.Where(Terminal.IsInput).ElementAt(1 + index);
    }

    /// <summary>
    /// Updates NumberofDimnsions to equal HighestDimension with Connection to ArrayIn Change
    /// </summary>
    public void UpdateFromArrayTerminal()
    {
      // This can shrink the node as well as grow it, down to the bound HighestDimension allows.
      NumberOfDimensions = this.HighestDimension;
    }
    #endregion
  }
}
