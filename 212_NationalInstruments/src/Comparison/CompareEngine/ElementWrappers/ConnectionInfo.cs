using NationalInstruments.SourceModel;
namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// The information of a connection.
    /// </summary>
    internal class ConnectionInfo
    {
        /// <summary>
        /// Gets or sets connected target's connectable.
        /// </summary>
        public Content ConnectedContent { get; set; }
        /// <summary>
        /// Gets or sets the source terminal.
        /// </summary>
        public Terminal OwnerTerminal { get; set; }

        /// <summary>
        /// Gets or sets the connected target terminal.
        /// </summary>
        public Terminal ConnectedTerminal { get; set; }

        /// <summary>
        /// Gets or sets the direction of the source terminal.
        /// </summary>
        public Direction Direction { get; set; }

        /// <summary>
        /// Gets or sets the connected ElementWrapper, generated from
        /// ConnectedConnectableContent.
        /// </summary>
        public ContentWrapper ConnectedElement { get; set; }

        /// <summary>
        /// Initializes an instance of ConnectionInfoDiffer.
        /// </summary>
        /// <param name="connectedConnectableContent">Connected target connectable</param>
        /// <param name="ownerTerminal">The source terminal</param>
        /// <param name="connectedTerminal">The connected targte terminal</param>
        /// <param name="direction">The direction of source terminal</param>
        public ConnectionInfo(Content connectedConnectableContent, Terminal ownerTerminal, Terminal connectedTerminal, Direction direction)
        {
            // ConnectedElement is not set here; it stays null until the owning wrapper's
            // PostParsingAction resolves it.
            ConnectedContent = connectedConnectableContent;
            OwnerTerminal = ownerTerminal;
            ConnectedTerminal = connectedTerminal;
            Direction = direction;
        }

        /// <summary>
        /// Judge whether this connection has the same information with the target connection information.
        /// </summary>
        /// <param name="connectionInfoTar">Target connection infomation.</param>
        /// <returns>Result of judge.</returns>
        public bool IsSameConnection(ConnectionInfo connectionInfoTar)
        {
            // Only the direction and the two hotspots are compared, with exact point equality. Two
            // connections that reach different contents at the same hotspots therefore count as
            // the same connection.
            return Direction == connectionInfoTar.Direction
                && OwnerTerminal.Hotspot == connectionInfoTar.OwnerTerminal.Hotspot
                && ConnectedTerminal.Hotspot == connectionInfoTar.ConnectedTerminal.Hotspot;
        }
    }
}
