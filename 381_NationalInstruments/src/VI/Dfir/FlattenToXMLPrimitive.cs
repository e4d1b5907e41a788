namespace NationalInstruments.VI.Dfir;

using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using Dfir = NationalInstruments.Dfir;

/// <summary>
/// Primitive node for "Flatten To XML" VI.
/// </summary>
public sealed partial class FlattenToXMLPrimitive : Dfir.Plugin.PluginNode
{
	/// <summary>
	/// Static resource ID.
	/// </summary>
	public static readonly int StaticResourceId = 8400;

	/// <summary>
	/// Terminal informaton.
	/// </summary>
	private static readonly System.Collections.Generic.List<Dfir.TypeSpecificTerminalData>
		_terminalData =
		new System.Collections.Generic.List<Dfir.TypeSpecificTerminalData>()
		{
	        new Dfir.TypeSpecificTerminalData(
	            
	            name: "xml string",
	            localTerminalId: 2,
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
	            
	            name: "anything",
	            localTerminalId: 6,
	            terminalGroupIndex: 0,
	            isParameter: true,
	            isIndicator: false,
	            isRecommendedParameter: true,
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
			resourcePath: Dfir.PrimitiveProc.BFOMAndStreamingPath,
			terminalIndex: 85,
			displayName: "Flatten To XML",
			resourceId: 8400,
			taxonomyId: 2,
			methodType: 1,
			vim: 1,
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
	private FlattenToXMLPrimitive(Dfir.Diagram diagram)
		: base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
	{
	}
	/// <summary>
	/// Private copy constructor.
	/// </summary>
	private FlattenToXMLPrimitive(
		Dfir.Diagram newParentDiagram,
		FlattenToXMLPrimitive nodeToCopy,
		Dfir.NodeCopyInfo copyInfo)
		: base(newParentDiagram, nodeToCopy, copyInfo)
	{
	}
	/// <summary>
	/// Construction.
	/// </summary>
	public static FlattenToXMLPrimitive Create(Dfir.Diagram diagram)
	{
		// Only way to build a fresh node. The terminal set and its order come from _terminalData.
		return new FlattenToXMLPrimitive(diagram);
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
		return new FlattenToXMLPrimitive(
			(Dfir.Diagram)newParentNode,
			this,
			copyInfo);
	}
	/// <summary>
	/// Gets the 'xml string' terminal.
	/// </summary>
	public Dfir.Terminal XmlStringTerminal
	{
		// Index 0 is the position in _terminalData. This entry's localTerminalId is 2, so the two
		// numbers differ.
		get => Terminals[0];
	}
	/// <summary>
	/// Gets the 'anything' terminal.
	/// </summary>
	public Dfir.Terminal AnythingTerminal
	{
		// Index 1 is the position in _terminalData. This entry's localTerminalId is 6.
		get => Terminals[1];
	}
	/// <summary>
	/// Determines whether the node should be decomposed.
	/// </summary>
	public override NationalInstruments.Dfir.Plugin.DecomposeStrategy DecomposeWhen(NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
	{
		// Decomposing only after type propagation gives the legacy primitive the concrete input
		// type chosen below.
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
		// Holds the same value, 8400, as resourceId in _primitiveData. They are separate literals,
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
		// Valid indexes are 0 and 1 only. An index outside the list fails the verifier.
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
		// Any wired type is taken as it is. This node rejects no input type.
		if (this.AnythingTerminal.IsConnected)
		{
			Compiler.SemanticAnalysis.SemanticAnalysisTools.PullInputType(this.AnythingTerminal);	
		}
		else
		{
			// An unwired input gets EmptyCluster instead of the static Void, so decomposition
			// always sees a concrete type.
			AnythingTerminal.DataType = NationalInstruments.DataTypes.PFTypes.EmptyCluster;
		}    	
		this.XmlStringTerminal.DataType = NationalInstruments.DataTypes.PFTypes.String;
		return NationalInstruments.Core.AsyncHelpers.CompletedTask;
	}


}
