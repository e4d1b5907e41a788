/*
 * Lazily reads launcher settings from a language-specific XML config file and shares them through
 * one static instance. Callers must call SetLanguageString first; the first property read then
 * runs LoadURLs, which loads the file once and caches the launch-problem URL and locale.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.X3.Shared;
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.LauncherBase
{
    public class ConfigItems
    {
        /// <summary>
        /// Set before any loading work, so a load that throws is never retried and fields not yet
        /// filled stay null.
        /// </summary>
        bool _loadedURLs = false;
        string _launchProblemURL;
        string _mappedLocale;
        string _languageString;

        #region Public Properties
        /// <summary>Returns the URL of the page shown when there is a launch problem.</summary>
        public string LaunchProblemURL { get { LoadURLs(); return _launchProblemURL; } }
        public string MappedLocale { get { LoadURLs(); return _mappedLocale; } }
        #endregion

        private ConfigItems()
        {
        }

        /// <summary>Singleton holder for the one and only instance of ConfigItems</summary>
        public static ConfigItems Singleton = new ConfigItems();

        public void SetLanguageString(string languageString)
        {
            // Once loading has started the file path is fixed, so a later language change would
            // have no effect.
            if (_loadedURLs) throw new InvalidOperationException("Can't set language string this late");
            _languageString = languageString;
        }

        /// <summary>
        /// For language "en" this appends ".en.xml" to the default config pseudopath and makes the
        /// result absolute.
        /// </summary>
        private string DefaultConfigFilePath { get { return LauncherHelpers.AbsolutizePath(Pseudopaths.DefaultConfigFilePath + "." + _languageString + ".xml"); } }

        public void LoadURLs()
        {
            if (!_loadedURLs)
            {
                _loadedURLs = true;

                if (_languageString == null) throw new InvalidOperationException("Must explictily SetLanguageString before using class");

                XDocument defaults = XDocument.Load(DefaultConfigFilePath);
                Dictionary<string, string> keyValuePairs = ConfigItemsUtility.CreateDictionaryFromXElementKeyValuePairs(defaults.Element("config").Element("app-specifics").Elements());

                _launchProblemURL = ConfigItemsUtility.GetItemForKey("launchProblem", keyValuePairs);
                // A missing defaults or locale element gives null rather than throwing.
                _mappedLocale = (string)defaults.Element("config").Element("defaults")?.Element("locale");
            }
        }
    }
}
