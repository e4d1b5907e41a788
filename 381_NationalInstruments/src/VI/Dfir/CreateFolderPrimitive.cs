using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.AccessorExtensions;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
	//==================================================
	/// <summary>
	/// Code generation-time description of a Create Folder built-in VI.
	/// </summary>
	//==================================================
	public sealed class CreateFolderPrimitive : PluginNode
	{
		#region Construction

		//----------------------------------------------
		/// <summary>
		/// Constructs an instance of the <see cref="CreateFolderPrimitive"/> class.
		/// </summary>
		/// <param name="diagram">The parent diagram.</param>
		//----------------------------------------------
		private CreateFolderPrimitive(Diagram diagram)
			:base (diagram, GetTerminalInfo(_terminalData))
		{
		}

		//----------------------------------------------
		/// <summary>
		/// Constructs a new instance of the <see cref="CreateFolderPrimitive"/> from an
		/// existing instance.
		/// </summary>
		/// <param name="newParentDiagram">The new parent diagram.</param>
		/// <param name="nodeToCopy">The node we are copying.</param>
		/// <param name="copyInfo">A merged resource dictionary.</param>
		//----------------------------------------------
		private CreateFolderPrimitive(Diagram newParentDiagram, CreateFolderPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			:base (newParentDiagram, nodeToCopy, copyInfo)
		{
		}
		
		//----------------------------------------------
		/// <summary>
		/// Creates an instance of <see cref="CreateFolderPrimitive"/>.
		/// </summary>
		/// <param name="diagram">The parent diagram.</param>
		/// <returns>An instance of <see cref="CreateFolderPrimitive"/>
		/// </returns>
		//----------------------------------------------
		public static CreateFolderPrimitive Create(Diagram diagram)
		{
			// The constructors are private, so this factory is the only way to build a fresh node.
			// Its terminals are created from _terminalData in list order.
			return new CreateFolderPrimitive(diagram);
		}

		#endregion
			
		#region Overrides of Node

		//----------------------------------------------
		/// <summary>
		/// The RuntimeBehavior of the CreateFolderPrimitive.
		/// </summary>
		//----------------------------------------------
		public override RuntimeBehaviorFlags RuntimeBehavior
		{
			get
			{
				// These are the same RuntimeBehaviorFlags that are passed to _primitiveData below.
				// If only one is edited, the node and its legacy primitive description will
				// disagree.
				return RuntimeBehaviorFlags.ExecutesUI | 
					   RuntimeBehaviorFlags.AccessesUI;
			}
		}

		//----------------------------------------------
		/// <summary>
		/// Copies current node into the parent diagram of the newNode.
		/// </summary>
		/// <param name="newParentNode">The new parent diagram.</param>
		/// <param name="copyInfo">Specifies how to copy the node.</param>
		/// <returns>The copy of this node.
		/// </returns>
		//----------------------------------------------
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast throws InvalidCastException if the new parent is not a Diagram.
			return new CreateFolderPrimitive((Diagram) newParentNode, this, copyInfo);
		}

		#endregion

		#region Terminal Accessors

		//----------------------------------------------
		/// <summary>
		/// Gets the Error out terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal ErrorOutTerminal
		{
			// The accessors index by position in _terminalData, not by the second constructor
			// argument. For example, "path (use dialog)" sits at list position 5 but carries 11.
			// Reordering the list shifts every accessor in this region.
			get { return Terminals[0]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the Cancelled terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal CancelledTerminal
		{
			get { return Terminals[1]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the Created path terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal CreatedPathTerminal
		{
			get { return Terminals[2]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the Prompt (Create Folder) terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal PromptTerminal
		{
			get { return Terminals[3]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the Error In terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal ErrorInTerminal
		{
			get { return Terminals[4]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the path (use dialog) terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal PathTerminal
		{
			get { return Terminals[5]; }
		}
		#endregion

		#region Decomposition

		//----------------------------------------------
		/// <summary>
		/// Called during code generation to determine whether or not the primitive should decompose.
		/// </summary>
		/// <param name="targetInfo">Information about the semantic analysis target.</param>
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// The same strategy is returned for every target, and targetInfo is not read.
			return DecomposeStrategy.WhenContainedInDiagram;
		}
		
		//----------------------------------------------
		/// <summary>
		/// Replaces this node with the legacy primitive.
		/// </summary>
		/// <param name="diagram">The diagram.</param>
		/// <param name="terminalAssociator">The terminal associator.</param>
		/// <param name="targetInfo">Information about the semantic analysis target.</param>
		/// <param name="cancellationToken">The compile cancellation token.</param>
		/// <returns>
		/// Task object associated with this method.
		/// </returns>
		/// <seealso cref="LegacyPrimitiveNodeExtensions.CreateLegacyPrimitiveFromPluginPrimitive"/>
		//----------------------------------------------
		public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
	        CompileCancellationToken cancellationToken)
		{
			// Hands over the same _terminalData, so the legacy primitive's terminals line up with
			// this node's by list position. The work is synchronous, which is why an already
			// completed task is returned.
			this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
			return AsyncHelpers.CompletedTask;
		}
		#endregion
		
		#region ResourceId

		//----------------------------------------------
		/// <summary>
		/// Gets the ResourceId of the node, which is used to distinguish between nodes
		/// that share the same Guid (such as primitives).
		/// </summary>
		//----------------------------------------------
		public int ResourceId
		{
			get { return StaticResourceId; }
		}

		// This unique number identifies the prim within the Create Folder prim group

		/// <summary>
		/// The resource id for Create Folder
		/// </summary>
		public static readonly int StaticResourceId = 8055;
		#endregion

		#region TypeSpecificData

		//----------------------------------------------
		/// <summary>
		/// Gets the type specific data for the Create Folder .
		/// </summary>
		//----------------------------------------------
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			// This getter is marked as used from NationalInstruments.Vi.Dfir.dll, so its name and
			// signature are relied on outside this assembly.
			[GuardedCodeUtility.UsedBy("NationalInstruments.Vi.Dfir.dll")]
			get { return _primitiveData; }
		}

		//----------------------------------------------
		/// <summary>
		/// Gets the type specific data for the Create Folder .
		/// </summary>
		//----------------------------------------------
		[Browsable(false)]
		public TypeSpecificPrimitiveData TypeSpecificData
		{
			get { return StaticTypeSpecificData; }
		}
		
		//----------------------------------------------
		/// <summary>
		/// Gets the type specific terminal data for the Create Folder's  terminal.
		/// </summary>
		/// <param name="index">The index of the terminal.</param>
		/// <returns>The type specific terminal data for the Create Folder Plugin's terminal.</returns>
		//----------------------------------------------
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Indices are checked against the list before use. The valid range here is 0 through
			// 5.
			Verifier.VerifyArgumentInRange(index, _terminalData, "index");
			return _terminalData[index];
		}

		//----------------------------------------------
		/// <summary>
		/// Gets the instance terminal data for the Create Folder's  terminal.
		/// </summary>
		/// <param name="index">The index of the terminal.</param>
		/// <returns>The instance terminal data for the Create Folder Plugin's terminal.</returns>
		//----------------------------------------------
		[GuardedCodeUtility.UsedBy("NationalInstruments.Vi.Dfir.dll")]
		public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

	    #endregion

		#region _terminalData, _prim PropagationData

		/// <summary>
		/// This class does not override DoTypePropagationAsync, so the types in this list are the
		/// only ones it declares. The third arguments refer to list positions: "error out" carries
		/// 4, the position of "error in", and "created path" carries 5, the position of "path (use
		/// dialog)".
		/// </summary>
		private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>	
		{
			new TypeSpecificTerminalData("error out", 0, 4, false, true, false, false, false, false, false, PFTypes.Error),
			new TypeSpecificTerminalData("cancelled", 1, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
			new TypeSpecificTerminalData("created path", 3, 5, false, true, false, false, false, false, false, PFTypes.Path),
			new TypeSpecificTerminalData("prompt (Create Folder)", 7, 0, true, true, false, false, false, false, false, PFTypes.String),
			new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
			new TypeSpecificTerminalData("path (use dialog)", 11, 0, true, true, false, false, false, true, false, PFTypes.Path),
		};

        
		/// <summary>
		/// This must stay below _terminalData. Static initializers run in text order, so moving it
		/// above would pass a null list. 8055 repeats StaticResourceId. 6, 3 and 3 equal the entry
		/// count and the number of entries whose fourth argument is true and false. These literals
		/// must follow any list edit.
		/// </summary>
		private static readonly TypeSpecificPrimitiveData _primitiveData=
			new TypeSpecificPrimitiveData(
				PrimitiveProc.CperationalNodes, 
				151, "Create Folder", 
				8055, 6, 3, 3, 
				(ResultFlags.ResultMask&
				(ResultFlags.MayError|ResultFlags.MayRecordDeparture|ResultFlags.MayBreakFunctionalOrder|ResultFlags.MayExecuteUI))|ResultFlags.ParallelizationRule_Host, 
				(RuntimeBehaviorFlags.
				ExecutesUI|RuntimeBehaviorFlags.AccessesUI),0, false, _terminalData, false, true, false);
				
		#endregion
    }
}
