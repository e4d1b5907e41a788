namespace NationalInstruments.Linking
{
    /// <summary>
    /// A source of qualified dependencies: its dependencies are looked up from its parent scope.
    /// </summary>
    public interface IQualifiedSource
    {
        /// <summary>Gets the scope the source's dependencies are looked up from.</summary>
        IQualifiedScope ParentScope { get; }

        /// <summary>Gets the dependencies of the source.</summary>
        DependencyCollection Dependencies { get; }
    }
}
