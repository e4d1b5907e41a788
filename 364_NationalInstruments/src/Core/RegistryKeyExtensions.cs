using System.Linq;
using Microsoft.Win32;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Written new (declared in no part; 313's installed-library lookup calls it): registry key helpers.
    /// </summary>
    public static class RegistryKeyExtensions
    {
        /// <summary>
        /// Gets the names of the key's sub keys; none for a null key.
        /// </summary>
        /// <param name="key">The key, or null.</param>
        /// <returns>The names.</returns>
        public static string[] NIGetSubKeyNames(this RegistryKey key)
        {
            return key?.GetSubKeyNames() ?? Enumerable.Empty<string>().ToArray();
        }
    }
}
