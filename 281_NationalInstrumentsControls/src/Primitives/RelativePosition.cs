namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Specifies a side relative to a reference: the near (minimum) or far (maximum) side.</summary>
    public enum RelativePosition
    {
        /// <summary>The near side.</summary>
        Near = 0,
        /// <summary>The far side.</summary>
        Far,
        /// <summary>Outside the reference (362's scale label editor compares an axis's position with it; no position sets it yet).</summary>
        Outside,
    }
}
