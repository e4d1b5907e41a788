namespace NationalInstruments.VI.Dfir
{	
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Dfir;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.Compiler;
	using NationalInstruments.Compiler.SemanticAnalysis;
	using NationalInstruments.VI.DataTypes;
	
	//==============================================================================
	#region SetPermissionsPrimitive
	
	
	public sealed class SetPermissionsPrimitive : PluginPrimitiveNode
	{
		/// <summary>
		/// This node adds no type propagation of its own. The Int16 and String types listed in
		/// _terminalData are the only types it supplies.
		/// </summary>
		private SetPermissionsPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData)) {}
		private SetPermissionsPrimitive(Diagram newParentDiagram, SetPermissionsPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }
					
		/// <summary>
		///Create creates a new node instance.
		/// </summary>
		public static SetPermissionsPrimitive Create(Diagram diagram)
		{
			SetPermissionsPrimitive instance = new SetPermissionsPrimitive(diagram);
			
			return instance;
		}
		
        /// <summary>
        ///Gets a value that represents the run-time behavior of the node.
        /// </summary>
		public override RuntimeBehaviorFlags RuntimeBehavior => (RuntimeBehaviorFlags.ControlFlow | RuntimeBehaviorFlags.HasSideEffect);
		
		/// <summary>
		///This method is called during the paste or clone command to create a copy of this Dfir node.  It will create a new node of the same class, with the same ResourceId.
		/// </summary>
		/// <param name="newParentNode">The parent to create the copy in.</param>
		/// <param name="copyInfo">A DfirCopyInfo object that describes copy operations for Dfir nodes and how to fixup Dfir references in the copy.</param>
		/// <returns>A copy of this Dfir node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// newParentNode must be a Diagram. Any other Node type throws InvalidCastException on
			// this cast.
			return new SetPermissionsPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		
		/// <summary>
		///Gets the Terminal that was created for the error out. This is the DFIR.Terminal
		/// </summary>
		 public Terminal ErrorOutTerminal => this.Terminals[0];
		
		/// <summary>
		///Gets the Terminal that was created for the path out. This is the DFIR.Terminal
		/// </summary>
		 public Terminal PathOutTerminal => this.Terminals[1];
		
		/// <summary>
		///Gets the Terminal that was created for the permissions. This is the DFIR.Terminal
		/// </summary>
		 public Terminal PermissionsTerminal => this.Terminals[2];
		
		/// <summary>
		///Gets the Terminal that was created for the error in. This is the DFIR.Terminal
		/// </summary>
		 public Terminal ErrorInTerminal => this.Terminals[3];
		
		/// <summary>
		///Gets the Terminal that was created for the new group. This is the DFIR.Terminal
		/// </summary>
		 public Terminal NewGroupTerminal => this.Terminals[4];
		
		/// <summary>
		///Gets the Terminal that was created for the new owner. This is the DFIR.Terminal
		/// </summary>
		 public Terminal NewOwnerTerminal => this.Terminals[5];
		
		/// <summary>
		///Gets the Terminal that was created for the path. This is the DFIR.Terminal
		/// </summary>
		 public Terminal PathTerminal => this.Terminals[6];
						
		/// <summary>
		///Gets the resource ID for this kind of node.
		/// </summary>
		public override int ResourceId => StaticResourceId;			
		/// <summary>
		///Gets the resource ID for this kind of node.
		/// </summary>
		public static readonly int StaticResourceId = 8076;
		
		/// <summary>
		///Gets the primitive data associated with this kind of node.
		/// </summary>
		public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;			
		/// <summary>
		///Gets the primitive data associated with this kind of node.
		/// </summary>
		public override TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;
				
		/// <summary>
		/// Entry i describes Terminals[i]. The constructor and the accessors above both depend on
		/// this order, so changing it shifts every accessor.
		/// </summary>
		private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()		
		{
			new TypeSpecificTerminalData("error out", 0, 3, false, true, false, false, false, false, false, PFTypes.Error),
			new TypeSpecificTerminalData("path out", 3, 6, false, true, false, false, false, false, false, PFTypes.Path),
			new TypeSpecificTerminalData("permissions", 7, 0, true, true, false, false, false, false, false, PFTypes.Int16),
			new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
			new TypeSpecificTerminalData("new group", 9, 0, true, false, false, false, false, false, false, PFTypes.String),
			new TypeSpecificTerminalData("new owner", 10, 0, true, false, false, false, false, false, false, PFTypes.String),
			new TypeSpecificTerminalData("path", 11, 0, true, false, true, false, false, false, false, PFTypes.Path)
		};
			
		/// <summary>
		/// _terminalData must stay declared above this initializer, since static fields initialize
		/// in textual order and a later list would still be null here. 8076 repeats
		/// StaticResourceId. The 7, 5 and 2 equal the total count of _terminalData, the entries
		/// with true as fourth argument and those with false.
		/// </summary>
		private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)6, 167, "Set Permissions", 8076, 7, 5, 2, 4815, 15, 0, false, _terminalData, false, true, false);
		
		/// <summary>
		///Gets the type specific terminal data for the given terminal index.
		/// </summary>
		/// <param name="index">The terminal number.</param>
		/// <returns>Returns the type specific terminal data for the given index.</returns>		
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// The only valid indexes are 0 to 6, one for each of the seven entries. The verifier
			// rejects any other index before the list is read.
			Verifier.Verify(index, index < _terminalData.Count && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
	
            return _terminalData[index];
		}
		
		/// <summary>
		///Gets the type specific terminal data for the given terminal index.
		/// </summary>
		/// <param name="index">The terminal number.</param>
		/// <returns>Returns the type specific terminal data for the given index.</returns>		
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
	}
	
	#endregion
}
