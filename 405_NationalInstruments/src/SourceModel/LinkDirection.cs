namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The direction of a link between two transactions.
    /// </summary>
    public enum LinkDirection
    {
        /// <summary>The linked transaction comes after this one.</summary>
        Forward,

        /// <summary>The linked transaction comes before this one.</summary>
        Backward
    }
}
