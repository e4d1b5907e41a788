namespace NationalInstruments.VI.Dfir;

using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using Dfir = NationalInstruments.Dfir;

/// <summary>
/// Primitive node for "Unflatten From XML" VI.
/// </summary>
public sealed partial class UnflattenFromXMLPrimitive : Dfir.Plugin.PluginNode
{
	/// <summary>
	/// Static resource ID.
	/// </summary>
	public static readonly int StaticResourceId = 8401;

	/// <summary>
	/// Terminal informaton.
	/// </summary>
	private static readonly System.Collections.Generic.List<Dfir.TypeSpecificTerminalData>
		_terminalData =
		new System.Collections.Generic.List<Dfir.TypeSpecificTerminalData>()
		{
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "error out",
	            localTerminalId: 0,
	            terminalGroupIndex: 2,
	            isParameter: false,
	            isIndicator: true,
	            isRecommendedParameter: false,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: false,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.PFTypes.Error),
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "value",
	            localTerminalId: 1,
	            terminalGroupIndex: 0,
	            isParameter: false,
	            isIndicator: true,
	            isRecommendedParameter: false,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: false,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.PFTypes.Void),
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "error in",
	            localTerminalId: 4,
	            terminalGroupIndex: 0,
	            isParameter: true,
	            isIndicator: true,
	            isRecommendedParameter: false,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: true,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.PFTypes.Error),
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "type",
	            localTerminalId: 5,
	            terminalGroupIndex: 0,
	            isParameter: true,
	            isIndicator: false,
	            isRecommendedParameter: true,
	            isRequiredParameter: false,
	            isScalarParameter: false,
	            isError: false,
	            isPublic: false,
	            staticType: NationalInstruments.DataTypes.PFTypes.Void),
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "xml string",
	            localTerminalId: 6,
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
			resourcePath: Dfir.PrimitiveProc.BFOMAndStreamingPath,
			terminalIndex: 86,
			displayName: "Unflatten From XML",
			resourceId: 8401,
			taxonomyId: 5,
			methodType: 3,
			vim: 2,
			hid: 4812,
			xHid: 12,
			gHid: 0,
			isLVExecuted: false, 
			terminalData: _terminalData,
			isFormatVariant: true,
			isLVReentrant: false,
			isLVNoTrace: false);
	/// <summary>
	/// Private constructor.
	/// </summary>
	private UnflattenFromXMLPrimitive(Dfir.Diagram diagram)
		: base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
	{
	}
	/// <summary>
	/// Private copy constructor.
	/// </summary>
	private UnflattenFromXMLPrimitive(
		Dfir.Diagram newParentDiagram,
		UnflattenFromXMLPrimitive nodeToCopy,
		Dfir.NodeCopyInfo copyInfo)
		: base(newParentDiagram, nodeToCopy, copyInfo)
	{
	}
	/// <summary>
	/// Construction.
	/// </summary>
	public static UnflattenFromXMLPrimitive Create(Dfir.Diagram diagram)
	{
		// Only way to build a fresh node. The terminal set and its order come from _terminalData.
		return new UnflattenFromXMLPrimitive(diagram);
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
		return new UnflattenFromXMLPrimitive(
			(Dfir.Diagram)newParentNode,
			this,
			copyInfo);
	}
	/// <summary>
	/// Gets the 'error out' terminal.
	/// </summary>
	public Dfir.Terminal ErrorOutTerminal
	{
		get => Terminals[0];
	}
	/// <summary>
	/// Gets the 'value' terminal.
	/// </summary>
	public Dfir.Terminal ValueTerminal
	{
		get => Terminals[1];
	}
	/// <summary>
	/// Gets the 'error in' terminal.
	/// </summary>
	public Dfir.Terminal ErrorInTerminal
	{
		// Position 2 in _terminalData holds localTerminalId 4. Accessors index by list position,
		// so reordering the list shifts every accessor from here on.
		get => Terminals[2];
	}
	/// <summary>
	/// Gets the 'type' terminal.
	/// </summary>
	public Dfir.Terminal TypeTerminal
	{
		// Position 3 in _terminalData, localTerminalId 5.
		get => Terminals[3];
	}
	/// <summary>
	/// Gets the 'xml string' terminal.
	/// </summary>
	public Dfir.Terminal XmlStringTerminal
	{
		// Position 4 in _terminalData, localTerminalId 6.
		get => Terminals[4];
	}
	/// <summary>
	/// Determines whether the node should be decomposed.
	/// </summary>
	public override NationalInstruments.Dfir.Plugin.DecomposeStrategy DecomposeWhen(NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
	{
		// Decomposing only after type propagation gives the legacy primitive the value type copied
		// from the type input.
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
		// Holds the same value, 8401, as resourceId in _primitiveData. They are separate literals,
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
		this.TestTerminalUsage();
		// The value output always ends with exactly the type on the type input, whether that input
		// is wired or not.
		if (this.TypeTerminal.IsConnected)
		{
			// Pulling must come before the copy. Otherwise the value output would take whatever
			// type the terminal held before propagation.
			Compiler.SemanticAnalysis.SemanticAnalysisTools.PullInputType(this.TypeTerminal);	
			ValueTerminal.DataType = TypeTerminal.DataType;
		}
		else
		{
			// When unwired, both terminals get EmptyCluster in place of the static Void, so value
			// still mirrors type and both are concrete.
			TypeTerminal.DataType = NationalInstruments.DataTypes.PFTypes.EmptyCluster;
			ValueTerminal.DataType = NationalInstruments.DataTypes.PFTypes.EmptyCluster;
		}
		// The xml string input and both error terminals take fixed types whatever is wired.
		XmlStringTerminal.DataType = NationalInstruments.DataTypes.PFTypes.String;
		ErrorInTerminal.DataType = NationalInstruments.DataTypes.PFTypes.Error;
		ErrorOutTerminal.DataType = NationalInstruments.DataTypes.PFTypes.Error;
		return NationalInstruments.Core.AsyncHelpers.CompletedTask;
	}


}
