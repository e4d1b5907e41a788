/*
 * Describes the TCP Wait On Listener primitive as a diagram node with nine terminals. They include
 * error and listener ID in/out pairs, a timeout, a resolve-address flag, the remote port and
 * address, and a connection ID. The terminal layout and metadata live in static tables shared by
 * all instances. Instances come from Create, or from CopyNodeInto when a node is copied to a new
 * diagram.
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
  public sealed class TcpWaitOnListenerPrimitive : PluginPrimitiveNode
  {
    /// <summary>
    /// Private, so Create is the only way to build a fresh node. GetTerminalInfo turns
    /// _terminalData into the node's terminals.
    /// </summary>
    private TcpWaitOnListenerPrimitive(Diagram diagram) : base(diagram, GetTerminalInfo(_terminalData))
    { }

    private TcpWaitOnListenerPrimitive(Diagram newParentDiagram, TcpWaitOnListenerPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
    { }

    public static TcpWaitOnListenerPrimitive Create(Diagram diagram)
    {
      return new TcpWaitOnListenerPrimitive(diagram);
    }

    public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.PresentationNode; } }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // The cast throws InvalidCastException if newParentNode is not a Diagram.
      return new TcpWaitOnListenerPrimitive((Diagram)newParentNode, this, copyInfo);
    }

    #region Const & static

    /// <summary>
    /// Indices follow the order of entries in _terminalData, not the second value in each entry.
    /// For example, index 5 is error in, whose entry carries 8 as its second value.
    /// </summary>
    public Terminal ErrorOutTerminal { get { return Terminals[0]; } }
    public Terminal RemotePortTerminal { get { return Terminals[1]; } }
    public Terminal RemoteAddressTerminal { get { return Terminals[2]; } }
    public Terminal ListenerIDOutTerminal { get { return Terminals[3]; } }
    public Terminal ConnectionIDTerminal { get { return Terminals[4]; } }
    public Terminal ErrorInTerminal { get { return Terminals[5]; } }
    public Terminal TimeoutMsTerminal { get { return Terminals[6]; } }
    public Terminal ResolveRemoteAddressTerminal { get { return Terminals[7]; } }
    public Terminal ListenerIDInTerminal { get { return Terminals[8]; } }
    /// <summary>
    /// Lets code read the id without an instance; ResourceId returns the same value.
    /// </summary>
    public static readonly int StaticResourceId = 1712;

    public override int ResourceId { get { return TcpWaitOnListenerPrimitive.StaticResourceId; } }

    /// <summary>
    /// The third values of error out (5) and listener ID out (8) equal the list positions of error
    /// in and listener ID in. Reordering entries changes those positions and also the indices used
    /// by the terminal properties above.
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
    {
new TypeSpecificTerminalData("error out", 0, 5, false, true, false, false, false, false, false, PFTypes.Error),
new TypeSpecificTerminalData("remote port", 1, 0, false, false, false, false, false, false, false, PFTypes.UInt16),
new TypeSpecificTerminalData("remote address", 2, 0, false, false, false, false, false, false, false, PFTypes.String),
new TypeSpecificTerminalData("listener ID out", 3, 8, false, true, false, false, false, false, false, Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum),
new TypeSpecificTerminalData("connection ID", 4, 0, false, true, false, false, false, false, false, Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum),
new TypeSpecificTerminalData("error in (no error)", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
new TypeSpecificTerminalData("timeout ms (wait forever: -1)", 9, 0, true, true, false, false, false, false, false, PFTypes.Int32),
new TypeSpecificTerminalData("resolve remote address (T)", 10, 0, true, false, false, false, false, false, false, PFTypes.Boolean),
new TypeSpecificTerminalData("listener ID in", 11, 0, true, false, true, false, false, false, false, Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum)
    };

    /// <summary>
    /// Must follow _terminalData, because static initializers run in text order and an earlier
    /// position would pass a null list.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Function,
            79,
            "TCP Wait On Listener",
            1712,
            9,
            4,
            5,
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
