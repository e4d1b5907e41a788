using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler.SubCodePreprocessor;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Model;
using NationalInstruments.VI.SemanticAnalysis;
namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Provides a plugin primitive that subtracts one timestamp from another.
	/// </summary>
	public sealed class TimestampSubtractPrimitive : PluginPrimitiveNode, IOverloadGroup
	{
		/// <summary>
		/// Built once by the static constructor and shared by every instance, so every node of this
		/// type reports the same terminal layout.
		/// </summary>
		private static readonly TypeSpecificPrimitiveData _primitiveData;
		private static readonly List<TypeSpecificTerminalData> _terminalData;
		/// <summary>
		/// The resource id of this node.
		/// </summary>
		public const int StaticResourceId = 1051;
		/// <summary>
		/// Terminal order in this list fixes the Terminals indices used by XminusYTerminal (0),
		/// YTerminal (1) and XTerminal (2); reordering entries silently remaps those properties.
		/// </summary>
		static TimestampSubtractPrimitive()
		{
			// The output is listed first with a Double default, and the two Timestamp inputs
			// follow; y sits at top slot 1 and x at top slot 0, so x is drawn before y even though
			// it has the higher index.
			_terminalData = new List<TypeSpecificTerminalData>()
			{
				new TypeSpecificTerminalData("x-y", 0U, 0, false, true, false, true, false, false, false,
					DataTypes.PFTypes.Double, new CommonModel.SideIndex(CommonModel.TerminalSide.Left, 0U)),
				new TypeSpecificTerminalData("y", 1U, 0, true, false, true, false, false, false, false,
					DataTypes.PFTypes.Timestamp, new CommonModel.SideIndex(CommonModel.TerminalSide.Top, 1U)),
				new TypeSpecificTerminalData("x", 2U, 0, true, false, true, false, false, false, false,
					DataTypes.PFTypes.Timestamp, new CommonModel.SideIndex(CommonModel.TerminalSide.Top, 0U))
			};
			// The terminal list passed here must be the same instance used for GetTerminalInfo and
			// the side-index lookup, so the static fields are assigned before any constructor can
			// run.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Subtract, 1U,
				"Subtract", StaticResourceId, 3U, 2U, 1U, 4802U, 2U, 0U, false, _terminalData, true, false, true);
		}
		/// <summary>
		/// Instances are created only through Create or copying, which keeps the terminal layout
		/// tied to _terminalData.
		/// </summary>
		private TimestampSubtractPrimitive(Diagram diagram) : base(diagram, GetTerminalInfo(_terminalData))
		{ }
		private TimestampSubtractPrimitive(Diagram newParentDiagram, TimestampSubtractPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
		{ }
 
		/// <summary>
		/// Creates a new instance of the TimestampSubtractPrimitive class.
		/// </summary>
		/// <param name="diagram">The diagram in which the node is to be created.</param>
		/// <returns>The created node.</returns>
		public static TimestampSubtractPrimitive Create(Diagram diagram)
		{
			return new TimestampSubtractPrimitive(diagram);
		}
		/// <summary>
		/// Get the resource id of the node.
		/// See <see cref="VIResourceIdConstants"/>
		/// </summary>
		public override int ResourceId => StaticResourceId;
		/// <summary>
		/// Gets the type-specific data in relation to the primitive node.
		/// </summary>
		public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;
		/// <summary>
		/// Gets the type-specific data in relation to the primitive node.
		/// </summary>
		public override TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;
		/// <summary>
		/// Gets the static type-specific data for the terminal identified by the specified index.
		/// </summary>
		/// <param name="index">Indicates whether the node's index or output index will be returned.</param>
		/// <returns> The type specific data for the terminal specified by index.</returns>
		/// <exception cref="NationalInstruments.ArgumentOutOfRangeException">
		/// Thrown when the specified index is not within the valid range of the source terminal array.
		/// </exception>
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// The bound is written as the literal 3 rather than _terminalData.Count, so it must be
			// kept in step with the number of entries in the list.
			Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange,
				nameof(index));
			return _terminalData[index];
		}
		/// <summary>
		/// Gets the type-specific data of the terminal specified by the source terminal index.
		/// </summary>
		/// <param name="index">Indicates whether the node's index or output index will be returned.</param>
		/// <returns> The type specific data for the terminal specified by index.</returns>
		/// <exception cref="NationalInstruments.ArgumentOutOfRangeException">
		/// Thrown when the specified index is not within the valid range of the source terminal array.
		/// </exception>
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
		/// <summary>
		/// Called when the primitive node is copied.
		/// </summary>
		/// <param name="newParentNode">The parent diagram for the resulting copied node.</param>
		/// <param name="copyInfo">The node copy info which tracks the details of the copy.</param>
		/// <returns>The copied primitive node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast assumes a copy is always placed directly on a Diagram; any other parent
			// node type throws InvalidCastException here.
			return new TimestampSubtractPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		/// <summary>
		/// Gets the X-Y terminal.
		/// </summary>
		public Terminal XminusYTerminal => Terminals[0];
		/// <summary>
		/// Gets the Y terminal.
		/// </summary>
		public Terminal YTerminal => Terminals[1];
		/// <summary>
		/// Gets the X terminal.
		/// </summary>
		public Terminal XTerminal => Terminals[2];
		/// <summary>
		/// This method is called when this node needs to determine whether to decompose.
		/// </summary>
		/// <param name="targetInfo">An <see cref="ISemanticAnalysisTargetInfo"/> which gives information
		/// about the target.</param>
		/// <returns>A value indicating when this node will be decomposed.</returns>
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// Returning this strategy means the node is replaced with lower-level code during code
			// preprocessing rather than kept as a single node to the end.
			return DecomposeStrategy.DecomposeDuringCodePreprocessing;
		}
		#region IOverloadGroup
		/// <summary>
		/// The unique string identifier that identifies this specific overload group.
		/// </summary>
		public string OverloadGroup => "NI:Subtract";
		/// <summary>
		/// The unique sub-identifier for this overload.
		/// </summary>
		public string OverloadGroupSubId => typeof(TimestampSubtractPrimitive).ToString();
		/// <summary>
		/// Gets the side index of a terminal of a resizeable node by checking what
		/// side the terminal is on.
		/// </summary>
		/// <param name="terminal">
		/// The target terminal.
		/// </param>
		/// <returns>
		/// The side index of the terminal.
		/// </returns>
		public NationalInstruments.CommonModel.SideIndex GetSideIndexFromTerminal(Terminal terminal)
		{
			// Looks up the terminal in the same static list that defined the layout, so the side
			// index stays consistent with what the constructor declared.
			return GetSideIndexFromTerminalHelper(_terminalData, terminal);
		}
		/// <summary>
		/// Gets or sets the original node that this node was created from.
		/// </summary>
		public Node OriginalNode { get; set; }
		#endregion
		#region Type Propagation
		/// <summary>
		/// Do the type propagation for this node.
		/// </summary>
		/// <param name="node">The <see cref="T:NationalInstruments.Dfir.Node" /> on which to do the type propagation.</param>
		/// <param name="typePropagationAccessor">The <see cref="NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor" /> for this type propagation.</param>
		/// <param name="cancellationToken">The <see cref="CompileCancellationToken" /> for this compilation.</param>
		public override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Both inputs are checked before any types are assigned, so an unwired x or y is
			// reported even though types are still propagated afterwards.
			SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
			SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);
			// The output starts as Timestamp and is changed to Double only when y turns out to be
			// a timestamp; timestamp minus timestamp gives a Double, timestamp minus number stays
			// a Timestamp.
			XTerminal.DataType = DataTypes.PFTypes.Timestamp;
			XminusYTerminal.DataType = DataTypes.PFTypes.Timestamp;
			// The type of y is taken from whatever is wired to it, so the branches below depend on
			// this call running first.
			SemanticAnalysisTools.PullInputType(YTerminal);
			// A y that is neither a timestamp nor numeric is forced to Double, which leaves the
			// output as Timestamp.
			if (YTerminal.DataType.IsTimestamp())
				XminusYTerminal.DataType = DataTypes.PFTypes.Double;
			else if (!YTerminal.DataType.IsNumeric())
				YTerminal.DataType = DataTypes.PFTypes.Double;
			// All work is synchronous; the method only returns a completed task to satisfy the
			// async signature.
			return AsyncHelpers.CompletedTask;
		}
		#endregion
	}
}
