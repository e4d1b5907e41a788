namespace NationalInstruments.Linking
{
    /// <summary>
    /// Written new: marks a dependency that resolves weakly: its target may be missing without the source being broken
    /// (part 259's component configuration dependency of a component definition, which resolves to
    /// <c>DependencyResolutionResult.WeaklyResolved</c>).
    /// </summary>
    public interface IWeakQualifiedDependency
    {
    }
}
