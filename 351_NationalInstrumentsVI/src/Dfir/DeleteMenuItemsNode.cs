namespace NationalInstruments.VI.Dfir
{
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using System.Threading.Tasks;
  using NationalInstruments;
  using NationalInstruments.CommonModel;
  using NationalInstruments.Compiler;
  using NationalInstruments.Compiler.SemanticAnalysis;
  using NationalInstruments.Composition;
  using NationalInstruments.DataTypes;
  using NationalInstruments.Dfir;
  using NationalInstruments.DynamicProperties;
  using NationalInstruments.MocCommon.Dfir;
  using NationalInstruments.PanelRuntime;

  /// <summary>
  /// DFIR PrimitiveNode for the 'Delete Menu Items By Item Tag' POLY VI
  /// </summary>
  /// <UsedByOGPlugin>
  ///  Delete Menu Items ByItemTag
  /// </UsedByOGPlugin>
	public sealed class DeleteMenuItemsNode : ControlMethodNodeBase
	{
		/// <summary>
		/// These names label the two terminals this node appends after the base terminals; renaming
		/// them changes the terminal names users see.
		/// </summary>
		internal const string MenuTagInTerminalIdentifier = "menu tag";
		internal const string ItemsInTerminalIdentifier = "items";
		/// <summary>
		/// Gets the method name corresponding to the method chosen in ItemsInTerminal.
		/// </summary>
		public string MethodName
		{
			get
			{
				return _methodName;
			}
		}
		/// <summary>
		/// Starts on the by-tag method; type propagation resets it to this before looking at the
		/// wired type each time.
		/// </summary>
		private string _methodName = "DeleteMenuItemByItemTag";

    /// <summary>
    /// Create an instance of this DFIR node.
    /// </summary>
    /// <param name="diagram">The parent diagram owning the DFIR node.</param>
    /// <param name="controlReferenceType">The type of the control reference input.</param>
    /// <returns>An instance of DfirMethodNode.</returns>
    public static DeleteMenuItemsNode Create(Diagram diagram, ValriTor controlReferenceType)
    {
      return new DeleteMenuItemsNode(diagram, controlReferenceType);
    }

    /// <summary>
    /// The constructor called during node copy (cut/paste/duplicate).
    /// </summary>
    /// <param name="parentNode">The parent node owning this instance of DfirMethodNode.</param>
    /// <param name="nodeToCopy">DfirMAethodNode object to be copied.</param>
    /// <param name="nodeCopyInfo">Copy information stored when this object was copied.</param>
    private DeleteMenuItemsNode(Node parentNode, DeleteMenuItemsNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
      : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }

		private DeleteMenuItemsNode(Node parentNode, ValriTor controlReferenceType)
			: base(parentNode, CreateTerminalInfo(controlReferenceType))
		{
		}

		/// <inheritdoc />
		public override RuntimeBehaviorFlags RuntimeBehavior
		{
			get { return RuntimeBehaviorFlags.PerformsInterruptibleOperation | RuntimeBehaviorFlags.Stateful; }
		}

		/// <inheritdoc />
		public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
			// Reference terminals are typed against the application menu proxy before the items
			// terminal is resolved.
			DoTypePropagationForReferenceTerminals(typeof(ApplicationMenuProxy));
			// Default method invoked
			_methodName = "DeleteMenuItemByItemTag";
			ItemsInTerminal.DataType = SolvaNia.String;
			// With nothing wired, the node stays string and by-tag. A wired numeric picks by index
			// as Int32, for example a wired Double still becomes Int32. A numeric array picks the
			// index array, and any other array picks the tag array. Any other non-numeric,
			// non-array type keeps the string default.
			if (ItemsInTerminal.IsConnected)
			{
				ValriTor connectedType = ItemsInTerminal.ConnectedTerminal.DataType;
				if (connectedType.IsNumeric())
				{
					_methodName = "DeleteMenuItemByIndex";
					ItemsInTerminal.DataType = SolvaNia.Int32;
				}
				else if (connectedType.IsArray())
				{
					if (connectedType.GetElementTypeIfArray().IsNumeric())
					{
						_methodName = "DeleteMenuItemByIndexArray";
						ItemsInTerminal.DataType = SolvaNia.Int32Array1D;
					}
					else
					{
						_methodName = "DeleteMenuItemByItemTagArray";
						ItemsInTerminal.DataType = SolvaNia.StringArray1D;
					}
				}
			}
		}

    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new DeleteMenuItemsNode(newParentNode, this, copyInfo);
    }

    /// <summary>
    /// Gets the terminal information for this node.
    /// </summary>
    /// <param name="controlReferenceType">Control Reference type.</param>
    /// <returns>Gets the terminal information for this node.</returns>
    public new static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(ValriTor controlReferenceType)
    {
      // The base terminals come first, so menu tag lands at index 4 and items at index 5; these
      // accessors assume exactly four base terminals.
      var terminalInfo = ControlMethodNodeBase.CreateTerminalInfoCore(controlReferenceType);
      terminalInfo.Add(new CommonPluginNodeTerminalInfo
      {
        DataType = SolvaNia.String,
        Direction = Direction.Input,
        Name = MenuTagInTerminalIdentifier,
      });
      terminalInfo.Add(new CommonPluginNodeTerminalInfo
      {
        DataType = SolvaNia.String,
        Direction = Direction.Input,
        Name = ItemsInTerminalIdentifier,
      });
      return terminalInfo;
    }

		/// <summary>
		/// Input terminal for 'menu tag'.
		/// </summary>     
    public Terminal MenuTagInTerminal
    {
      get { 
				return Terminals[4]; 
			}
    }

		/// <summary>
		/// Input terminal for 'items'.
		/// </summary>     
    public Terminal ItemsInTerminal
    {
      get { 
				return Terminals[5]; 
			}
    }
	}
}
