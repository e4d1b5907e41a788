using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
  /// <summary>
  /// Type specific Write to Text File Primitive.
  /// </summary>
  public sealed class WriteToTextFilePrimitive : PluginNode
  {
    /// <summary>
    /// Resource ID.
    /// </summary>
    public static readonly int StaticResourceId = 8080;
    /// <summary>
    /// Terminal data for Write to Text File. ** anything above 100 is reserved by the native code-gen code **
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
    {
      new TypeSpecificTerminalData("error out", 0, 4, false, true, false, false, false, false, false, PFTypes.Error),
      new TypeSpecificTerminalData("cancelled", 1, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
      new TypeSpecificTerminalData("refnum out", 3, 0, false, true, false, false, false, false, false, PFTypes.Void),
      new TypeSpecificTerminalData("prompt (Choose or enter file path)", 7, 0, true, true, false, false, false, false, false, PFTypes.String),
      new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
      new TypeSpecificTerminalData("text", 10, 0, true, false, true, false, false, false, false, PFTypes.String),
      new TypeSpecificTerminalData("file (use dialog)", 11, 0, true, true, false, false, false, false, false, PFTypes.Path)
    };

    /// <summary>
    /// Primitive Data for Write to Text File.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
      PrimitiveProc.numOpenFile,
      171,
      "Write to Text File",
      StaticResourceId,
      7,
      4,
      3,
      4815,
      15,
      0,
      false,
      _terminalData,
      false,
      true,
      false);

    /// <summary>
    /// Whether end of line characters are converted.
    /// </summary>
    private bool _convertEndOfLine;

    /// <summary>
    /// Initializes a new instance of the WriteToTextFilePrimitive class. It is private so
    /// the static Create() method is the only means of constructing a WriteToTextFilePrimitive.
    /// </summary>
    /// <param name="diagram">Diagram that will contain primitive</param>
    private WriteToTextFilePrimitive(Diagram diagram)
      : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
    {
      Initialize(diagram);
    }

    /// <summary>
    /// Initializes a new instance of the WriteToTextFilePrimitive class.
    /// used by Clone to create new copy of WriteToTextFilePrimitive.
    /// </summary>
    /// <param name="newParentDiagram">Diagram that will contain primitive</param>
    /// <param name="nodeToCopy">Node to copy</param>
    /// <param name="copyInfo">Contains node copy information</param>
    private WriteToTextFilePrimitive(Diagram newParentDiagram, WriteToTextFilePrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
      // The base constructor runs first, so the terminals already exist before the end of line
      // setting is copied.
      CopyNode(newParentDiagram, nodeToCopy, copyInfo);
    }

    /// <summary>
    /// Create an instance of WriteToTextFilePrimitive.
    /// </summary>
    /// <param name="diagram">Diagram that will contain primitive</param>
    /// <returns>WriteToTextFilePrimitive created</returns>
    public static WriteToTextFilePrimitive Create(Diagram diagram)
    {
      // Create is the only public way to build a node, and it always starts with end of line
      // conversion on.
      return new WriteToTextFilePrimitive(diagram);
    }

    /// <summary>
    /// Initializes WriteToTextFilePrimitive.
    /// </summary>
    /// <param name="diagram">Diagram containing newly created instance of WriteToTextFilePrimitive.</param>
    private void Initialize(Diagram diagram)
    {
      // New nodes convert end of line by default; only copies take the value from their source
      // node.
      _convertEndOfLine = true;
    }

    /// <summary>
    /// Copies node.
    /// </summary>
    /// <param name="newParentDiagram">Diagram containing new node</param>
    /// <param name="nodeToCopy">Node to copy</param>
    /// <param name="copyInfo">NodeCopyInfo to access for copying the node</param>
    private void CopyNode(Diagram newParentDiagram, WriteToTextFilePrimitive nodeToCopy, NodeCopyInfo copyInfo)
    {
      // Assigning through the property rather than the field raises a ConvertEOL change
      // notification when the copied value differs from the default of true.
      ConvertEndOfLine = nodeToCopy.ConvertEndOfLine;
    }

    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      get
      {
        // StoresNodeState together with HasSensitiveSideEffects marks the node as stateful and
        // side-effecting, so it should not be treated as a pure operation that may be freely
        // removed or reordered.
        return RuntimeBehaviorFlags.StoresNodeState | RuntimeBehaviorFlags.HasSensitiveSideEffects;
      }
    }

    /// <summary>
    /// Create a copy of node.
    /// </summary>
    /// <param name="newParentNode">Parent node of the new node being created.</param>
    /// <param name="copyInfo">NodeCopyInfo to access for copying the node.</param>
    /// <returns>Reference to new node</returns>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // The cast assumes the new parent is always a Diagram; any other parent type throws
      // InvalidCastException here.
      return new WriteToTextFilePrimitive((Diagram)newParentNode, this, copyInfo);
    }

    /// <summary>
    /// Error Out terminal
    /// </summary>
    public Terminal ErrorOutTerminal
    {
      get
      {
        // Accessor indices follow the order of _terminalData, not the connector numbers in its
        // second column; reordering that list silently remaps every terminal accessor below.
        return Terminals[0];
      }
    }

    /// <summary>
    /// Cancelled terminal
    /// </summary>
    public Terminal CancelledTerminal
    {
      get
      {
        return Terminals[1];
      }
    }

    /// <summary>
    /// Out Refnum terminal
    /// </summary>
    public Terminal RefnumOutTerminal
    {
      get
      {
        return Terminals[2];
      }
    }

    /// <summary>
    /// Prompt terminal
    /// </summary>
    public Terminal PromptTerminal
    {
      get
      {
        return Terminals[3];
      }
    }

    /// <summary>
    /// Error In terminal
    /// </summary>
    public Terminal ErrorInTerminal
    {
      get
      {
        return Terminals[4];
      }
    }

    /// <summary>
    /// Text terminal
    /// </summary>
    public Terminal TextTerminal
    {
      get
      {
        return Terminals[5];
      }
    }

    /// <summary>
    /// File terminal
    /// </summary>
    public Terminal FileTerminal
    {
      get
      {
        return Terminals[6];
      }
    }

    /// <summary>
    /// Gets resource id of WriteToTextFilePrimitive.
    /// </summary>
    public int ResourceId
    {
      get
      {
        return StaticResourceId;
      }
    }

    /// <summary>
    /// Gets StaticTypeSpecificData for WriteToTextFilePrimitive.
    /// </summary>
    public static TypeSpecificPrimitiveData StaticTypeSpecificData
    {
      get
      {
        return _primitiveData;
      }
    }

    /// <summary>
    /// Gets TypeSpecificPrimitiveData for WriteToTextFilePrimitive.
    /// </summary>
    public TypeSpecificPrimitiveData TypeSpecificData
    {
      get
      {
        return StaticTypeSpecificData;
      }
    }

    /// <summary>
    /// Gets static TypeSpecificTerminalData for specified index for WriteToTextFilePrimitive.
    /// </summary>
    /// <param name="index">Index of TypeSpecificTerminalData.</param>
    /// <returns>TypeSpecificTerminalData for the specified index</returns>
    public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
    {
      // Rejects indices outside 0 to 6, the range of the seven entries in _terminalData.
      Verifier.VerifyArgumentInRange(index, _terminalData, "index");
      return _terminalData[index];
    }

    /// <summary>
    /// Gets TypeSpecificTerminalData for specified index for WriteToTextFilePrimitive.
    /// </summary>
    /// <param name="index">Index of TypeSpecificTerminalData.</param>
    /// <returns>TypeSpecificTerminalData for the specified index</returns>
    public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
    {
      return GetStaticTypeSpecificTerminalData(index);
    }

    public bool ConvertEndOfLine
    {
      get
      {
        return _convertEndOfLine;
      }

      set
      {
        // Notifying only on an actual change keeps repeated assignments of the same value from
        // raising property change events.
        if (_convertEndOfLine != value)
        {
          _convertEndOfLine = value;
          // The notified name is "ConvertEOL", not the property name, so listeners must subscribe
          // to that string.
          NotifyPropertyChange("ConvertEOL");
        }
      }
    }

    /// <summary>
    ///  Implements Write to Text File decomposition rules.
    /// </summary>
    /// <param name="targetInfo">The platform retarget is being done for</param>
    /// <returns>DecomposeStrategy value for Write to Text File</returns>
    public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
    {
      //// Always strip since null file or path input means no op primitive.
      //// If primitive is not stripped check at runtime for a nonzero file/path input would be required on 
      //// native code path to allow dynamic dispatch.
      return DecomposeStrategy.Always;
    }

    /// <summary>
    /// Performs type propagation rules for Write to Text File.
    /// </summary>
    /// <param name="node">The node to propagate the types with. Specified seperately from the type propagation accessor since you tpo could be doing type propagation with a node as a child of another node.</param>
    /// <param name="typePropagationAccessor">Accessor to inspect and modify data type of FPTerminal data members</param>
    /// <param name="cancellationToken">Cancellation token for tasks the compiler may call</param>
    /// <returns>Task used to asynchronously type propagate the specified node.</returns>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

      // Both inputs pull their wired types before any rule below runs, so the checks on connection
      // and convertibility see the upstream type rather than a stale one.
      FileTerminal.PullInputType();
      TextTerminal.PullInputType();
      
      if (FileTerminal.IsConnected)
      {
        // Only a wired file input is narrowed to a byte stream file refnum or path; an unwired one
        // keeps the Path type declared in _terminalData.
        Utilities.SetTerminalToByteStreamFileRefnumOrPath(FileTerminal, typePropagationAccessor.Target);
      }

      // Text keeps its wired type only when it is connected and convertible to a 1D string array,
      // so both a string and a string array are accepted; anything else, or an unwired input,
      // falls back to a scalar String.
      if (!TextTerminal.IsConnected || !SemanticAnalysisTools.CanConvertTo(typePropagationAccessor.Target, TextTerminal.DataType, PFTypes.StringArray1D))
      {
        TextTerminal.DataType = PFTypes.String;
      }

      // The refnum output is always a byte stream file refnum, whatever type the file input
      // carries.
      RefnumOutTerminal.DataType = VITypes.ByteStreamFileRefnum;
    }

    /// <summary>
    /// Decomposes the plugin primitive.
    /// </summary>
    /// <param name="diagram">Diagram containing results from translating to one or more prims.</param>
    /// <param name="terminalAssociator">Used to associate decomposed primitive terminals with plugin primitive terminals.</param>
    /// <param name="targetInfo">TargetInfo to determine where to decompose to. Will be null when calling for a generic 'GBcast' decompose.</param>
    /// <param name="cancellationToken">Cancellation token for tasks the compiler may call.</param>
    /// <returns>Task that will complete when decompose has completed.</returns>
    public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
      ((ICollection<KeyValuePair<string, object>>)this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, _primitiveData, _terminalData, StaticResourceId).Attributes).
        Add(new KeyValuePair<string, object>("eol", ConvertEndOfLine));
      
      // Decomposition finishes synchronously, so an already completed task is returned.
      return AsyncHelpers.CompletedTask;
    }
  }
}
