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
	/// This class represents a timestamp to unsigned quad integer (TimestampToU64Primitive) plugin primitive.
	/// Intended as an internal helper for ameanable function writing only.
	/// </summary>
	public sealed class TimestampToUnsignedQuadIntegerPrimitive : TimestampConversionPrimitive, IOverloadGroup
	{
		/// <summary>
		/// Shared by all instances and set once in the static constructor; instances never hold
		/// their own copy.
		/// </summary>
		private static readonly TypeSpecificPrimitiveData _primitiveData;
		private static readonly List<TypeSpecificTerminalData> _terminalData;
		
		/// <summary>
      /// The resource id of this node.
		/// See <see cref="VIResourceIdConstants"/>.
      /// </summary>
      public const int StaticResourceId = 1156;
      /// <summary>
      /// The terminal list is assigned before the primitive data because the primitive data takes
      /// that list as an argument.
      /// </summary>
      static TimestampToUnsignedQuadIntegerPrimitive()
      {
         // Index 0 is the UInt64 output and index 1 the Timestamp input; the terminal properties
         // below read these indices directly.
         _terminalData = new List<TypeSpecificTerminalData>
         {
            new TypeSpecificTerminalData("unsigned 64bit integer", 0U, -1, false, true, false,
            false, false, false, false, DataTypes.PFTypes.UInt64, new SideIndex(CommonModel.TerminalSide.Left, 0U)),
            new TypeSpecificTerminalData("number", 1U, -1, true, false, true, false, false,
            false, false, DataTypes.PFTypes.Timestamp, new SideIndex(CommonModel.TerminalSide.Top, 0U))
         };
         // The sub code comes from ToUnsigned64BitIntegerPrimitive, so lowering follows that
         // primitive; changing its sub code changes this node too.
         _primitiveData = new TypeSpecificPrimitiveData(default(NationalInstruments.Dfir.PrimitiveProc),
            ToUnsigned64BitIntegerPrimitive.StaticTypeSpecificData.SubCode, "To Unsigned 64-bit Integer", StaticResourceId, 2U,
				1U, 1U, 4837U, 1U, 0U, false, _terminalData, true, false, true);
		}
      /// <summary>
      /// Constructors stay private so nodes are built only through Create or copying, with terminal
      /// info from _terminalData.
      /// </summary>
      private TimestampToUnsignedQuadIntegerPrimitive(Node parentNode,
         PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo) { }
      private TimestampToUnsignedQuadIntegerPrimitive(Node parentNode, TimestampToUnsignedQuadIntegerPrimitive nodeToCopy,
         NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }
      /// <summary>
      /// Delegates to the terminal-info constructor, passing info built from the shared static
      /// list.
      /// </summary>
      private TimestampToUnsignedQuadIntegerPrimitive(Diagram diagram) : this(diagram, GetTerminalInfo(_terminalData)) { }
		/// <summary>
		/// Called when the primitive node is copied.
		/// </summary>
		/// <param name="newParentNode">The parent diagram for the resulting copied node.</param>
		/// <param name="copyInfo">The node copy info which tracks the details of the copy.</param>
		/// <returns>The copied primitive node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy takes its type-specific data from the statics, so it matches the source
			// node without copying per-instance data.
			return new TimestampToUnsignedQuadIntegerPrimitive(newParentNode, this, copyInfo);
		}
      /// <summary>
      /// Creates a new instance of the TimestampToUnsignedQuadIntegerPrimitive class.
      /// </summary>
      /// <param name="diagram">The diagram in which the node is to be created.</param>
      /// <returns>The created node.</returns>
      public static TimestampToUnsignedQuadIntegerPrimitive Create(Diagram diagram)
      {
         return new TimestampToUnsignedQuadIntegerPrimitive(diagram);
      }
		/// <summary>
		/// Get the unsigned 64bit integer terminal.
		/// </summary>
		public Terminal UnsignedSixtyFourBitIntegerTerminal => Terminals[0];
		/// <summary>
		/// Gets the timestamp terminal.
		/// </summary>
		public Terminal TimestampTerminal => Terminals[1];
		/// <summary>
		/// Gets the resource id for the VI.
		/// <see cref="VIResourceIdConstants"/>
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
			// Checks the index against the list count before indexing; with two terminals only 0
			// and 1 pass.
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
		public string OverloadGroup => "NI:ToUnsignedQuadInteger".NotLocalized();
		/// <summary>
		/// The unique sub-identifier for this overload.
		/// </summary>
		public string OverloadGroupSubId => typeof(TimestampToUnsignedQuadIntegerPrimitive).ToString();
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
			// Uses the same static list that declared the sides, so the returned side index
			// matches the declared layout.
			return GetSideIndexFromTerminalHelper(_terminalData, terminal);
		}
	}
}
