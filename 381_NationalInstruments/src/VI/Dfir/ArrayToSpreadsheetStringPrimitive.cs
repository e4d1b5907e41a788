namespace NationalInstruments.VI.Dfir;

using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using Dfir = NationalInstruments.Dfir;

/// <summary>
/// Primitive node for "Array To Spreadsheet String" VI.
/// </summary>
public sealed partial class ArrayToSpreadsheetStringPrimitive : PluginPrimitiveNode
{
	/// <summary>
	/// Static resource ID.
	/// </summary>
	public static readonly int StaticResourceId = 1540;

	/// <summary>
	/// Terminal informaton.
	/// </summary>
	private static readonly System.Collections.Generic.IReadOnlyList<CommonPluginNodeTerminalInfo>
		_terminalData =
		new[]
		{
			new CommonPluginNodeTerminalInfo
				{ Name = "spreadsheet string", Direction = Dfir.Direction.Output, Usage = Dfir.TerminalUsage.Data, DataType = NationalInstruments.DataTypes.PFTypes.String },
			new CommonPluginNodeTerminalInfo
				{ Name = "delimiter", Direction = Dfir.Direction.Input, Usage = Dfir.TerminalUsage.Data, DataType = NationalInstruments.DataTypes.PFTypes.String },
			new CommonPluginNodeTerminalInfo
				{ Name = "array", Direction = Dfir.Direction.Input, Usage = Dfir.TerminalUsage.Data, DataType = NationalInstruments.DataTypes.ValriTorExtensions.MakeArray(NationalInstruments.DataTypes.PFTypes.Double, 2) },
			new CommonPluginNodeTerminalInfo
				{ Name = "format string", Direction = Dfir.Direction.Input, Usage = Dfir.TerminalUsage.Data, DataType = NationalInstruments.DataTypes.PFTypes.String },
		};
	/// <summary>
	/// Private constructor.
	/// </summary>
	private ArrayToSpreadsheetStringPrimitive(Dfir.Diagram diagram)
		: base(diagram, _terminalData)
	{
	}
	/// <summary>
	/// Private copy constructor.
	/// </summary>
	private ArrayToSpreadsheetStringPrimitive(
		Dfir.Diagram newParentDiagram,
		ArrayToSpreadsheetStringPrimitive nodeToCopy,
		Dfir.NodeCopyInfo copyInfo)
		: base(newParentDiagram, nodeToCopy, copyInfo)
	{
	}
	/// <summary>
	/// Construction.
	/// </summary>
	public static ArrayToSpreadsheetStringPrimitive Create(Dfir.Diagram diagram)
	{
		// Only way to build a fresh node. The terminal set comes from _terminalData, so the order
		// of that list decides which index each accessor below returns.
		return new ArrayToSpreadsheetStringPrimitive(diagram);
	}
	/// <summary>
	/// Gets the runtime behavior flags.
	/// </summary>
	public override Dfir.RuntimeBehaviorFlags RuntimeBehavior
	{
		get => Dfir.RuntimeBehaviorFlags.None;
	}
	/// <summary>
	/// Copies the node into the new parent node.
	/// </summary>
	protected override Dfir.Node CopyNodeInto(Dfir.Node newParentNode, Dfir.NodeCopyInfo copyInfo)
	{
		// The cast needs the new parent to be a Diagram. Any other node type throws
		// InvalidCastException here.
		return new ArrayToSpreadsheetStringPrimitive(
			(Dfir.Diagram)newParentNode,
			this,
			copyInfo);
	}
	/// <summary>
	/// Gets the 'spreadsheet string' terminal.
	/// </summary>
	public Dfir.Terminal SpreadsheetStringTerminal
	{
		// Terminals are indexed by their position in _terminalData, 0 to 3.
		get => Terminals[0];
	}
	/// <summary>
	/// Gets the 'delimiter' terminal.
	/// </summary>
	public Dfir.Terminal DelimiterTerminal
	{
		get => Terminals[1];
	}
	/// <summary>
	/// Gets the 'array' terminal.
	/// </summary>
	public Dfir.Terminal ArrayTerminal
	{
		get => Terminals[2];
	}
	/// <summary>
	/// Gets the 'format string' terminal.
	/// </summary>
	public Dfir.Terminal FormatStringTerminal
	{
		get => Terminals[3];
	}
	/// <summary>
	/// Gets the resource ID.
	/// </summary>
	/// <remarks>
	/// The ID that identifies the graphical primitive to the 
	/// runtime services.
	/// </remarks>
	public int ResourceId
	{
		get => StaticResourceId;
	}  
	/// <summary>
	/// Perform type propagation. 
	/// </summary>
	public override System.Threading.Tasks.Task DoTypePropagationAsync(
		Dfir.Node node,
		NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor,
		NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
	{

		// The delimiter is only tested as recommended. Array and format string are tested as
		// required.
		NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(DelimiterTerminal);
		NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(ArrayTerminal);
		NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(FormatStringTerminal);

		// The wired type has to be pulled before ArrayTerminal.DataType is read below.
		NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.PullInputType(ArrayTerminal);
		if (ArrayTerminal.IsConnected)
		{
			var terminalType = ArrayTerminal.DataType;
			var badType = false;

			// Any array of strings, or of numerics that are neither complex nor fixed-point, is
			// accepted, and the dimension is not checked. For example, a 1D I32 array or a 2D
			// string array passes. A scalar double, a complex array or a fixed-point array is
			// rejected.
			if (!terminalType.IsArray())
			{
				badType = true;
			}
			else
			{
				var elementType = terminalType.GetElementType();

				if (!elementType.IsString() && !elementType.IsNumeric())
				{
					badType = true;
				}
				else if (elementType.IsNumeric())
				{
					if (elementType.IsComplex() || elementType.IsAnyFixedPoint())
					{
						badType = true;
					}
				}

			}

			if (badType) 
			{
				// The message reads the wired type from ArrayTerminal.DataType, so it must be
				// built before the next line overwrites that type.
				NationalInstruments.Dfir.DfirMessageHelper.SetDfirMessage(
					ArrayTerminal,
					NationalInstruments.Compiler.SemanticAnalysis.TerminalUserMessages.CreateTypeConflictMessage(
						ArrayTerminal.DataType,
						NationalInstruments.DataTypes.PFTypes.DoubleArray2D));
				// After the conflict is reported, the terminal falls back to a 2D double array.
				// Later propagation and decomposition then see a type this node accepts.
				ArrayTerminal.DataType = NationalInstruments.DataTypes.PFTypes.DoubleArray2D;
			}
		}
		else
		{
			// An unwired array gets the same 2D double type that _terminalData declares as static.
			ArrayTerminal.DataType = NationalInstruments.DataTypes.PFTypes.DoubleArray2D;
		}
		// The remaining terminals always take their fixed types, whatever is wired to them.
		FormatStringTerminal.DataType = NationalInstruments.DataTypes.PFTypes.String;
		SpreadsheetStringTerminal.DataType = NationalInstruments.DataTypes.PFTypes.String;
		DelimiterTerminal.DataType = NationalInstruments.DataTypes.PFTypes.String;
		return NationalInstruments.Core.AsyncHelpers.CompletedTask;
	}


}
