/*
 * Defines four compiler diagram nodes, each a sealed PluginNode that pairs a static terminal table
 * with static primitive data and follows one pattern. A diagram gets a node through Create;
 * copying goes through CopyNodeInto and the copy constructor. During type propagation a node may
 * set the data types on its terminals. After semantic analysis, DecomposeAsync replaces the node
 * with a legacy primitive built from the same static tables and resource id. The tables are shared
 * by every instance of a class, and its terminal accessors index Terminals by position in that
 * class's table.
 */
namespace NationalInstruments.VI.Dfir
{
  using System.Collections.Generic;
  using System.Threading.Tasks;
  using NationalInstruments.Compiler;
  using NationalInstruments.Compiler.SemanticAnalysis;
  using NationalInstruments.Core;
  using NationalInstruments.DataTypes;
  using NationalInstruments.Dfir;
  using NationalInstruments.Dfir.Plugin;
  using NationalInstruments.NativeTarget;
  using NationalInstruments.NativeTarget.Compiler.Dfir;


  #region Path To Array of Strings

  /// <summary>
  /// A three-terminal node whose terminal types are fixed rather than inferred from what is wired
  /// to it.
  /// </summary>
  public sealed class PathToArrayOfStringsPrimitive : PluginNode
  {
    /// <summary>
    /// The same value appears again as a literal in _primitiveData, so the two must be changed
    /// together.
    /// </summary>
    public static readonly int StaticResourceId = 1423;

    /// <summary>
    /// List order sets the terminal positions used by the accessors below: path is 0, relative is
    /// 1, array of strings is 2. The types declared here match the ones DoTypePropagationAsync
    /// assigns.
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
    {
      new TypeSpecificTerminalData("path", 0, 0, true, false, true, false, false, false, false, PFTypes.Path),
      new TypeSpecificTerminalData("relative", 1, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
      new TypeSpecificTerminalData("array of strings", 2, 0, false, true, false, false, false, false, false, PFTypes.StringArray1D)
    };

    /// <summary>
    /// Holds a reference to _terminalData, so both tables reach the legacy primitive together when
    /// the node is decomposed.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.SubVI, 21, "Path to Array of Strings", 1423, 3, 1, 2, 4803, 3, 1, false, _terminalData, true, false, false);

    /// <summary>
    /// Private, so Create is the only public way to build a node; the base builds its terminals
    /// from _terminalData.
    /// </summary>
    private PathToArrayOfStringsPrimitive(Diagram diagram)
      : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
    {
    }

    /// <summary>
    /// Used only by CopyNodeInto; the base copies the node's state into the new parent diagram.
    /// </summary>
    private PathToArrayOfStringsPrimitive(Diagram newParentDiagram, PathToArrayOfStringsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static PathToArrayOfStringsPrimitive Create(Diagram diagram)
    {
      return new PathToArrayOfStringsPrimitive(diagram);
    }

    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      get { return RuntimeBehaviorFlags.None; }
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // The cast throws InvalidCastException if the new parent is not a Diagram.
      return new PathToArrayOfStringsPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    public Terminal PathTerminal
    {
      // Position 0 in _terminalData, the path input.
      get { return Terminals[0]; }
    }

    public Terminal RelativeTerminal
    {
      get { return Terminals[1]; }
    }

    public Terminal ArrayOfStringsTerminal
    {
      get { return Terminals[2]; }
    }

    public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
    {
      // Decomposition waits until semantic analysis has finished, so terminal types are already
      // set when DecomposeAsync runs.
      return DecomposeStrategy.AfterSemanticAnalysis;
    }

    public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
      // Builds the legacy primitive from the static primitive data, terminal table and resource
      // id; terminalAssociator carries this node's terminals over to the replacement.
      LegacyPrimitiveNodeExtensions.CreateLegacyPrimitiveFromPluginPrimitive(this, diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
      // All the work is synchronous, so an already-completed task is returned.
      return AsyncHelpers.CompletedTask;
    }

    public int ResourceId
    {
      get { return StaticResourceId; }
    }

    public static TypeSpecificPrimitiveData StaticTypeSpecificData
    {
      get { return _primitiveData; }
    }

    public TypeSpecificPrimitiveData TypeSpecificData
    {
      get { return StaticTypeSpecificData; }
    }

    public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
    {
      // Checks index against _terminalData before the lookup, so the valid range here is 0 to 2.
      Verifier.VerifyArgumentInRange(index, _terminalData, "index");
      return _terminalData[index];
    }

    /// <summary>
    /// Instance wrapper over the static lookup; every instance shares the same table.
    /// </summary>
    public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
    {
      return GetStaticTypeSpecificTerminalData(index);
    }

    /// <summary>
    /// Does not call the base implementation; it assigns constant types, so the result does not
    /// depend on upstream wiring.
    /// </summary>
    public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
      // Runs before the types are assigned.
      PluginNodeExtensions.TestTerminalUsage(this);
      PathTerminal.DataType = PFTypes.Path;
      RelativeTerminal.DataType = PFTypes.Boolean;
      ArrayOfStringsTerminal.DataType = PFTypes.StringArray1D;
      return AsyncHelpers.CompletedTask;
    }
  }

  #endregion Path To Array of Strings

  #region VI Library

  /// <summary>
  /// A node with a single path terminal and the same decomposition path as the others. It has no
  /// DoTypePropagationAsync override, so type propagation is left to PluginNode.
  /// </summary>
  public sealed class VILibraryPrimitive : PluginNode
  {
    public static readonly int StaticResourceId = 1425;

    /// <summary>
    /// One entry, so index 0 is the only valid terminal position.
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
    {
      new TypeSpecificTerminalData("path", 0, 0, false, true, false, false, false, false, false, PFTypes.Path)
    };

    /// <summary>
    /// Differs from the Default Directory data only in its literal arguments; do not read meaning
    /// into the numbers.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.SubVI, 22, "VI Library", 1425, 1, 0, 1, 4800, 0, 0, false, _terminalData, false, false, false);

    private VILibraryPrimitive(Diagram diagram)
      : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
    {
    }

    private VILibraryPrimitive(Diagram newParentDiagram, VILibraryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static VILibraryPrimitive Create(Diagram diagram)
    {
      return new VILibraryPrimitive(diagram);
    }

    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      get { return RuntimeBehaviorFlags.None; }
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new VILibraryPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    public Terminal PathTerminal
    {
      // Terminals[0] is the only terminal this node has.
      get { return Terminals[0]; }
    }

    public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
    {
      return DecomposeStrategy.AfterSemanticAnalysis;
    }

    public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
      // Same conversion as the other nodes, using this class's own tables and resource id 1425.
      LegacyPrimitiveNodeExtensions.CreateLegacyPrimitiveFromPluginPrimitive(this, diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
      return AsyncHelpers.CompletedTask;
    }

    public int ResourceId
    {
      get { return StaticResourceId; }
    }

    public static TypeSpecificPrimitiveData StaticTypeSpecificData
    {
      get { return _primitiveData; }
    }

    public TypeSpecificPrimitiveData TypeSpecificData
    {
      get { return StaticTypeSpecificData; }
    }

    public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
    {
      // Any index other than 0 fails this check.
      Verifier.VerifyArgumentInRange(index, _terminalData, "index");
      return _terminalData[index];
    }

    public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
    {
      return GetStaticTypeSpecificTerminalData(index);
    }
  }

  #endregion VI Library


  #region Default Directory

  /// <summary>
  /// Same shape as VILibraryPrimitive: one path terminal, no type propagation override, and
  /// decomposition after semantic analysis.
  /// </summary>
  public sealed class DefaultDirectoryPrimitive : PluginNode
  {
    public static readonly int StaticResourceId = 1427;

    private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
    {
      new TypeSpecificTerminalData("path", 0, 0, false, true, false, false, false, false, false, PFTypes.Path)
    };

    /// <summary>
    /// Its resource id literal must stay equal to StaticResourceId.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.SubVI, 24, "Default Directory", 1427, 1, 0, 1, 4800, 0, 0, false, _terminalData, false, false, false);

    private DefaultDirectoryPrimitive(Diagram diagram)
      : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
    {
    }

    private DefaultDirectoryPrimitive(Diagram newParentDiagram, DefaultDirectoryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static DefaultDirectoryPrimitive Create(Diagram diagram)
    {
      return new DefaultDirectoryPrimitive(diagram);
    }

    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      get { return RuntimeBehaviorFlags.None; }
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new DefaultDirectoryPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    public Terminal PathTerminal
    {
      get { return Terminals[0]; }
    }

    public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
    {
      return DecomposeStrategy.AfterSemanticAnalysis;
    }

    public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
      // Replaced by a legacy primitive carrying resource id 1427.
      LegacyPrimitiveNodeExtensions.CreateLegacyPrimitiveFromPluginPrimitive(this, diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
      return AsyncHelpers.CompletedTask;
    }

    public int ResourceId
    {
      get { return StaticResourceId; }
    }

    public static TypeSpecificPrimitiveData StaticTypeSpecificData
    {
      get { return _primitiveData; }
    }

    public TypeSpecificPrimitiveData TypeSpecificData
    {
      get { return StaticTypeSpecificData; }
    }

    public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
    {
      // Only index 0 passes, because the table has a single entry.
      Verifier.VerifyArgumentInRange(index, _terminalData, "index");
      return _terminalData[index];
    }

    public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
    {
      return GetStaticTypeSpecificTerminalData(index);
    }
  }

  #endregion Default Directory

  #region Automation Open

  /// <summary>
  /// A six-terminal node whose refnum output type follows whatever is wired to its refnum input.
  /// </summary>
  public sealed class AutomationOpenPrimitive : PluginNode
  {
    public static readonly int StaticResourceId = 8000;

    /// <summary>
    /// An entry's list position is what the accessors use, not its second constructor argument. For
    /// example, entry 2 "error in (no error)" is Terminals[2] although its second argument is 8.
    /// The two refnum entries are declared Void, and DoTypePropagationAsync replaces those types.
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
    {
      new TypeSpecificTerminalData("error out", 0, 2, false, true, false, false, false, false, false, PFTypes.Error),
      new TypeSpecificTerminalData("Automation Refnum Output", 3, 0, false, true, false, false, false, false, false, PFTypes.Void),
      new TypeSpecificTerminalData("error in (no error)", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
      new TypeSpecificTerminalData("open new instance (false)", 9, 0, true, true, false, false, false, false, false, PFTypes.Boolean),
      new TypeSpecificTerminalData("machine name (\":  open local reference)", 10, 0, true, true, false, false, false, false, false, PFTypes.String),
      new TypeSpecificTerminalData("Automation Refnum Input", 11, 0, true, false, true, false, false, false, false, PFTypes.Void)
    };

    /// <summary>
    /// Its terminal count argument of 6 matches the six entries in _terminalData.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.SubVI, 75, "Automation Open", 8000, 6, 4, 2, 4815, 15, 0, false, _terminalData, false, false, false);

    private AutomationOpenPrimitive(Diagram diagram)
      : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
    {
    }

    private AutomationOpenPrimitive(Diagram newParentDiagram, AutomationOpenPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static AutomationOpenPrimitive Create(Diagram diagram)
    {
      return new AutomationOpenPrimitive(diagram);
    }

    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      get { return RuntimeBehaviorFlags.None; }
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new AutomationOpenPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    public Terminal ErrorOutTerminal
    {
      get { return Terminals[0]; }
    }

    public Terminal AutomationRefnumOutputTerminal
    {
      get { return Terminals[1]; }
    }

    public Terminal ErrorInTerminal
    {
      // List position 2, not the 8 stored in the entry.
      get { return Terminals[2]; }
    }

    public Terminal OpenNewInstanceTerminal
    {
      get { return Terminals[3]; }
    }

    public Terminal MachineNameTerminal
    {
      get { return Terminals[4]; }
    }

    public Terminal AutomationRefnumInputTerminal
    {
      // The terminal whose type drives the output refnum type in DoTypePropagationAsync.
      get { return Terminals[5]; }
    }

    public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
    {
      return DecomposeStrategy.AfterSemanticAnalysis;
    }

    public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
      // Runs after type propagation has settled the refnum types on both terminals.
      LegacyPrimitiveNodeExtensions.CreateLegacyPrimitiveFromPluginPrimitive(this, diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
      return AsyncHelpers.CompletedTask;
    }

    public int ResourceId
    {
      get { return StaticResourceId; }
    }

    public static TypeSpecificPrimitiveData StaticTypeSpecificData
    {
      get { return _primitiveData; }
    }

    public TypeSpecificPrimitiveData TypeSpecificData
    {
      get { return StaticTypeSpecificData; }
    }

    public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
    {
      Verifier.VerifyArgumentInRange(index, _terminalData, "index");
      // The valid range for index is 0 to 5.
      return _terminalData[index];
    }

    public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
    {
      return GetStaticTypeSpecificTerminalData(index);
    }

    /// <summary>
    /// Type propagation runs in a fixed order: the base pass, then the refnum input, then the
    /// output mirroring the input.
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
      // Awaited first so the refnum handling below overrides anything the base pass set on these
      // two terminals.
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // Takes the type from whatever feeds the refnum input terminal.
      SemanticAnalysisTools.PullInputType(AutomationRefnumInputTerminal);
      // Any input type that is not an ActiveX refnum is replaced with EmptyActiveXType, so the
      // input never keeps a non-refnum type.
      if (!ActiveXNITypeHelper.IsActiveXRefnum(AutomationRefnumInputTerminal.DataType))
      {
        AutomationRefnumInputTerminal.DataType = ActiveXNITypeHelper.EmptyActiveXType;
      }
      // Assigned after the fallback, so the output gets the corrected type. A wired ActiveX refnum
      // type passes straight through; anything else becomes EmptyActiveXType.
      AutomationRefnumOutputTerminal.DataType = AutomationRefnumInputTerminal.DataType;
    }
  }

  #endregion Automation Open
}
