namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Specifies the edge of a cartesian host panel that a child is docked to; the four edges follow None in the order that the host panels index them.</summary>
    public enum CartesianEdge
    {
        /// <summary>The child is not docked to an edge (the interior).</summary>
        None = 0,
        /// <summary>The near horizontal edge (bottom), along which a horizontal scale runs.</summary>
        HorizontalNear,
        /// <summary>The far horizontal edge (top).</summary>
        HorizontalFar,
        /// <summary>The near vertical edge (left), along which a vertical scale runs.</summary>
        VerticalNear,
        /// <summary>The far vertical edge (right).</summary>
        VerticalFar,
    }
}
