namespace NationalInstruments.Core
{
    /// <summary>
    /// Reads and writes the user's preferences.
    /// </summary>
    public interface IPreferencesManager
    {
    }
}
