using NationalInstruments.Composition.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Defines the file naming convention in the case when the file already exist.
    /// </summary>
    public enum NewFileSelectionMode
    {
        /// <summary>
        /// Defines the new file name with the current date and time of the system.
        /// </summary>
        DateAndTime,

        /// <summary>
        /// Defines the new file name with the valid serial number as specified by the user.
        /// </summary>
        SerialNumber,

        /// <summary>
        /// Defines the new file name with both the date and time and serial number.
        /// </summary>
        Both,
    }
}
