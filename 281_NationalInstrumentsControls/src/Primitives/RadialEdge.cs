namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Specifies the edge of a radial host panel that a child is docked to.</summary>
    public enum RadialEdge
    {
        /// <summary>The child is not docked to an edge (the interior).</summary>
        None = 0,
        /// <summary>The inner edge of the arc.</summary>
        Inside,
        /// <summary>The outer edge of the arc.</summary>
        Outside,
    }
}
