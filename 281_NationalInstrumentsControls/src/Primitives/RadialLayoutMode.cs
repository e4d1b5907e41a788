namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Specifies how a radial scale panel lays its children out along the arc.</summary>
    public enum RadialLayoutMode
    {
        /// <summary>The children are rotated along the arc and stacked by group (the same as Nested).</summary>
        Default = 0,
        /// <summary>The children keep their upright orientation and are placed beside the arc.</summary>
        Flat,
        /// <summary>The children are rotated along the arc and nested inside one another by group.</summary>
        Nested,
    }
}
