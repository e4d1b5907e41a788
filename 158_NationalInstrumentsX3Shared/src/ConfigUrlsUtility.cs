using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Shared code between Shell and Launcher
    /// </summary>
    public static class ConfigUrlsUtility
    {
        private const string LocalePlaceholder = "{A5AB126C-0B07-4948-900B-F2316D01D34D-mappedLocale}";

        public static Dictionary<string, string> CreateDictionaryFromXElementKeyValuePairs(IEnumerable<XElement> elements)
        {
            Dictionary<string, string> urlDict = new Dictionary<string, string>();
            foreach (var urlXE in elements)
            {
                var key = (string)urlXE.Attribute("Key");
                var value = (string)urlXE.Attribute("Value");

                // Use first instance of key in file if there are multiple
                if (key != null && !urlDict.ContainsKey(key))
                {
                    urlDict[key] = value;
                }
            }
            return urlDict;
        }

        public static string GetUrlForKey(string key, Dictionary<string, string> urls, string mappedLocale)
        {
            string url;
            if (!urls.TryGetValue(key, out url) || string.IsNullOrEmpty(url))
            {
                // Just return the default URL
                url = "http://LEGO.com/{A5AB126C-0B07-4948-900B-F2316D01D34D-mappedLocale}";
            }

            // We have the locale placeholder in all of our URLs,
            // so only locales that have a mapped locale will end up in our built URL.
            if (!string.IsNullOrEmpty(mappedLocale))
            {
                url = url.Replace(LocalePlaceholder, mappedLocale);
            }
            else
            {
                // Remove the placeholder together with the slash that follows it.
                url = url.Replace(LocalePlaceholder + "/", string.Empty);

                // Remove any placeholder that is still there.
                url = url.Replace(LocalePlaceholder, string.Empty);
            }

            return url;
        }
    }
}
