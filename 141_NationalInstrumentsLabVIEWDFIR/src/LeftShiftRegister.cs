using NationalInstruments.Common;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
  /// <summary>
  /// A border node that represents a left shift register
  /// </summary>
  public sealed class LeftShiftRegister : BorderNode
  {
    #region Boilerplate

    /// <summary>
    /// Internal constructor reserved for use by the Loop class
    /// </summary>
    /// <param name="parentLoop">Parent loop</param>
    /// <param name="dataType">The data type of the shift register</param>
    /// <param name="historyDepth">The number of previous iterations for which to maintain a value</param>
    internal LeftShiftRegister(Loop parentLoop, IDataType dataType, int historyDepth)
      : base(parentLoop)
    {
      Verifier.VerifyArgumentIsNotNull(parentLoop, "parentLoop");
      Verifier.VerifyArgumentIsNotNull(dataType, "dataType");
      // historyDepth sets how many terminals are created on each side. HistoryDepth later reads it
      // back as Terminals.Count / 2, so the list must hold exactly two terminals per level.
      Verifier.Verify(historyDepth, historyDepth > 0, ExceptionGenerator.Argument, "historyDepth");

      CreateStandardTerminals(Direction.Input, historyDepth, historyDepth, dataType);

      // Association happens only after the terminals exist, so the loop sees a fully formed
      // register.
      parentLoop.AssociateLeftShiftRegister(this);
    }

    /// <summary>
    /// Private constructor used by the CopyNodeInto function to create a copy of an existing node in a new
    /// parent
    /// </summary>
    /// <param name="newParentLoop">New parent diagram</param>
    /// <param name="nodeToCopy">Original node to be copied</param>
    /// <param name="copyInfo">NodeCopyInfo with mappings for objects copied in a group copy operation</param>
    private LeftShiftRegister(Loop newParentLoop, LeftShiftRegister nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentLoop, nodeToCopy, copyInfo)
    {
      Node newAssociatedRightLoopNode;
      // The right register is linked only if it was copied in the same operation. Otherwise this
      // copy keeps no association.
      if (copyInfo.TryGetMappingFor(nodeToCopy.AssociatedRightShiftRegister, out newAssociatedRightLoopNode))
      {
        this.AssociatedRightShiftRegister = (RightShiftRegister)newAssociatedRightLoopNode;
        // The link is two-way, so the copied right register is pointed back at this copy.
        this.AssociatedRightShiftRegister.AssociatedLeftShiftRegister = this;
      }
      newParentLoop.AssociateLeftShiftRegister(this);
    }
    #endregion

    #region Copy Constructor

    /// <summary>
    /// Function<see cref="Node.CopyNodeInto" />
    /// </summary>
    protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new LeftShiftRegister((Loop)newParentNode, this, copyInfo);
    }
    #endregion

    #region Properties

    /// <summary>
    /// Associated right shift register
    /// </summary>
    public RightShiftRegister AssociatedRightShiftRegister { get; internal set; }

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
    /// The number of outer and internal terminals of the shift register
    /// </summary>
    public int HistoryDepth
    { get { return Terminals.Count / 2; } }

    /// <summary>
    /// Indicates whether the shift register has been initialized
    /// </summary>
    public bool IsInitialized
    { get { return GetOuterTerminal(0).IsConnected; } }

    /// <summary>
    /// <see cref="Node.IsYielding"/>
    /// </summary>
    public override bool IsYielding
    { get { return false; } }

    /// <summary>
    /// <see cref="Node.ReliesOnRuntimeState"/>
    /// </summary>
    public override bool ReliesOnRuntimeState
    { get { return true; } }

    /// <summary>
    /// <see cref="Node.ReliesOnVIInvariantState"/>
    /// </summary>
    public override bool ReliesOnVIInvariantState
    { get { return false; } }
    #endregion

    #region Methods

    /// <summary>
    /// <see cref="Node.AcceptVisitor" />
    /// </summary>
    public override void AcceptVisitor(INodeVisitor visitor)
    {
      visitor.VisitLeftShiftRegister(this);
    }

    /// <summary>
    /// Sets the data type of the shift register
    /// </summary>
    /// <param name="dataType">The new data type of the shift register</param>
    public void SetDataType(IDataType dataType)
    {
      Verifier.VerifyArgumentIsNotNull(dataType, "dataType");
      SetAllDataTypes(dataType);
    }
    #endregion
  }
}
