using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir.AccessorExtensions;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
	//==================================================
	/// <summary>
	/// Code generation-time description of a Read from Binary File built-in VI.
	/// </summary>
	//==================================================
	public sealed class ReadFromBinaryFilePrimitive : PluginNode
	{
		#region Construction

		//----------------------------------------------
		/// <summary>
		/// Constructs an instance of the <see cref="ReadFromBinaryFilePrimitive"/> class.
		/// </summary>
		/// <param name="diagram">The parent diagram.</param>
		//----------------------------------------------
		private ReadFromBinaryFilePrimitive(Diagram diagram)
			:base (diagram, GetTerminalInfo(_terminalData))
		{
		}

		//----------------------------------------------
		/// <summary>
		/// Constructs a new instance of the <see cref="ReadFromBinaryFilePrimitive"/> from an
		/// existing instance.
		/// </summary>
		/// <param name="newParentDiagram">The new parent diagram.</param>
		/// <param name="nodeToCopy">The node we are copying.</param>
		/// <param name="copyInfo">A merged resource dictionary.</param>
		//----------------------------------------------
		private ReadFromBinaryFilePrimitive(Diagram newParentDiagram, ReadFromBinaryFilePrimitive nodeToCopy, NodeCopyInfo copyInfo)
			:base (newParentDiagram, nodeToCopy, copyInfo)
		{
		}
		
		//----------------------------------------------
		/// <summary>
		/// Creates an instance of <see cref="ReadFromBinaryFilePrimitive"/>.
		/// </summary>
		/// <param name="diagram">The parent diagram.</param>
		/// <returns>An instance of <see cref="ReadFromBinaryFilePrimitive"/>
		/// </returns>
		//----------------------------------------------
		public static ReadFromBinaryFilePrimitive Create(Diagram diagram)
		{
			// The constructors are private, so this factory is the only way to build a fresh node.
			// Its terminals are created from _terminalData in list order.
			return new ReadFromBinaryFilePrimitive(diagram);
		}

		#endregion
			
		#region Overrides of Node

		//----------------------------------------------
		/// <summary>
		/// The RuntimeBehavior of the ReadFromBinaryFilePrimitive.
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
			return new ReadFromBinaryFilePrimitive((Diagram) newParentNode, this, copyInfo);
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
			// argument. For example, "data type" sits at list position 4 but carries 5. Reordering
			// the list shifts every accessor in this region.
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
		/// Gets the Data terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal DataTerminal
		{
			get { return Terminals[2]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the Refnum Out terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal RefnumOutTerminal
		{
			get { return Terminals[3]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the Data Type terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal DataTypeTerminal
		{
			get { return Terminals[4]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the Prompt (Open existing file) terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal PromptTerminal
		{
			get { return Terminals[5]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the Error In terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal ErrorInTerminal
		{
			get { return Terminals[6]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the Byte Order (0:big-endian, network order) terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal ByteOrderTerminal
		{
			get { return Terminals[7]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the Count (1) terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal CountTerminal
		{
			get { return Terminals[8]; }
		}
		//----------------------------------------------
		/// <summary>
		/// Gets the File (use dialog) terminal.
		/// </summary>
		//----------------------------------------------
		public Terminal FileTerminal
		{
			get { return Terminals[9]; }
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

		// This unique number identifies the prim within the Read from Binary File prim group

		/// <summary>
		/// The resource id for Read from Binary File
		/// </summary>
		public static readonly int StaticResourceId = 8051;
		#endregion

		#region TypeSpecificData

		//----------------------------------------------
		/// <summary>
		/// Gets the type specific data for the Read from Binary File .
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
		/// Gets the type specific data for the Read from Binary File .
		/// </summary>
		//----------------------------------------------
		[Browsable(false)]
		public TypeSpecificPrimitiveData TypeSpecificData
		{
			get { return StaticTypeSpecificData; }
		}
		
		//----------------------------------------------
		/// <summary>
		/// Gets the type specific terminal data for the Read from Binary File's  terminal.
		/// </summary>
		/// <param name="index">The index of the terminal.</param>
		/// <returns>The type specific terminal data for the Read from Binary File Plugin's terminal.</returns>
		//----------------------------------------------
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Indices are checked against the list before use. The valid range here is 0 through
			// 9.
			Verifier.VerifyArgumentInRange(index, _terminalData, "index");
			return _terminalData[index];
		}

		//----------------------------------------------
		/// <summary>
		/// Gets the instance terminal data for the Read from Binary File's  terminal.
		/// </summary>
		/// <param name="index">The index of the terminal.</param>
		/// <returns>The instance terminal data for the Read from Binary File Plugin's terminal.</returns>
		//----------------------------------------------
		[GuardedCodeUtility.UsedBy("NationalInstruments.Vi.Dfir.dll")]
		public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

	    #endregion

		#region Type Propagation

		//----------------------------------------------
		/// <summary>
		/// Executes Type Propagation on this node.
		/// </summary>
		/// <param name="node">The node this plugin represents.</param>
		/// <param name="typePropagationAccessor">Allows the node to get inputs and set outputs.</param>
		/// <param name="cancellationToken">A CompiletCancellationToken which can be used to cancel asynchronous calls in this method and communicate cancellation.</param>
		//----------------------------------------------
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
	        CompileCancellationToken cancellationToken)
		{
            // Base propagation runs first. The two pulls after it fetch the inputs whose wired
            // types drive the outputs below.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            DataTypeTerminal.PullInputType();
            FileTerminal.PullInputType();

            // Only a wired file input is retyped. Depending on the target, it becomes a byte
            // stream file refnum or a path.
            if (FileTerminal.IsConnected)
            {
                Utilities.SetTerminalToByteStreamFileRefnumOrPath(FileTerminal, typePropagationAccessor.Target);
            }

            #region Output PropagationType section
            // The list declares Void for refnum out and byte order, so these assignments are the
            // only place their types come from.
            RefnumOutTerminal.DataType = VITypes.ByteStreamFileRefnum;
			ByteOrderTerminal.DataType = DfirTypes.ByteOrderEnum;
			// This must run before the data output below, because data copies the type that
			// DataTypeTerminal has after this call. The call is given UInt8Array1D and the
			// non-void scalar strategy for the data type input.
			typePropagationAccessor.CorrectInputCalculateOutput(DataTypeTerminal, PFTypes.UInt8Array1D, UnaryTypesStrategy.NonVoidScalarStrategy);

			// Data becomes an array only when count and data type are both wired and data type has
			// no errors. For example, data type wired as Int32 with count wired gives an array
			// built from Int32, while an unwired count gives plain Int32. An errored data type
			// passes through unwrapped.
			if (CountTerminal.IsConnected && DataTypeTerminal.IsConnected && !DataTypeTerminal.HasAnyErrors())
			    DataTerminal.DataType = DataTypeTerminal.DataType.MakeArrayWithClusterIfNeeded();
            else 
                DataTerminal.DataType = DataTypeTerminal.DataType;
			#endregion
		}
		#endregion
		#region _terminalData, _prim PropagationData

		/// <summary>
		/// The order here is relied on by the accessors, by the count literals in _primitiveData,
		/// and by the third argument of "error out": 6 is the list position of "error in". The
		/// first four entries have false as their fourth argument and the other six have true.
		/// </summary>
		private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>	
		{
			new TypeSpecificTerminalData("error out", 0, 6, false, true, false, false, false, false, false, PFTypes.Error),
			new TypeSpecificTerminalData("cancelled", 1, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
			new TypeSpecificTerminalData("data", 2, 0, false, true, false, false, false, false, false, PFTypes.String),
			new TypeSpecificTerminalData("refnum out", 3, 0, false, true, false, false, false, false, false, PFTypes.Void),
			new TypeSpecificTerminalData("data type", 5, 0, true, true, false, false, false, false, false, PFTypes.String),
			new TypeSpecificTerminalData("prompt (Open existing file)", 7, 0, true, true, false, false, false, false, false, PFTypes.String),
			new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
			new TypeSpecificTerminalData("byte order (0:big-endian, network order)", 9, 0, true, false, false, false, false, false, false, PFTypes.Void),
			new TypeSpecificTerminalData("count (1)", 10, 0, true, false, false, false, false, false, false, PFTypes.Int32),
			new TypeSpecificTerminalData("file (use dialog)", 11, 0, true, true, false, false, false, false, false, PFTypes.Path),
		};

        
		/// <summary>
		/// This must stay below _terminalData. Static initializers run in text order, so moving it
		/// above would pass a null list. 8051 repeats StaticResourceId. 10, 6 and 4 equal the entry
		/// count and the number of entries whose fourth argument is true and false. None is
		/// derived, so list edits must update them. The flag expression keeps only the listed May
		/// flags inside ResultMask, then adds ParallelizationRule_Host.
		/// </summary>
		private static readonly TypeSpecificPrimitiveData _primitiveData=
			new TypeSpecificPrimitiveData(
				PrimitiveProc.CperationalNodes, 
				116, "Read from Binary File", 
				8051, 10, 6, 4, 
				(ResultFlags.ResultMask&
				(ResultFlags.MayError|ResultFlags.MayRecordDeparture|ResultFlags.MayBreakFunctionalOrder|ResultFlags.MayExecuteUI))|ResultFlags.ParallelizationRule_Host, 
				(RuntimeBehaviorFlags.
				ExecutesUI|RuntimeBehaviorFlags.AccessesUI),0, false, _terminalData, false, true, false);
				
		#endregion
    }
}
