/*
 * Builds a dictionary mapping each XML element's local name to its text, and looks up keys in such
 * a dictionary, giving null when absent.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.X3.Shared
{
    public static class ConfigItemsUtility
    {
        public static Dictionary<string, string> CreateDictionaryFromXElementKeyValuePairs(IEnumerable<XElement> elements)
        {
            Dictionary<string, string> resultItems = new Dictionary<string, string>();
            foreach (XElement element in elements)
            {
                string key = element.Name.LocalName;
                // Value joins all descendant text, so nested child elements yield their combined
                // text.
                string value = element.Value;

                // On duplicate names the first element wins; later ones are skipped rather than
                // overwriting or throwing.
                if ((key != null) && !resultItems.ContainsKey(key))
                {
                    resultItems[key] = value;
                }
            }

            return resultItems;
        }

        public static string GetItemForKey(string key, Dictionary<string, string> items)
        {
            string value;
            // A missing key returns null instead of throwing.
            if (!items.TryGetValue(key, out value))
            {
                return null;
            }

            return value;
        }
    }
}
