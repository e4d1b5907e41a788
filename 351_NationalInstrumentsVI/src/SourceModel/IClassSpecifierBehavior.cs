namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Marks a literal's behavior as a class specifier constant (<see cref="ClassSpecifierBehavior"/>): the literal names a
    /// class, so the class selection commands apply to it.
    /// </summary>
    public interface IClassSpecifierBehavior
    {
    }
}
