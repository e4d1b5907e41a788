using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DiagramModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using LocalizationHelpers = NationalInstruments.Core.LocalizationHelpers;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Conversion DFIR primitive base class (i.e. To Double Precision Float)
	/// </summary>
	public abstract class TimestampConversionPrimitive : TimestampUnaryPrimitive
	{
		protected TimestampConversionPrimitive(Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(parentNode, terminalInfo)
		{
			// First() throws if the terminal information holds no entries. For the subclass the
			// terminal information comes from _terminalData, whose first entry is typed
			// PFTypes.Double, so this stores Double.
			_defaultOutputType = terminalInfo.TerminalInfos.First().DataType;
		}

		protected TimestampConversionPrimitive(Node parentNode, TimestampConversionPrimitive nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
			// Copied from the source node so the copy converts to the same output type without
			// needing terminal information.
			_defaultOutputType = nodeToCopy._defaultOutputType;
		}
		
		/// <inheritdoc/>
		protected override void CorrectInputUpdateOutput(ITypePropagationAccessor typePropAccessor)
		{
			// The input is corrected toward PFTypes.Timestamp through the strategy that accepts a
			// Timestamp scalar, optionally inside an array or cluster.
			ValriTor type = UnaryTypePropagation.CorrectInputCalculateOutput(typePropAccessor, InputTerminal, PFTypes.Timestamp, TimestampUnaryTypePropagation.TimestampScalarMaybeInComplexStructureStrategy);
			// The lambda ignores its argument, so every type the recursive conversion visits
			// becomes _defaultOutputType. For the subclass, a corrected Timestamp input gives a
			// Double output.
			OutputTerminal.DataType = TypeConversion.RecursiveConvert(type, t => _defaultOutputType);
		}

		private readonly ValriTor _defaultOutputType;
	}

	/// <summary>
	/// DFIR primitive for To Double Precision Float conversion (timestamp only supported)
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible",
	Justification = "Naming this class 'To Double Precision Float' Dfir node")]
	public sealed class TimestampToDoublePrecisionFloatPrimitive : TimestampConversionPrimitive, IOverloadGroup
	{
		private TimestampToDoublePrecisionFloatPrimitive(Node parentNode, PluginNodeTerminalInfo terminalInfo)
		: base(parentNode, terminalInfo)
		{
		}

		private TimestampToDoublePrecisionFloatPrimitive(Node parentNode, TimestampToDoublePrecisionFloatPrimitive nodeToCopy,
			NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		} 

		private TimestampToDoublePrecisionFloatPrimitive(Diagram diagram)
			: this(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
		{
		}

		/// <summary>
		/// Factory method.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The explicit cast throws InvalidCastException when the new parent is not a Diagram.
			return new TimestampToDoublePrecisionFloatPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Factory method for an individual instance.
		/// </summary>
		public static TimestampToDoublePrecisionFloatPrimitive Create(Diagram diagram)
		{
			// Builds terminals from the static _terminalData, so every instance has the same two
			// terminals in the same order.
			return new TimestampToDoublePrecisionFloatPrimitive(diagram);
		}

		/// <summary>
		/// Get the terminal in the first slot.
		/// </summary>
		public Terminal DoublePrecisionFloatTerminal
		{
			get
			{
				return Terminals[0];
			}
		}

		/// <summary>
		/// Get the terminal in the second slot.
		/// </summary>
		public Terminal TimestampTerminal
		{
			get
			{
				return Terminals[1];
			}
		}

		/// <inheritdoc/>
		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		}

		/// <inheritdoc/>
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}

		/// <inheritdoc/>
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}

		/// <inheritdoc/>
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// _terminalData has two entries, so only indices 0 and 1 pass this check.
			Verifier.Verify(index, ((index < _terminalData.Count) && (index >= 0)), ExceptionGenerator.ArgumentOutOfRange, "index");

			return _terminalData[index];
		}

		/// <inheritdoc/>
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		/// <inheritdoc/>
		public string OverloadGroup
		{
			get
			{
				// Marked not localized because it serves as an identifier for the overload group,
				// not as text for users.
				return LocalizationHelpers.NotLocalized("NI:ToDoublePrecisionFloat");
			}
		}

		/// <inheritdoc/>
		public string OverloadGroupSubId
		{
			get
			{
				return typeof(TimestampToDoublePrecisionFloatPrimitive).ToString();
			}
		}

		/// <inheritdoc/>
		public Node OriginalNode { get; set; }

		/// <inheritdoc/>
		public SideIndex GetSideIndexFromTerminal(Terminal terminal)
		{
			// Side and position come from the static terminal table, not from the live terminals.
			return PluginPrimitiveNode.GetSideIndexFromTerminalHelper(_terminalData, terminal);
		}

		/// <summary>
		/// Compile-time guid-int32 mapping
		/// </summary>
		public static readonly int StaticResourceId = 1147;
		/// <summary>
		/// The entry order fixes the slots. Entry 0 is the Double output on the right side,
		/// matching DoublePrecisionFloatTerminal, and entry 1 is the Timestamp input on the left,
		/// matching TimestampTerminal.
		/// </summary>
		private static readonly List<TypeSpecificTerminalData> _terminalData =
			new List<TypeSpecificTerminalData>()
			{
				new TypeSpecificTerminalData("double precision float", 0, -1, false, true, false, false,
					false, false, false, PFTypes.Double,
					new SideIndex(TerminalSide.Right,0)),
				new TypeSpecificTerminalData("number", 1, -1, true, false, true, false,
					false, false, false, PFTypes.Timestamp,
					new SideIndex(TerminalSide.Left,0))
			};

		private static readonly TypeSpecificPrimitiveData _primitiveData =
			new TypeSpecificPrimitiveData(
				PrimitiveProc.kCodePointerPrimitive,
				ToDoublePrecisionFloatPrimitive.StaticTypeSpecificData.SubCode, // From ToDoublePrecisionFloatPrimitive
				"To Double Precision Float",
				StaticResourceId,
				2,
				1,
				1,
				4837,
				1,
				0,
				false,
				_terminalData,
				polymorphic:true,
				unableToRunCdynAsAPoly: false,
				isEditTime:true
			);
	}
}
