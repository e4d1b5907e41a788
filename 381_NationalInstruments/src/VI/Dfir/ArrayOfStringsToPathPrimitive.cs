/*
 * Defines the Array of Strings to Path plugin node, which takes a string array and a Boolean and
 * produces a path. One static terminal table and one static primitive-data object are shared by
 * every instance. New nodes come only from Create, and copies come only from CopyNodeInto through
 * the copy constructor. The terminal properties and GetTypeSpecificTerminalData read by position
 * in that table, and ResourceId and TypeSpecificData return the static values.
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

  #region Array of Strings To Path

  /// <summary>
  /// Plugin node for Array of Strings to Path: a string array and a Boolean in, a path out. It has
  /// no type propagation override of its own; the native target compiles it by its primitive id.
  /// </summary>
  public sealed class ArrayOfStringsToPathPrimitive : PluginPrimitiveNode
  {
    /// <summary>
    /// The same 1422 appears again inside _primitiveData; ResourceId returns this field.
    /// </summary>
    public static readonly int StaticResourceId = 1422;

    /// <summary>
    /// The list order fixes the terminal indices 0, 1 and 2, which the second argument repeats. The
    /// three terminal properties below read Terminals by these positions, so reordering entries
    /// changes what each property returns.
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
    {
      new TypeSpecificTerminalData("array of strings", 0, 0, true, false, true, false, false, false, false, PFTypes.StringArray1D),
      new TypeSpecificTerminalData("relative", 1, 0, true, true, false, false, false, false, false, PFTypes.Boolean),
      new TypeSpecificTerminalData("path", 2, 0, false, true, false, false, false, false, false, PFTypes.Path)
    };

    private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.SubVI, 20, "Array of Strings to Path", 1422, 3, 2, 1, 4803, 3, 1, false, _terminalData, true, false, false);

    /// <summary>
    /// Terminals are built from the shared table, so a new node always has the three terminals it
    /// lists.
    /// </summary>
    private ArrayOfStringsToPathPrimitive(Diagram diagram)
      : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
    {
    }

    private ArrayOfStringsToPathPrimitive(Diagram newParentDiagram, ArrayOfStringsToPathPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static ArrayOfStringsToPathPrimitive Create(Diagram diagram)
    {
      return new ArrayOfStringsToPathPrimitive(diagram);
    }

    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      get { return RuntimeBehaviorFlags.None; }
    }

    /// <summary>
    /// The new parent is cast to Diagram, so any other node type throws InvalidCastException here.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new ArrayOfStringsToPathPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    public Terminal ArrayOfStringsTerminal
    {
      get { return Terminals[0]; }
    }

    public Terminal RelativeTerminal
    {
      get { return Terminals[1]; }
    }

    public Terminal PathTerminal
    {
      get { return Terminals[2]; }
    }

    public override int ResourceId
    {
      get { return StaticResourceId; }
    }

    public static TypeSpecificPrimitiveData StaticTypeSpecificData
    {
      get { return _primitiveData; }
    }

    public override TypeSpecificPrimitiveData TypeSpecificData
    {
      get { return StaticTypeSpecificData; }
    }

    public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
    {
      // Only indices 0 to 2 pass, because the table has 3 entries; an index of 3 or -1 goes to the
      // ArgumentOutOfRange generator.
      Verifier.Verify(index, index < _terminalData.Count && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
      return _terminalData[index];
    }

    public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
    {
      return GetStaticTypeSpecificTerminalData(index);
    }
  }

  #endregion Array of Strings To Path
}
