namespace NationalInstruments.VI.Dfir;

using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using Dfir = NationalInstruments.Dfir;

/// <summary>
/// Primitive node for "Get Date/Time String" VI.
/// </summary>
public sealed partial class GetDateAndTimeStringPrimitive : Dfir.Plugin.PluginNode
{
	/// <summary>
	/// Static resource ID.
	/// </summary>
	public static readonly int StaticResourceId = 1600;

	/// <summary>
	/// Terminal informaton.
	/// </summary>
	private static readonly System.Collections.Generic.List<Dfir.TypeSpecificTerminalData>
		_terminalData =
		new System.Collections.Generic.List<Dfir.TypeSpecificTerminalData>()
		{
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "time string",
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
	            
	            name: "date string",
	            localTerminalId: 1,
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
	            
	            name: "want seconds? (F)",
	            localTerminalId: 2,
	            terminalGroupIndex: 0,
	            isParameter: true,
	            isIndicator: true,
	            isRecommendedParameter: false,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: false,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.PFTypes.Boolean),
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "time stamp",
	            localTerminalId: 3,
	            terminalGroupIndex: 0,
	            isParameter: true,
	            isIndicator: true,
	            isRecommendedParameter: false,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: false,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.PFTypes.Timestamp),
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "date format (0)",
	            localTerminalId: 4,
	            terminalGroupIndex: 0,
	            isParameter: true,
	            isIndicator: true,
	            isRecommendedParameter: false,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: false,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.PFTypes.Void),
	    };
	/// <summary>
	/// TypeSpecificPrimitiveData metadata.
	/// </summary>
	private static readonly Dfir.TypeSpecificPrimitiveData _primitiveData =
		new Dfir.TypeSpecificPrimitiveData(
			resourcePath: Dfir.PrimitiveProc.TimePath,
			terminalIndex: 18,
			displayName: "Get Date/Time String",
			resourceId: 1600,
			taxonomyId: 5,
			methodType: 3,
			vim: 2,
			hid: 4807,
			xHid: 7,
			gHid: 0,
			isLVExecuted: false, 
			terminalData: _terminalData,
			isFormatVariant: false,
			isLVReentrant: false,
			isLVNoTrace: false);
	/// <summary>
	/// Private constructor.
	/// </summary>
	private GetDateAndTimeStringPrimitive(Dfir.Diagram diagram)
		: base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
	{
	}
	/// <summary>
	/// Private copy constructor.
	/// </summary>
	private GetDateAndTimeStringPrimitive(
		Dfir.Diagram newParentDiagram,
		GetDateAndTimeStringPrimitive nodeToCopy,
		Dfir.NodeCopyInfo copyInfo)
		: base(newParentDiagram, nodeToCopy, copyInfo)
	{
	}
	/// <summary>
	/// Construction.
	/// </summary>
	public static GetDateAndTimeStringPrimitive Create(Dfir.Diagram diagram)
	{
		// Only way to build a fresh node. The terminal set and its order come from _terminalData.
		return new GetDateAndTimeStringPrimitive(diagram);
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
		return new GetDateAndTimeStringPrimitive(
			(Dfir.Diagram)newParentNode,
			this,
			copyInfo);
	}
	/// <summary>
	/// Gets the 'time string' terminal.
	/// </summary>
	public Dfir.Terminal TimeStringTerminal
	{
		// Indexed by position in _terminalData. Here that position equals localTerminalId, 0 to 4.
		get => Terminals[0];
	}
	/// <summary>
	/// Gets the 'date string' terminal.
	/// </summary>
	public Dfir.Terminal DateStringTerminal
	{
		get => Terminals[1];
	}
	/// <summary>
	/// Gets the 'want seconds? (F)' terminal.
	/// </summary>
	public Dfir.Terminal IsWantSecondsTerminal
	{
		get => Terminals[2];
	}
	/// <summary>
	/// Gets the 'time stamp' terminal.
	/// </summary>
	public Dfir.Terminal TimeStampTerminal
	{
		get => Terminals[3];
	}
	/// <summary>
	/// Gets the 'date format (0)' terminal.
	/// </summary>
	public Dfir.Terminal DateFormatTerminal
	{
		// Declared Void in _terminalData. This terminal gets a concrete type only during type
		// propagation.
		get => Terminals[4];
	}
	/// <summary>
	/// Determines whether the node should be decomposed.
	/// </summary>
	public override NationalInstruments.Dfir.Plugin.DecomposeStrategy DecomposeWhen(NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
	{
		// Decomposing only after type propagation gives the legacy primitive the date format type
		// set in DoTypePropagationAsync rather than the static Void.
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
		// Holds the same value, 1600, as resourceId in _primitiveData. They are separate literals,
		// so change both together.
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
		// Valid indexes here are 0 to 4. An index outside the list fails the verifier.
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
		// The wired type is pulled first, but the last assignment below replaces it without any
		// check. The terminal always ends as VITypes.DateTimeStringFormat, and no type conflict is
		// reported for it.
		NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.PullInputType(DateFormatTerminal);

		this.TestTerminalUsage();
		// These fixed types match the static types in _terminalData. Date format is the exception,
		// since its static type is Void.
		TimeStringTerminal.DataType = NationalInstruments.DataTypes.PFTypes.String;
		DateStringTerminal.DataType = NationalInstruments.DataTypes.PFTypes.String;
		IsWantSecondsTerminal.DataType = NationalInstruments.DataTypes.PFTypes.Boolean;
		TimeStampTerminal.DataType = NationalInstruments.DataTypes.PFTypes.Timestamp;
		 DateFormatTerminal.DataType = VI.DataTypes.VITypes.DateTimeStringFormat;
		return NationalInstruments.Core.AsyncHelpers.CompletedTask;
	}


}
