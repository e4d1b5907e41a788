namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Options of the replacement of a panel model by another (a control replaced by one of another type): a service
    /// of the replacement's options, read when the replaced model's properties are passed on.
    /// </summary>
    public interface IUIModelReplacementOptions
    {
        /// <summary>Gets whether the replaced model's name is always kept, even a default name.</summary>
        bool AlwaysPreserveName { get; }
    }
}
