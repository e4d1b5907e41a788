namespace NationalInstruments.Linking
{
    /// <summary>
    /// The qualified scope of a target: the names of the items that run on it.
    /// </summary>
    public interface ITargetScope : IQualifiedScope
    {
    }
}
