namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Specifies a side relative to a reference: the near (minimum) or far (maximum) side.</summary>
    public enum RelativePosition
    {
        /// <summary>The near side.</summary>
        Near = 0,
        /// <summary>The far side.</summary>
        Far,
    }
}
