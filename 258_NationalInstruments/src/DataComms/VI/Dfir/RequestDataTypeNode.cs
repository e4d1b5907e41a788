namespace NationalInstruments.DataComms.VI.Dfir
{
  ///<summary><see cref="RequestDataTypeNode"/> represents a DataType Request Property graphical node.</summary>
  public class RequestDataTypeNode : RequestPropertyBaseNode
  {
    /// <summary>The request Data Type In terminal name.</summary>
    public const string DataTypeInTerminalName = "Get DataType In Terminal";

    /// <summary>Creates a new instance of <see cref="RequestDataTypeNode"/>.</summary>
    protected RequestDataTypeNode(NationalInstruments.Dfir.Node parent)
      : base(parent)
    {
      // Input
      CreateTerminal(DataTypeInTerminalName, NationalInstruments.Dfir.Direction.Input, DataCommsCoreBaseNode.DefaultDataType);
    }

    /// <summary>Creates a copy of <see cref="RequestDataTypeNode"/> for paste operations.</summary>
    /// <param name="parentNode">The <see cref="ClusterNodeItem"/> that is the parent of the new copy.</param>
    /// <param name="nodeToCopy">The <see cref="RequestDataTypeNode"/> being copied.</param>
    /// <param name="nodeCopyInfo">The <see cref="DirectedGraph.NodeCopyInfo"/> for the paste operation.</param>
    protected RequestDataTypeNode(NationalInstruments.Dfir.Node parentNode, RequestDataTypeNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
      : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
      // created in constructor for new nodes.
    }

    /// <summary>Create a new instance of <see cref="RequestDataTypeNode"/>.</summary>
    /// <param name="diagram">The parent diagram.</param>
    public static RequestDataTypeNode Create(NationalInstruments.Dfir.Diagram diagram)
    {
      // The data type input is created after the base constructor's terminals. DataTypeTerminal
      // reads it at index 4, so the base must add exactly four terminals before it.
      return new RequestDataTypeNode(diagram);
    }

    /// <summary>
    /// Called by the framework to create a new instance of the node. Used by copy and paste.
    /// Do not use for node creation. Instead, use Create.
    /// </summary>
    /// <param name="newParentNode">
    /// The new parent for the node being pasted. This is usually the parent diagram.
    /// </param>
    /// <param name="copyInfo">
    /// A class containing helper methods to facilitate customizing the copy operation.
    /// For example, if the copied node has a reference to another node, the framework has
    /// no way of knowing if the reference was also copied and shoudl point at the new instance,
    /// or if it should point at the old instance. In this method the plugin can ask the copyInfo
    /// class to determine if the copied reference also happened. If it did, the plugin can
    /// find the new instance of referenced node and repoint without detaching or deleting
    /// unnecessary items.
    ///
    /// Also, double clicking on this paste will open it for editing in a new tab. The framework
    /// will handle that automatically.
    /// </param>
    protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
    {
      // The copy constructor creates no terminal of its own. The data type input must arrive
      // through the base copy, or Terminals[4] will not be the data type input.
      return new RequestDataTypeNode(newParentNode, this, copyInfo);
    }

    /// <summary>Represents the request Data Type In <see cref="Terminal"/>. Can be used in lieu of the literal input terminal name.</summary>
    public NationalInstruments.Dfir.Terminal DataTypeTerminal => Terminals[4];

    /// <inheritdoc />
    protected override string ConfigurationKey => Restricted.DataComms.VI.Dfir.DataCommsConstants.RequestDataType;

    /// <inheritdoc />
    public override NationalInstruments.Dfir.Terminal ConfigurationValue => DataTypeTerminal;

    /// <inheritdoc />
    internal override NationalInstruments.Restricted.DataComms.Compiler.PropertyUsage PropertyUsage => Restricted.DataComms.Compiler.PropertyUsage.Required;
  } // class
} // namespace
