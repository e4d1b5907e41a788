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
	/// This class represents a timestamp to unsigned long integer (TimestampToU32Primitive) plugin primitive.
	/// Intended as an internal helper for ameanable function writing only.
	/// </summary>
	public sealed class TimestampToUnsignedLongIntegerPrimitive : TimestampConversionPrimitive, IOverloadGroup
	{
		/// <summary>
		/// Built once by the static constructor and shared by every instance, so all nodes of this
		/// type report the same terminal list.
		/// </summary>
		private static readonly TypeSpecificPrimitiveData _primitiveData;
		private static readonly List<TypeSpecificTerminalData> _terminalData;
		/// <summary>
      /// The resource id of this node.
      /// See <see cref="VIResourceIdConstants" />.
      /// </summary>
      public const int StaticResourceId = 1145;
      /// <summary>
      /// The static constructor fills the terminal list before the primitive data that references
      /// it, and both exist before any instance is built.
      /// </summary>
      static TimestampToUnsignedLongIntegerPrimitive()
      {
         // Index 0 is the UInt32 output and index 1 the Timestamp input;
         // UnsignedThirtyTwoBitIntegerTerminal and TimestampTerminal depend on this order.
         _terminalData = new List<TypeSpecificTerminalData>
         {
            new TypeSpecificTerminalData("unsigned 32bit integer", 0U, -1, false, true, false,
            false, false, false, false, DataTypes.PFTypes.UInt32, new SideIndex(CommonModel.TerminalSide.Left, 0U)),
            new TypeSpecificTerminalData("number", 1U, -1, true, false, true, false, false,
            false, false, DataTypes.PFTypes.Timestamp, new SideIndex(CommonModel.TerminalSide.Top, 0U))
         };
         // The sub code comes from ToUnsigned32BitIntegerPrimitive, so this node is lowered the
         // same way as that conversion; only the terminal types and resource id differ.
         _primitiveData = new TypeSpecificPrimitiveData(default(NationalInstruments.Dfir.PrimitiveProc),
            ToUnsigned32BitIntegerPrimitive.StaticTypeSpecificData.SubCode, "To Unsigned 32-bit Integer", StaticResourceId, 2U,
				1U, 1U, 4837U, 1U, 0U, false, _terminalData, true, false, true);
		}
		/// <summary>
		/// Private constructors leave Create and CopyNodeInto as the only ways to build a node,
		/// which keeps the terminal info tied to _terminalData.
		/// </summary>
		private TimestampToUnsignedLongIntegerPrimitive(Node parentNode,
			PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo) { }
		private TimestampToUnsignedLongIntegerPrimitive(Node parentNode, TimestampToUnsignedLongIntegerPrimitive nodeToCopy,
			NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }
		/// <summary>
		/// The terminal info is derived from the static list each time, so all instances get an
		/// identical layout.
		/// </summary>
		private TimestampToUnsignedLongIntegerPrimitive(Diagram diagram) : this(diagram, GetTerminalInfo(_terminalData)) { }
		/// <summary>
		/// Called when the primitive node is copied.
		/// </summary>
		/// <param name="newParentNode">The parent diagram for the resulting copied node.</param>
		/// <param name="copyInfo">The node copy info which tracks the details of the copy.</param>
		/// <returns>The copied primitive node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy reuses the base class copy logic; no per-instance state of this class needs
			// copying beyond what the base copies.
			return new TimestampToUnsignedLongIntegerPrimitive(newParentNode, this, copyInfo);
		}
      /// <summary>
      /// Creates a new instance of the TimestampToUnsignedLongIntegerPrimitive class.
      /// </summary>
      /// <param name="diagram">The diagram in which the node is to be created.</param>
      /// <returns>The created node.</returns>
      public static TimestampToUnsignedLongIntegerPrimitive Create(Diagram diagram)
      {
         return new TimestampToUnsignedLongIntegerPrimitive(diagram);
      }
		/// <summary>
		/// Gets the 32bit unsigned integer terminal.
		/// </summary>
		public Terminal UnsignedThirtyTwoBitIntegerTerminal => Terminals[0];
		/// <summary>
		/// Gets the timestamp terminal.
		/// </summary>
		public Terminal TimestampTerminal => Terminals[1];
		/// <summary>
		/// Gets the resource id of the node.
		/// See <see cref="VIResourceIdConstants"/>.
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
			// Any index outside 0 to Count-1 fails verification before the list is indexed; with
			// two entries the valid indices are 0 and 1.
			Verifier.Verify(index, index < _terminalData.Count && index >= 0, ExceptionGenerator.ArgumentOutOfRange,
				$"{nameof(index)}");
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
		public string OverloadGroup => "NI:ToUnsignedLongInteger".NotLocalized();
		/// <summary>
		/// The unique sub-identifier for this overload.
		/// </summary>
		public string OverloadGroupSubId => typeof(TimestampToUnsignedLongIntegerPrimitive).ToString();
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
			// Resolves the side from the same static list the terminals were declared with, so it
			// cannot drift from the layout.
			return GetSideIndexFromTerminalHelper(_terminalData, terminal);
		}
	}
}
