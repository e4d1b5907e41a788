namespace NationalInstruments.VI.Dfir;

using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using Dfir = NationalInstruments.Dfir;

/// <summary>
/// Primitive node for "Array To Spreadsheet String" VI.
/// </summary>
public sealed partial class ArrayToSpreadsheetStringPrimitive : Dfir.Plugin.PluginNode
{
	/// <summary>
	/// Static resource ID.
	/// </summary>
	public static readonly int StaticResourceId = 1540;

	/// <summary>
	/// Terminal informaton.
	/// </summary>
	private static readonly System.Collections.Generic.List<Dfir.TypeSpecificTerminalData>
		_terminalData =
		new System.Collections.Generic.List<Dfir.TypeSpecificTerminalData>()
		{
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "spreadsheet string",
	            localTerminalId: 0,
	            terminalGroupIndex: 0,
	            isParameter: false,
	            isIndicator: true,
	            isRecommendedParameter: false,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: false,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.PFTypes.String),
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "delimiter",
	            localTerminalId: 1,
	            terminalGroupIndex: 0,
	            isParameter: true,
	            isIndicator: false,
	            isRecommendedParameter: false,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: false,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.PFTypes.String),
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "array",
	            localTerminalId: 2,
	            terminalGroupIndex: 0,
	            isParameter: true,
	            isIndicator: false,
	            isRecommendedParameter: true,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: false,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.ValriTorExtensions.MakeArray(NationalInstruments.DataTypes.PFTypes.Double, 2)),
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "format string",
	            localTerminalId: 3,
	            terminalGroupIndex: 0,
	            isParameter: true,
	            isIndicator: false,
	            isRecommendedParameter: true,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: false,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.PFTypes.String),
	    };
	/// <summary>
	/// TypeSpecificPrimitiveData metadata.
	/// </summary>
	private static readonly Dfir.TypeSpecificPrimitiveData _primitiveData =
		new Dfir.TypeSpecificPrimitiveData(
			resourcePath: Dfir.PrimitiveProc.StringsAndCharactersPath,
			terminalIndex: 34,
			displayName: "Array To Spreadsheet String",
			resourceId: 1540,
			taxonomyId: 4,
			methodType: 3,
			vim: 1,
			hid: 4830,
			xHid: 30,
			gHid: 0,
			isLVExecuted: false, 
			terminalData: _terminalData,
			isFormatVariant: true,
			isLVReentrant: false,
			isLVNoTrace: false);
	/// <summary>
	/// Private constructor.
	/// </summary>
	private ArrayToSpreadsheetStringPrimitive(Dfir.Diagram diagram)
		: base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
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
		// Terminals are indexed by their position in _terminalData. Here that position equals
		// localTerminalId, 0 to 3.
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
	/// Determines whether the node should be decomposed.
	/// </summary>
	public override NationalInstruments.Dfir.Plugin.DecomposeStrategy DecomposeWhen(NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
	{
		// Decomposing only after type propagation means the legacy primitive is built from the
		// terminal types that DoTypePropagationAsync settles.
		return Dfir.Plugin.DecomposeStrategy.DecomposeAfterTypePropagation;
	}
	/// <summary>
	/// Transform the top level node into simpler primitive nodes. 
	/// </summary>
	public override System.Threading.Tasks.Task DecomposeAsync(
		Dfir.Diagram diagram,
		Dfir.DecompositionTerminalAssociator terminalAssociator,
		Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo,
		Compiler.CompileCancellationToken cancellationToken)
	{
		// Swaps this node for the legacy runtime primitive named by ResourceId and maps its
		// terminals through _terminalData.
		this.CreateLegacyPrimitiveFromPluginPrimitive(
			diagram,
			terminalAssociator,
			TypeSpecificData,
			_terminalData,
			ResourceId);
		return NationalInstruments.Core.AsyncHelpers.CompletedTask;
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
		// Holds the same value, 1540, as resourceId in _primitiveData. They are separate literals,
		// so change both together to keep them equal.
		get => StaticResourceId;
	}  
	/// <summary>
	/// Gets the primitive type specific data.
	/// </summary>
	public static Dfir.TypeSpecificPrimitiveData StaticTypeSpecificData
	{
		get => _primitiveData;
	}
	/// <summary>
	/// Gets the primitive type specific data.
	/// </summary>
	public Dfir.TypeSpecificPrimitiveData TypeSpecificData
	{
		get => StaticTypeSpecificData;
	}
	/// <summary>
	/// Gets the terminal specific data for the terminal.
	/// </summary>
	public static Dfir.TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
	{
		// Valid indexes here are 0 to 3. An index outside the list fails the verifier before the
		// list indexer runs.
		Verifier.VerifyArgumentInRange(index, _terminalData, nameof(index));
		return _terminalData[index];
	}
	/// <summary>
	/// Gets the terminal specific data for the terminal.
	/// </summary>
	public Dfir.TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
	{
		return GetStaticTypeSpecificTerminalData(index);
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
