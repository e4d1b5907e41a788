using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Model;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// This class represents a timestamp to quad integer (TimestampToI64Primitive) plugin primitive.
	/// Intended as an internal helper for ameanable function writing only.
	/// </summary>
	public sealed class TimestampToQuadIntegerPrimitive : TimestampConversionPrimitive, IOverloadGroup
	{
		/// <summary>
		/// Shared by all instances and built once in the static constructor, so every node reports
		/// the same two-terminal layout.
		/// </summary>
		private static readonly TypeSpecificPrimitiveData _primitiveData;
		private static readonly List<TypeSpecificTerminalData> _terminalData;
		/// <summary>
		/// The resource id of this node.
		/// </summary>
		public const int StaticResourceId = 1155;
		/// <summary>
		/// Output is at index 0 and the timestamp input at index 1; SixtyFourBitIntegerTerminal and
		/// TimestampTerminal read those indices directly, so the list order must not change.
		/// </summary>
		static TimestampToQuadIntegerPrimitive()
		{
			// The output defaults to Int64 and the input to Timestamp; both entries use -1 where
			// the subtract node uses 0.
			_terminalData = new List<TypeSpecificTerminalData>
			{
				new TypeSpecificTerminalData("64bit integer", 0U, -1, false, true, false,
					false, false, false, false, DataTypes.PFTypes.Int64,
					new SideIndex(CommonModel.TerminalSide.Left, 0U)),
				new TypeSpecificTerminalData("number", 1U, -1, true, false, true, false, false,
					false, false, DataTypes.PFTypes.Timestamp, new SideIndex(CommonModel.TerminalSide.Top, 0U))
			};
			// The sub code is borrowed from ToSigned64BitIntegerPrimitive, so this node shares
			// that primitive's lowering and must be kept in step if its sub code changes.
			_primitiveData = new TypeSpecificPrimitiveData(default(NationalInstruments.Dfir.PrimitiveProc),
				ToSigned64BitIntegerPrimitive.StaticTypeSpecificData.SubCode, "To Signed 64-bit Integer",
				StaticResourceId, 2U, 1U, 1U, 4837U, 1U, 0U,
				false, _terminalData, true, false, true);
		}
		/// <summary>
		/// Constructors are private; callers go through Create or copying, which keeps the terminal
		/// info derived from _terminalData.
		/// </summary>
		private TimestampToQuadIntegerPrimitive(Node parentNode,
			PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo) { }
		/// <summary>
		/// Copy constructor used only by CopyNodeInto; it accepts any parent Node, unlike the
		/// subtract primitive, which requires a Diagram.
		/// </summary>
		private TimestampToQuadIntegerPrimitive(Node parentNode, TimestampToQuadIntegerPrimitive nodeToCopy,
			NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }
		/// <summary>
		/// The cast to Node selects the terminal-info constructor instead of recursing into this
		/// Diagram overload.
		/// </summary>
		private TimestampToQuadIntegerPrimitive(Diagram diagram) : this((Node)diagram, GetTerminalInfo(_terminalData)) { }
		/// <summary>
		/// Called when the primitive node is copied.
		/// </summary>
		/// <param name="newParentNode">The parent diagram for the resulting copied node.</param>
		/// <param name="copyInfo">The node copy info which tracks the details of the copy.</param>
		/// <returns>The copied primitive node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// Copies keep the same static type-specific data because it is never stored per
			// instance.
			return new TimestampToQuadIntegerPrimitive(newParentNode, this, copyInfo);
		}
		/// <summary>
		/// Creates a new instance of the TimestampToQuadIntegerPrimitive class.
		/// </summary>
		/// <param name="diagram">The diagram in which the node is to be created.</param>
		/// <returns>The created node.</returns>
		public static TimestampToQuadIntegerPrimitive Create(Diagram diagram)
		{
			return new TimestampToQuadIntegerPrimitive(diagram);
		}
		/// <summary>
		/// Gets the 64bit integer terminal.
		/// </summary>
		public Terminal SixtyFourBitIntegerTerminal => Terminals[0];
		/// <summary>
		/// Gets the timestamp terminal.
		/// </summary>
		public Terminal TimestampTerminal => Terminals[1];
		/// <summary>
		/// Gets the resource id for the node.
		/// See <see cref="VIResourceIdConstants" />
		/// </summary>
		public override int ResourceId => StaticResourceId;
		/// <summary>
		/// Gets the static type-specific data.
		/// </summary>
		public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;
		/// <summary>
		/// Gets the non-static, type specific data.
		/// </summary>
		public override TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;
		/// <summary>
		/// Gets the static type-specific data for the terminal identified by the specified index.
		/// </summary>
		/// <param name="index">Indicates whether the node's index or output index will be returned.</param>
		/// <returns> The type specific data for the terminal specified by index.</returns>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Thrown when the specified index is not within the valid range of the source terminal array.
		/// </exception>
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// The bound is taken from the list count, so adding a terminal entry widens the valid
			// range automatically.
			Verifier.Verify(index, index < _terminalData.Count && index >= 0, ExceptionGenerator.ArgumentOutOfRange,
				nameof(index));
			return _terminalData[index];
		}
		#region IPolymorphicNode implementation
		/// <summary>
		/// Gets the type-specific data of the terminal specified by the terminal index.
		/// </summary>
		/// <param name="index">Indicates the index of the terminal's data to return.</param>
		/// <returns> The type specific data for the terminal specified by index.</returns>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Thrown when the specified index is not within the valid range of the source terminal array.
		/// </exception>
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
		/// <summary>
		/// The unique string identifier that identifies this specific overload group.
		/// </summary>
		public string OverloadGroup => "NI:ToQuadInteger".NotLocalized();
		/// <summary>
		/// The unique sub-identifier for this overload.
		/// </summary>
		public string OverloadGroupSubId => typeof(TimestampToQuadIntegerPrimitive).ToString();
		/// <summary>
		/// Gets or sets the original node that this node was created from.
		/// </summary>
		public Node OriginalNode { get; set; }
		#endregion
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
		public SideIndex GetSideIndexFromTerminal(Terminal terminal)
		{
			// The lookup uses the same static list that set the terminal sides, so side indices
			// match the declared layout.
			return GetSideIndexFromTerminalHelper(_terminalData, terminal);
		}
	}
}
