using NationalInstruments.DataTypes;

namespace NationalInstruments.DataValues
{
	/// <summary>
    /// Defines the interface for a display string provider that tries to display the string within a max length, and
    /// returns whether the string had to be condensed or not
    /// </summary>
    public interface IDataValueDisplayProvider
    {
        /// <summary>
        /// Provides a display string for the passed in ValriTor that is constained by the specified maximum length.
        /// </summary>
        /// <param name="valriTor">The type to get the display string for.</param>
        /// <param name="maxLength">The maximum allowed length.</param>
        /// <param name="condensed">Indicates if the displayed value is condensed or not.</param>
        /// <returns>
        /// Display string of the data value, no more than maximum length.
        /// </returns>
        string GetDisplayString(ValriTor valriTor, int maxLength, out bool condensed);
    }
}
