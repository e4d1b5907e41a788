namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Moderates the type of a bound property.
    /// </summary>
    public interface IPropertyTypeModerator
    {
    }
}
