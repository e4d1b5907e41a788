/*
 * Defines the diagram node for the IP To String primitive, which has a string name terminal, a
 * Boolean dot-notation terminal and a UInt32 net address terminal. Its terminal layout and
 * primitive metadata are static tables shared by every instance. A node is built through Create or
 * copied into another diagram through CopyNodeInto.
 */
using System.Collections.Generic;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
  public sealed class IpAddressToStringPrimitive : PluginPrimitiveNode
  {
    /// <summary>
    /// Private, so callers go through Create. The terminals come from _terminalData, which is
    /// initialized with the type before any constructor runs.
    /// </summary>
    private IpAddressToStringPrimitive(Diagram diagram) : base(diagram, GetTerminalInfo(_terminalData))
    { }

    private IpAddressToStringPrimitive(Diagram newParentDiagram, IpAddressToStringPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
    { }

    public static IpAddressToStringPrimitive Create(Diagram diagram)
    {
      return new IpAddressToStringPrimitive(diagram);
    }

    public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.PresentationNode; } }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // The cast throws InvalidCastException if newParentNode is not a Diagram.
      return new IpAddressToStringPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region Const & static

    /// <summary>
    /// Each index matches the position of the same-named entry in _terminalData.
    /// </summary>
    public Terminal NameTerminal { get { return Terminals[0]; } }
    public Terminal IsDotNotationTerminal { get { return Terminals[1]; } }
    public Terminal NetAddressTerminal { get { return Terminals[2]; } }
    public static readonly int StaticResourceId = 1710;

    public override int ResourceId { get { return IpAddressToStringPrimitive.StaticResourceId; } }

    private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
    {
new TypeSpecificTerminalData("name", 0, 0, false, true, false, false, false, false, false, PFTypes.String),
new TypeSpecificTerminalData("dot notation? (F)", 1, 0, true, false, false, false, false, false, false, PFTypes.Boolean),
new TypeSpecificTerminalData("net address", 2, 0, true, false, true, false, false, false, false, PFTypes.UInt32)
    };

    /// <summary>
    /// Must stay after _terminalData: static field initializers run in text order, so placing this
    /// one earlier would pass null as the terminal list.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Function,
            77,
            "IP To String",
            1710,
            3,
            2,
            1,
            4802,
            2,
            0,
            false,
            _terminalData,
            false,
            true,
            false);

    public override TypeSpecificPrimitiveData TypeSpecificData { get { return _primitiveData; } }

    #endregion Const & static
  }
}
