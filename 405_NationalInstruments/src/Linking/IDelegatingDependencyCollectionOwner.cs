namespace NationalInstruments.Linking
{
    /// <summary>
    /// A qualified source whose dependencies are kept by a helper it delegates to.
    /// </summary>
    public interface IDelegatingDependencyCollectionOwner
    {
        /// <summary>Gets the dependencies of the source.</summary>
        DependencyCollection Dependencies { get; }
    }
}
