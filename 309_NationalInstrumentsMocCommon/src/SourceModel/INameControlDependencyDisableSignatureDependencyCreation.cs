namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Marks a name control dependency for which the DFIR builder creates no signature dependency.
    /// </summary>
    public interface INameControlDependencyDisableSignatureDependencyCreation
    {
    }
}
