namespace NationalInstruments.Controls
{
    /// <summary>Specifies where a relative position lies with respect to the ends of the visible relative range.</summary>
    public enum RelativeLocation
    {
        /// <summary>The position lies inside the range.</summary>
        None = 0,
        /// <summary>The position lies at the near end (the minimum).</summary>
        Near,
        /// <summary>The position lies at the far end (the maximum).</summary>
        Far,
    }
}
