namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Marks a data mapper whose relative coordinates are proportional to the distance of a value from the start of its range.
    /// </summary>
    public interface ILinearDataMapper
    {
    }
}
