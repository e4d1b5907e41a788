/*
 * Finds which language folders are installed and sorts them into those the operating system can
 * resolve as a culture and those it cannot. The first read of any of the three public properties
 * resolves the languages directory through the imported Client, takes each subfolder's name, and
 * tests it with IsCultureAvailableFromOperatingSystem. The results are cached for the life of the
 * instance, so Client must be set before the first property read.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model
{
    [Export] 
    [PartMetadata("ForRootCatalog", null)]
    public class AvailableLanguagesProvider
    {
        /// <summary>
        /// These three lists are filled together by DoLazyInitialization and stay null until a
        /// property is first read.
        /// </summary>
        private List<string> _installedAvailableLanguages;
        private List<string> _installedUnavailableLanguages;
        private List<string> _installedLanguages;

        [Import] public IClient Client { get; set; }

        /// <summary>
        /// Returns true only if a CultureInfo can be built from the name, its Name equals the input
        /// exactly, and its DisplayName is not null. A CultureNotFoundException gives false.
        /// </summary>
        public static bool IsCultureAvailableFromOperatingSystem(string name)
        {
            try
            {
                var resolvedCulture = new CultureInfo(name);
                // The comparison is ordinal and case-sensitive, so a folder named "en-us" that
                // resolves to "en-US" is rejected.
                if (resolvedCulture.Name != name)
                {
                    X3Log.DebugLog.Assert(false, "cultureInfo.Name (" + resolvedCulture.Name + ") differs from name (" + name + "), so language cannot be supported");
                    return false;
                }

                var displayLanguage = resolvedCulture.DisplayName;

                // If the language is an "unknown" culture, this will return null
                if (displayLanguage == null)
                {
                    return false;
                }
            }
            catch (CultureNotFoundException)
            {
                return false;
            }

            return true;
        }

        public IEnumerable<string> InstalledAvailableLanguages
        {
            get
            {
                DoLazyInitialization();
                return _installedAvailableLanguages;
            }
        }

        public IEnumerable<string> InstalledUnavailableLanguages
        {
            get
            {
                DoLazyInitialization();
                return _installedUnavailableLanguages;
            }
        }

        public IEnumerable<string> InstalledLanguages
        {
            get
            {
                DoLazyInitialization();
                return _installedLanguages;
            }
        }

        private void DoLazyInitialization()
        {
            // Only _installedLanguages is checked, so the scan runs once and folders added later
            // are not picked up.
            if (_installedLanguages != null)
            {
                return;
            }

            var languagesDirectory = Client.AbsolutizePath(Pseudopaths.LanguagesDirectory);

            if (Directory.Exists(languagesDirectory))
            {
                // Only the last path segment is kept, so each entry is a bare folder name. A
                // missing directory gives three empty lists.
                _installedLanguages = Directory.EnumerateDirectories(languagesDirectory)
                    .Select(t => Path.GetFileName(t)).ToList();
            }
            else
            {
                _installedLanguages = new List<string>();
            }
                
            _installedAvailableLanguages = _installedLanguages.Where(t => IsCultureAvailableFromOperatingSystem(t)).ToList();
            // Except keeps the order of _installedLanguages, so the unavailable list holds exactly
            // the folders that failed the culture test.
            _installedUnavailableLanguages = _installedLanguages.Except(_installedAvailableLanguages).ToList();
        }
    }
}
