/*
 * Defines the Temporary Directory plugin primitive node, which has one path output and no inputs.
 * Create builds a node on a diagram with terminals taken from the static terminal list, and
 * CopyNodeInto builds a copy through the copy constructor. The static id, primitive record and
 * terminal list are shared by every instance and answer the ResourceId, TypeSpecificData and
 * terminal data queries.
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

  #region Temporary Directory

  /// <summary>
  /// Plugin node with a single path output and no inputs, built the same way as the VI Library node
  /// apart from its ids.
  /// </summary>
  public sealed class TemporaryDirectoryPrimitive : PluginPrimitiveNode
  {
    public static readonly int StaticResourceId = 1435;

    /// <summary>
    /// This list must stay declared above _primitiveData, because static fields initialize in
    /// textual order and the record below would otherwise be built with a null list.
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
    {
      new TypeSpecificTerminalData("path", 0, 0, false, true, false, false, false, false, false, PFTypes.Path)
    };

    /// <summary>
    /// The resource id in this record repeats StaticResourceId, and the 1 equals the single entry
    /// in _terminalData.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.SubVI, 37, "Temporary Directory", 1435, 1, 0, 1, 4800, 0, 0, false, _terminalData, false, false, false);

    /// <summary>
    /// Private, so new nodes are made only through Create, which takes the terminal layout from
    /// _terminalData.
    /// </summary>
    private TemporaryDirectoryPrimitive(Diagram diagram)
      : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
    {
    }

    private TemporaryDirectoryPrimitive(Diagram newParentDiagram, TemporaryDirectoryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static TemporaryDirectoryPrimitive Create(Diagram diagram)
    {
      return new TemporaryDirectoryPrimitive(diagram);
    }

    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      get { return RuntimeBehaviorFlags.None; }
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // newParentNode must be a Diagram; any other node type throws InvalidCastException on this
      // cast.
      return new TemporaryDirectoryPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    public Terminal PathTerminal
    {
      // Index 0 is the only terminal, the "path" output entry of _terminalData.
      get { return Terminals[0]; }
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
      // With a single entry, 0 is the only valid index; the verifier rejects any other value
      // before the list is read.
      Verifier.Verify(index, index < _terminalData.Count && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
      return _terminalData[index];
    }

    public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
    {
      return GetStaticTypeSpecificTerminalData(index);
    }
  }

  #endregion Temporary Directory
}
