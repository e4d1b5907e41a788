namespace NationalInstruments.WireRouting.HighTowerRouting
{
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", 
    "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tunnelable", Justification = "TODO")]
    public enum TunnelableWeight
    {
        /// <summary>
        /// Specifies that the wire can travel through the obstacle.
        /// </summary>
        Transparent,

        /// <summary>
        /// Specifies that wires are allowed over this obstacle, 
        /// but not through it.
        /// </summary>
        Translucent,

        /// <summary>
        /// Specifies that wires can tunnel into the obstacle, but 
        /// cannot tunnel back out.
        /// </summary>
        TunnelEntryOnly,

        /// <summary>
        /// Specifies that wires cannot tunnel in or out.
        /// </summary>
        Opaque
    }
}
