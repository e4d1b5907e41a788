using System.Text.RegularExpressions;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// Class to contain a utility function named IsValidName.
    /// </summary>
    public abstract class NameValidator
    {
        /// <summary>
        /// Determines if a name being given to an Animation, or other model entity, is valid.
        /// </summary>
        /// <param name="name">The name to validate.</param>
        /// <returns>True if valid, false otherwise.</returns>
        public static bool IsValidName(string name)
        {
            // Null and empty names are both invalid.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            // Only ASCII letters, digits and underscore pass: "Tank_2" is valid, "Tank-2" and "Ä"
            // are not; a leading digit is allowed.
            Regex r = new Regex("[^a-zA-Z_0-9]");
            // a name is considered valid only if it
            // contains nothing but numbers, letters and underscores
            return !r.IsMatch(name);
        }
    }
}
