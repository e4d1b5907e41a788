namespace NationalInstruments.Core
{
    /// <summary>
    /// Splits a path into its parts (used to trim long paths for display).
    /// </summary>
    public interface IPathParser
    {
    }
}
