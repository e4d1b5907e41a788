namespace NationalInstruments.Conversion.Classic.Runner
{

    /// <summary>
    /// Gets a base interface used to represent a dependency between two files.
    /// </summary>
    /// <remarks>
    /// This abstract class is used to force equality operators to be defined on subclasses.
    /// </remarks>
    public abstract class FileDependency
    {
    }
}
