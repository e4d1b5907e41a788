using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Storage names numbered the way a scope makes a name unique ("name", "name 2", "name 3", ...): the table's bulk rename
    /// gives each row the next free variant of one base name (written new: named by the table's rows, declared in no part).
    /// </summary>
    internal static class StorageNameExtensions
    {
        /// <summary>
        /// Gets the name without the number a unique name was given ("name 2" -> "name"); a name without one is its own base.
        /// </summary>
        /// <param name="name">The storage name.</param>
        /// <returns>The base name.</returns>
        public static string GetBaseStorageName(this string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            var separator = name.LastIndexOf(' ');
            if (separator <= 0 || separator == name.Length - 1)
            {
                return name;
            }
            for (var i = separator + 1; i < name.Length; ++i)
            {
                if (!char.IsDigit(name[i]))
                {
                    return name;
                }
            }
            return name.Substring(0, separator);
        }

        /// <summary>
        /// Enumerates the name and then its numbered variants ("base 2", "base 3", ...), without end.
        /// </summary>
        /// <param name="name">The storage name wanted.</param>
        /// <returns>The name and its variants.</returns>
        public static IEnumerable<string> EnumerateStorageNameVariants(this string name)
        {
            yield return name;
            var baseName = name.GetBaseStorageName();
            for (var number = 2; ; ++number)
            {
                var variant = baseName + " " + number.ToString(CultureInfo.InvariantCulture);
                if (variant != name)
                {
                    yield return variant;
                }
            }
        }
    }
}
