/*
 * Describes the TCP Write primitive as a diagram node with seven terminals: error in and out, a
 * timeout, string data in, bytes written, and connection ID in and out. The terminal list and
 * primitive metadata are static and shared by all instances. Instances come from Create or
 * CopyNodeInto, and each terminal property reads a fixed index of Terminals.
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
  public sealed class TcpWritePrimitive : PluginPrimitiveNode
  {
    /// <summary>
    /// Private, so callers go through Create. The terminals are built from the static
    /// _terminalData.
    /// </summary>
    private TcpWritePrimitive(Diagram diagram) : base(diagram, GetTerminalInfo(_terminalData))
    { }

    private TcpWritePrimitive(Diagram newParentDiagram, TcpWritePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
    { }

    public static TcpWritePrimitive Create(Diagram diagram)
    {
      return new TcpWritePrimitive(diagram);
    }

    public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.PresentationNode; } }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // The cast throws InvalidCastException if newParentNode is not a Diagram.
      return new TcpWritePrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region Const & static

    /// <summary>
    /// Indices are list positions in _terminalData. For example, index 6 is connection ID, whose
    /// entry carries 11 as its second value.
    /// </summary>
    public Terminal ErrorOutTerminal { get { return Terminals[0]; } }
    public Terminal BytesWrittenTerminal { get { return Terminals[1]; } }
    public Terminal ConnectionIDOutTerminal { get { return Terminals[2]; } }
    public Terminal ErrorInTerminal { get { return Terminals[3]; } }
    public Terminal TimeoutMsTerminal { get { return Terminals[4]; } }
    public Terminal DataInTerminal { get { return Terminals[5]; } }
    public Terminal ConnectionIDTerminal { get { return Terminals[6]; } }
    public static readonly int StaticResourceId = 1714;

    public override int ResourceId { get { return TcpWritePrimitive.StaticResourceId; } }

    /// <summary>
    /// The third values of error out (3) and connection ID out (6) equal the list positions of
    /// error in and connection ID. Moving entries changes those positions and the terminal property
    /// indices.
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
    {
new TypeSpecificTerminalData("error out", 0, 3, false, true, false, false, false, false, false, PFTypes.Error),
new TypeSpecificTerminalData("bytes written", 2, 0, false, true, false, false, false, false, false, PFTypes.Int32),
new TypeSpecificTerminalData("connection ID out", 3, 6, false, true, false, false, false, false, false, Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum),
new TypeSpecificTerminalData("error in (no error)", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
new TypeSpecificTerminalData("timeout ms (25000)", 9, 0, true, true, false, false, false, false, false, PFTypes.Int32),
new TypeSpecificTerminalData("data in", 10, 0, true, true, false, false, false, false, false, PFTypes.String),
new TypeSpecificTerminalData("connection ID", 11, 0, true, false, true, false, false, false, false, Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum)
    };

    /// <summary>
    /// Must follow _terminalData, because static field initializers run in text order and an
    /// earlier position would pass null.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Function,
            81,
            "TCP Write",
            1714,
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

    public override TypeSpecificPrimitiveData TypeSpecificData { get { return _primitiveData; } }

    #endregion Const & static
  }
}
