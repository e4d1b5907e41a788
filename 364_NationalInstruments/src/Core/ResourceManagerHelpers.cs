using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extension methods for resource manager.
    /// </summary>
    public static class ResourceManagerHelpers
    {
        /// <summary>
        /// Converts a collection of name/manager pairs into a dictionary of dictionaries.
        /// </summary>
        /// <param name="nameManagerPairs">The collection to convert.</param>
        /// <returns>The dictionary of dictionaries.</returns>
        public static IDictionary<string, IDictionary<string, string>> ToDictionaryDictionary(this IEnumerable<System.Tuple<string, ResourceManager>> nameManagerPairs)
        {
            // Duplicate names make Add throw, so each name in the input must be unique.
            Dictionary<string, IDictionary<string, string>> dictionary = new Dictionary<string, IDictionary<string, string>>();

            foreach (var pair in nameManagerPairs)
            {
                var subDictionary = pair.Item2.ToDictionary();
                dictionary.Add(pair.Item1, subDictionary);
            }

            return dictionary;
        }

        /// <summary>
        /// Converts a resource manager into a dictionary.
        /// </summary>
        /// <param name="manager">The manager to convert.</param>
        /// <returns>The dictionary of resources.</returns>
        public static Dictionary<string, string> ToDictionary(this ResourceManager manager)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            // Parents are tried so keys missing from the current UI culture fall back to the
            // parent and neutral cultures.
            CultureInfo culture = CultureInfo.CurrentUICulture;
            while (true)
            {
                var resourceSet = manager.GetResourceSet(culture, createIfNotExists: true, tryParents: true);
                var enumerator = resourceSet.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // The casts assume every resource in the set is a string; any other resource type
                    // throws InvalidCastException.
                    var key = (string)enumerator.Key;
                    var value = (string)enumerator.Value;
                    // A key already taken from a more specific culture is kept.
                    if (!dictionary.ContainsKey(key))
                    {
                        dictionary.Add(key, value);
                    }
                }

                if (string.IsNullOrEmpty(culture.Name))
                {
                    break;
                }

                culture = culture.Parent;
            }

            return dictionary;
        }
    }
}
