namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// What a transaction contains, as far as its reporters care.
    /// </summary>
    public enum ContainedItemCategory
    {
        /// <summary>Nothing is known yet.</summary>
        Unknown,

        /// <summary>Only changes of the model.</summary>
        ModelOnly,

        /// <summary>Changes of envoys (project items).</summary>
        Envoys
    }
}
