namespace NationalInstruments.Linking
{
    /// <summary>
    /// The qualified scope of a target: the names of the items that run on it.
    /// </summary>
    public interface ITargetScope : IQualifiedScope
    {
        /// <summary>Gets the element of the target (its envoy): the items that run on it stand below it (300's
        /// dependency walk of a target starts there).</summary>
        NationalInstruments.SourceModel.Element Element { get; }
    }
}
