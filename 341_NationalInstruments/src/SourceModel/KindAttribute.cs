namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Attributes of a kind.
    /// </summary>
    internal enum KindAttribute
    {
        /// <summary>No attributes.</summary>
        None = 0,
        /// <summary>The kind is abstract.</summary>
        IsAbstract = 1,
        /// <summary>The kind is sealed.</summary>
        IsSealed = 2,
    }
}
