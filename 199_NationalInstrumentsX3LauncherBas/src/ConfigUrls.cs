/*
 * Reads the URLs file lazily, on the first access to either property, and finds the locale mapped
 * from the language string and the launch-problem URL for that locale. SetLanguageString must be
 * called before LaunchProblemURL, MappedLocale or LoadURLs is used, and it cannot be called after
 * loading. Loading runs at most once per instance.
 */
using System;
using System.Xml.Linq;
using System.Xml.XPath;
using NationalInstruments.X3.Shared;
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.LauncherBase
{
    public class ConfigUrls
    {
        public static ConfigUrls Singleton = new ConfigUrls();

        private bool _loadedURLs = false;
        private string _launchProblemURL;
        private string _mappedLocale;
        private string _languageString = null;

        public string LaunchProblemURL
        {
            get
            {
                LoadURLs();
                return _launchProblemURL;
            }
        }

        public string MappedLocale
        {
            get
            {
                LoadURLs();
                return _mappedLocale;
            }
        }

        /// <summary>
        /// Allowed only before loading, because the language is read once during the lookup.
        /// </summary>
        public void SetLanguageString(string languageString)
        {
            if (_loadedURLs)
            {
                throw new InvalidOperationException("Can't set language string this late");
            }
            _languageString = languageString;
        }

        public void LoadURLs()
        {
            if (!_loadedURLs)
            {
                // The flag is set before the null check and the load, so a failed first attempt is
                // never retried and later calls return the fields unchanged, possibly null.
                _loadedURLs = true;
                if (_languageString == null)
                {
                    throw new InvalidOperationException("Must explictily SetLanguageString before using class");
                }

                XDocument urlsDocument = XDocument.Load(LauncherHelpers.AbsolutizePath(Pseudopaths.UrlsFile));
                var urls = ConfigUrlsUtility.CreateDictionaryFromXElementKeyValuePairs(
                        urlsDocument.Element("UrlInfo").Element("Urls").Elements("Url"));
                var mappedLocales = ConfigUrlsUtility.CreateDictionaryFromXElementKeyValuePairs(
                        urlsDocument.Element("UrlInfo").Element("LocaleMappings").Elements("LocaleMapping"));
                // An unmapped language leaves _mappedLocale null, and that null is then passed to
                // GetUrlForKey.
                mappedLocales.TryGetValue(_languageString, out _mappedLocale);

                _launchProblemURL = ConfigUrlsUtility.GetUrlForKey("launchproblem", urls, _mappedLocale);
            }
        }


        private ConfigUrls() { }
    }
}
