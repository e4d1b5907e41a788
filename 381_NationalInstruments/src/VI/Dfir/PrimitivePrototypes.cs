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
	using NationalInstruments.NativeTarget.Compiler.Dfir;
	using NationalInstruments.VI.DataTypes;
	
	//==============================================================================
	#region SetFileSizePrimitive
	
	
	public sealed class SetFileSizePrimitive : PluginNode
	{
		/// <summary>
		/// Compiler node for Set File Size. Both constructors are private, so Create is the only
		/// way to make a new instance and CopyNodeInto the only way to make a copy.
		/// </summary>
		private SetFileSizePrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData)) {}
		private SetFileSizePrimitive(Diagram newParentDiagram, SetFileSizePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }
					
		/// <summary>
		///Create creates a new node instance.
		/// </summary>
		public static SetFileSizePrimitive Create(Diagram diagram)
		{
			SetFileSizePrimitive instance = new SetFileSizePrimitive(diagram);
			
			return instance;
		}
		
        /// <summary>
        ///Gets a value that represents the run-time behavior of the node.
        /// </summary>
		public override RuntimeBehaviorFlags RuntimeBehavior => (RuntimeBehaviorFlags.UsesWireBasedControlFlow | RuntimeBehaviorFlags.HasSideEffect);
		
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
			return new SetFileSizePrimitive((Diagram)newParentNode, this, copyInfo);
		}
		
		/// <summary>
		///Gets the Terminal that was created for the error out. This is the DFIR.Terminal
		/// </summary>
		 public Terminal ErrorOutTerminal => this.Terminals[0];
		
		/// <summary>
		///Gets the Terminal that was created for the refnum out. This is the DFIR.Terminal
		/// </summary>
		 public Terminal RefnumOutTerminal => this.Terminals[1];
		
		/// <summary>
		///Gets the Terminal that was created for the error in. This is the DFIR.Terminal
		/// </summary>
		 public Terminal ErrorInTerminal => this.Terminals[2];
		
		/// <summary>
		///Gets the Terminal that was created for the size (in bytes). This is the DFIR.Terminal
		/// </summary>
		 public Terminal SizeTerminal => this.Terminals[3];
		
		/// <summary>
		///Gets the Terminal that was created for the file. This is the DFIR.Terminal
		/// </summary>
		 public Terminal FileTerminal => this.Terminals[4];
						
		/// <summary>
		///This method indicates if the node should be decomposed when it is time to lower the DFIR to the backend.
		/// </summary>
		/// <param name="targetInfo">A DfirDecompilationInfo object that describes the back-end plugin's decomposition needs.</param>
		/// <returns>This function returns a DecomposeStrategy indicating whether to decompose the node and when to decompose the node.</returns>		
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// targetInfo is not consulted; every target gets DecomposeIfLegacy.
			return DecomposeStrategy.DecomposeIfLegacy;
		}
		
		/// <summary>
		///This method is called when the diagram containing this node is transformed prior to execution or code gen.
        ///In this implementation the node is replaced by the matching legacy primitive.
		/// </summary>
		/// <param name="diagram">The diagram that contains the node and any newly created nodes resulting from decomposition.</param>
		/// <param name="terminalAssociator">Tracks new DFIR Terminals that have replaced terminals on this node.</param>
		/// <param name="targetInfo">A DfirDecompilationInfo object that describes the back-end plugin's decomposition needs.</param>
		/// <param name="cancellationToken">A CancelationToken used to communicate a requested from of cancelation.</param>
		/// <returns>This function returns that the task it is letting the caller know the decomposition work has been completed.</returns>		
		public override System.Threading.Tasks.Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, NationalInstruments.Dfir.DecompositionTerminalAssociator terminalAssociator, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
            // Lowering passes the same _terminalData and ResourceId the node was built from, so
            // the legacy primitive's terminals line up by index with this node's.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, this.ResourceId);
			// The lowering above is synchronous, so it is finished before this completed task is
			// returned.
			return NationalInstruments.Core.AsyncHelpers.CompletedTask;
		}
		
		/// <summary>
		///Gets the resource ID for this kind of node.
		/// </summary>
		public int ResourceId => StaticResourceId;			
		/// <summary>
		///Gets the resource ID for this kind of node.
		/// </summary>
		public static readonly int StaticResourceId = 8074;
		
		/// <summary>
		///Gets the primitive data associated with this kind of node.
		/// </summary>
		public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;			
		/// <summary>
		///Gets the primitive data associated with this kind of node.
		/// </summary>
		public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;
				
		/// <summary>
		/// Entry i describes Terminals[i]. The base constructor builds the terminals from this
		/// list, and the accessors above index into it. Reordering, inserting or removing an entry
		/// shifts every accessor and the legacy mapping made in DecomposeAsync. The Void type on
		/// refnum out is replaced in DoTypePropagationAsync.
		/// </summary>
		private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()		
		{
			new TypeSpecificTerminalData("error out", 0, 2, false, true, false, false, false, false, false, PFTypes.Error),
			new TypeSpecificTerminalData("refnum out", 3, 0, false, true, false, false, false, false, false, PFTypes.Void),
			new TypeSpecificTerminalData("error in", 4, 0, true, true, false, false, false, true, false, PFTypes.Error),
			new TypeSpecificTerminalData("size (in bytes)", 6, 0, true, false, true, false, false, false, false, PFTypes.Int64),
			new TypeSpecificTerminalData("file", 7, 0, true, false, true, false, false, false, false, PFTypes.Path)
		};
			
		/// <summary>
		/// _primitiveData reads _terminalData, and static field initializers run in textual order,
		/// so _terminalData must stay declared above it; moved below, this would receive null. The
		/// 8074 here repeats StaticResourceId and must stay equal to it. The 5, 3 and 2 equal the
		/// total count of _terminalData, the entries with true as fourth argument and those with
		/// false.
		/// </summary>
		private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)6, 165, "Set File Size", 8074, 5, 3, 2, 4812, 12, 0, false, _terminalData, false, true, false);
		
		/// <summary>
		///Gets the type specific terminal data for the given terminal index.
		/// </summary>
		/// <param name="index">The terminal number.</param>
		/// <returns>Returns the type specific terminal data for the given index.</returns>		
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// The only valid indexes are 0 to 4, one for each of the five entries. The verifier
			// rejects any other index before the list is read.
			Verifier.VerifyArgumentInRange(index, _terminalData, "index");
	
            return _terminalData[index];
		}
		
		/// <summary>
		///Gets the type specific terminal data for the given terminal index.
		/// </summary>
		/// <param name="index">The terminal number.</param>
		/// <returns>Returns the type specific terminal data for the given index.</returns>		
		public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

        /// <summary>
        ///This method is so the backend transforms know different wire or parameter types.
        ///</summary>
        ///<param name="node">The node on which the propagation is occurring.</param>
        ///<param name="typePropagationAccessor">Wrapper for type propagation and function lookup methods.</param>
        ///<param name="cancellationToken">A CancelationToken used to communicate a requested from of cancelation.</param>
        ///<returns>This function returns that the task it is letting the caller know the type propagation work has been completed.</returns>
		public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base runs first, so the assignments below come last and take precedence over
			// anything it sets.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// verify inputs are known types. Output of refnum is always data only type
			SemanticAnalysisTools.PullInputType(FileTerminal);			
			// The output type is fixed no matter what is wired to file. It is set before the file
			// branch, so it holds even when file is unconnected.
			RefnumOutTerminal.DataType = VITypes.ByteStreamFileRefnum;
	
			// The if has no braces, so only the next line is conditional. An unwired file terminal
			// keeps its type and goes straight to the check below.
			if (FileTerminal.IsConnected)
			Utilities.SetTerminalToByteStreamFileRefnumOrPath(FileTerminal, typePropagationAccessor.Target);
			// This check must follow the refnum-or-path step because it reads the type that step
			// sets. A byte-stream refnum is left as it is. Any other type, including that of an
			// unconnected file terminal, is corrected to a path scalar.
			if (!FileTerminal.DataType.EqualsWithoutModifiers(VITypes.ByteStreamFileRefnum))
			{
				UnaryTypePropagation.CorrectInputCalculateOutput(typePropagationAccessor, FileTerminal, PFTypes.Path, UnaryTypesStrategy.PathScalarStrategy);
			}
		}
	}
	#endregion
	//==============================================================================
	//==============================================================================
	#region WriteToBinaryFilePrimitive
	
	
	public sealed class WriteToBinaryFilePrimitive : PluginNode
	{
		/// <summary>
		/// Compiler node for Write to Binary File. Both constructors are private, so Create is the
		/// only way to make a new instance and CopyNodeInto the only way to make a copy.
		/// </summary>
		private WriteToBinaryFilePrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData)) {}
		private WriteToBinaryFilePrimitive(Diagram newParentDiagram, WriteToBinaryFilePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }
					
		/// <summary>
		///Create creates a new node instance.
		/// </summary>
		public static WriteToBinaryFilePrimitive Create(Diagram diagram)
		{
			WriteToBinaryFilePrimitive instance = new WriteToBinaryFilePrimitive(diagram);
			
			return instance;
		}
		
        /// <summary>
        ///Gets a value that represents the run-time behavior of the node.
        /// </summary>
		public override RuntimeBehaviorFlags RuntimeBehavior => (RuntimeBehaviorFlags.UsesWireBasedControlFlow | RuntimeBehaviorFlags.HasSideEffect);
		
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
			return new WriteToBinaryFilePrimitive((Diagram)newParentNode, this, copyInfo);
		}
		
		/// <summary>
		///Gets the Terminal that was created for the error out. This is the DFIR.Terminal
		/// </summary>
		 public Terminal ErrorOutTerminal => this.Terminals[0];
		
		/// <summary>
		///Gets the Terminal that was created for the cancelled. This is the DFIR.Terminal
		/// </summary>
		 public Terminal CancelledTerminal => this.Terminals[1];
		
		/// <summary>
		///Gets the Terminal that was created for the refnum out. This is the DFIR.Terminal
		/// </summary>
		 public Terminal RefnumOutTerminal => this.Terminals[2];
		
		/// <summary>
		///Gets the Terminal that was created for the prepend array or string size? (T). This is the DFIR.Terminal
		/// </summary>
		 public Terminal IsPrependArrayOrStringSizeTerminal => this.Terminals[3];
		
		/// <summary>
		///Gets the Terminal that was created for the prompt (Choose or enter file path). This is the DFIR.Terminal
		/// </summary>
		 public Terminal PromptTerminal => this.Terminals[4];
		
		/// <summary>
		///Gets the Terminal that was created for the error in. This is the DFIR.Terminal
		/// </summary>
		 public Terminal ErrorInTerminal => this.Terminals[5];
		
		/// <summary>
		///Gets the Terminal that was created for the byte order (0:big-endian, network order). This is the DFIR.Terminal
		/// </summary>
		 public Terminal ByteOrderTerminal => this.Terminals[6];
		
		/// <summary>
		///Gets the Terminal that was created for the data. This is the DFIR.Terminal
		/// </summary>
		 public Terminal DataTerminal => this.Terminals[7];
		
		/// <summary>
		///Gets the Terminal that was created for the file (use dialog). This is the DFIR.Terminal
		/// </summary>
		 public Terminal FileTerminal => this.Terminals[8];
						
		/// <summary>
		///This method indicates if the node should be decomposed when it is time to lower the DFIR to the backend.
		/// </summary>
		/// <param name="targetInfo">A DfirDecompilationInfo object that describes the back-end plugin's decomposition needs.</param>
		/// <returns>This function returns a DecomposeStrategy indicating whether to decompose the node and when to decompose the node.</returns>		
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			return DecomposeStrategy.DecomposeIfLegacy;
		}
		
		/// <summary>
		///This method is called when the diagram containing this node is transformed prior to execution or code gen.
        ///In this implementation the node is replaced by the matching legacy primitive.
		/// </summary>
		/// <param name="diagram">The diagram that contains the node and any newly created nodes resulting from decomposition.</param>
		/// <param name="terminalAssociator">Tracks new DFIR Terminals that have replaced terminals on this node.</param>
		/// <param name="targetInfo">A DfirDecompilationInfo object that describes the back-end plugin's decomposition needs.</param>
		/// <param name="cancellationToken">A CancelationToken used to communicate a requested from of cancelation.</param>
		/// <returns>This function returns that the task it is letting the caller know the decomposition work has been completed.</returns>		
		public override System.Threading.Tasks.Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, NationalInstruments.Dfir.DecompositionTerminalAssociator terminalAssociator, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
            // Lowering passes the same _terminalData and ResourceId, so the legacy terminals line
            // up by index with this node's.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, this.ResourceId);
			return NationalInstruments.Core.AsyncHelpers.CompletedTask;
		}
		
		/// <summary>
		///Gets the resource ID for this kind of node.
		/// </summary>
		public int ResourceId => StaticResourceId;			
		/// <summary>
		///Gets the resource ID for this kind of node.
		/// </summary>
		public static readonly int StaticResourceId = 8078;
		
		/// <summary>
		///Gets the primitive data associated with this kind of node.
		/// </summary>
		public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;			
		/// <summary>
		///Gets the primitive data associated with this kind of node.
		/// </summary>
		public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;
				
		/// <summary>
		/// Entry i describes Terminals[i], and the accessors above depend on this order. Refnum
		/// out, byte order and data are declared Void here, and DoTypePropagationAsync gives them
		/// their real types.
		/// </summary>
		private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()		
		{
			new TypeSpecificTerminalData("error out", 0, 5, false, true, false, false, false, false, false, PFTypes.Error),
			new TypeSpecificTerminalData("cancelled", 1, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
			new TypeSpecificTerminalData("refnum out", 3, 0, false, true, false, false, false, false, false, PFTypes.Void),
			new TypeSpecificTerminalData("prepend array or string size? (T)", 5, 0, true, false, false, false, false, false, false, PFTypes.Boolean),
			new TypeSpecificTerminalData("prompt (Choose or enter file path)", 7, 0, true, true, false, false, false, false, false, PFTypes.String),
			new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
			new TypeSpecificTerminalData("byte order (0:big-endian, network order)", 9, 0, true, false, false, false, false, false, false, PFTypes.Void),
			new TypeSpecificTerminalData("data", 10, 0, true, false, true, false, false, false, false, PFTypes.Void),
			new TypeSpecificTerminalData("file (use dialog)", 11, 0, true, true, false, false, false, false, false, PFTypes.Path)
		};
			
		/// <summary>
		/// _terminalData must stay declared above this initializer, since static fields initialize
		/// in textual order. 8078 repeats StaticResourceId. The 9, 6 and 3 equal the total count of
		/// _terminalData, the entries with true as fourth argument and those with false.
		/// </summary>
		private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)6, 170, "Write to Binary File", 8078, 9, 6, 3, 4815, 15, 0, false, _terminalData, false, true, false);
		
		/// <summary>
		///Gets the type specific terminal data for the given terminal index.
		/// </summary>
		/// <param name="index">The terminal number.</param>
		/// <returns>Returns the type specific terminal data for the given index.</returns>		
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// The only valid indexes are 0 to 8, one for each of the nine entries. The verifier
			// rejects any other index before the list is read.
			Verifier.VerifyArgumentInRange(index, _terminalData, "index");
	
            return _terminalData[index];
		}
		
		/// <summary>
		///Gets the type specific terminal data for the given terminal index.
		/// </summary>
		/// <param name="index">The terminal number.</param>
		/// <returns>Returns the type specific terminal data for the given index.</returns>		
		public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

        /// <summary>
        ///This method is so the backend transforms know different wire or parameter types.
        ///</summary>
        ///<param name="node">The node on which the propagation is occurring.</param>
        ///<param name="typePropagationAccessor">Wrapper for type propagation and function lookup methods.</param>
        ///<param name="cancellationToken">A CancelationToken used to communicate a requested from of cancelation.</param>
        ///<returns>This function returns that the task it is letting the caller know the type propagation work has been completed.</returns>
		public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base runs first, so the type assignments below are the last ones made on this
			// node.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// verify data is known type, regardless of connections
			SemanticAnalysisTools.PullInputType(DataTerminal);
			// The file type is pulled before its connection is tested, so the pulled type is in
			// place for the refnum-or-path step.
			SemanticAnalysisTools.PullInputType(FileTerminal);
	
			if (FileTerminal.IsConnected)
			Utilities.SetTerminalToByteStreamFileRefnumOrPath(FileTerminal, typePropagationAccessor.Target);
	
			// Refnum out and byte order are declared Void in _terminalData. They get their real
			// types here on every pass, whatever is wired.
			RefnumOutTerminal.DataType = VITypes.ByteStreamFileRefnum;
			ByteOrderTerminal.DataType = DfirTypes.ByteOrderEnum;
			// The data is corrected under the non-void scalar strategy, with UInt8Array1D as the
			// fallback type. Unlike Set File Size, the file terminal is not coerced to a path here
			// and keeps the type set above.
			UnaryTypePropagation.CorrectInputCalculateOutput(typePropagationAccessor, DataTerminal, PFTypes.UInt8Array1D, UnaryTypesStrategy.NonVoidScalarStrategy);
		}
	}
	#endregion
}
