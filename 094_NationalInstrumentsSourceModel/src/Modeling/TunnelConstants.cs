namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// The sizes of a tunnel on a structure's border.
    /// </summary>
    /// <remarks>
    /// Written new: the VI model (050) sizes its tunnels, shift registers and literals from it, and no part declares
    /// it. A tunnel is as wide as a border node (14, <see cref="BorderNode"/>'s size); a shift register stacks an
    /// outside and an inside half of it, each <see cref="LengthOfTunnelBeyondBase"/> long.
    /// </remarks>
    public static class TunnelConstants
    {
        /// <summary>The width of a tunnel across the border (and the height of one terminal pair).</summary>
        public const double WidthOfTunnelBeyondBase = 14.0;

        /// <summary>How far a tunnel reaches beyond the border on one side: half its width.</summary>
        public const double LengthOfTunnelBeyondBase = WidthOfTunnelBeyondBase / 2;
    }
}
