/*
 * Finds control themes as the subfolders of a ControlThemes folder next to this assembly, and
 * hands out one cached DictionaryControlDesignProvider for each theme name. MEF calls
 * OnImportsSatisfied once the Host import is set, and that call fills the folder list.
 * ControlDesignNames and GetControlDesign both read that list. GetControlDesign builds each
 * provider on first request and stores it under a lock on the cache.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    ///  ContentDesign versions of providing control designs.
    ///  Export, so ICompositionHost will find it.
    /// </summary>
    [Export(typeof(IControlDesignCollectionProvider))]
    public class ContentDesignProvider : IControlDesignCollectionProvider, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Root ControlThemes path, set in OnImportsSatisfied and passed to every provider as its
        /// icon base path.
        /// </summary>
        private string _pathToControlDesignDirectory;
        /// <summary>
        /// Starts empty, so calls made before OnImportsSatisfied see no names and get null from
        /// GetControlDesign.
        /// </summary>
        private List<string> _controlDesignDirectories = new List<string>();
        private readonly Dictionary<string, DictionaryControlDesignProvider> _providers = new Dictionary<string, DictionaryControlDesignProvider>();

        /// <summary>
        /// The composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Names of all of the control designs
        /// </summary>
        public IEnumerable<string> ControlDesignNames
        {
            get
            {
                // Each theme name is the last segment of its folder path, e.g.
                // ".../ControlThemes/IDE" gives "IDE".
                return _controlDesignDirectories.Select(d => LongPath.GetFileName(d));
            }
        }

        public IControlDesignProvider GetControlDesign(string controlDesignName)
        {
            if (ControlDesignNames == null)
            {
                return null;
            }

            DictionaryControlDesignProvider controlDesignProvider;
            // Lookup and creation share one lock, so concurrent callers asking for the same name
            // get a single shared provider.
            lock (_providers)
            {
                if (!_providers.TryGetValue(controlDesignName, out controlDesignProvider))
                {
                    foreach (var designPath in _controlDesignDirectories)
                    {
                        // The match uses ordinal, case-sensitive string equality. A name with no
                        // matching folder returns null and is not cached, so a later call scans
                        // the list again.
                        if (LongPath.GetFileName(designPath) == controlDesignName)
                        {
                            // Each provider gets both its own theme folder and the shared
                            // ControlThemes root.
                            controlDesignProvider = new DictionaryControlDesignProvider(Host, designPath, controlDesignName, _pathToControlDesignDirectory);
                            _providers.Add(controlDesignName, controlDesignProvider);
                        }
                    }
                }
            }

            return controlDesignProvider;
        }

        /// <summary>
        /// Find all control design directories.
        /// </summary>
        public void OnImportsSatisfied()
        {
            try
            {
                // We are using ControlThemes in the build directory instead of the GAC
                var assemblyLocation = this.GetType().Assembly.Location;
                // Strips the assembly file name, leaving its folder, before ControlThemes is
                // appended.
                assemblyLocation = LongPath.GetDirectoryName(assemblyLocation);
                assemblyLocation = LongPath.Combine(assemblyLocation, "ControlThemes");
                _pathToControlDesignDirectory = LongPath.Combine(assemblyLocation);
                // Only the immediate subfolders are listed, and each one counts as a theme.
                _controlDesignDirectories = LongPathDirectory.GetDirectories(assemblyLocation).ToList();
            }
            catch (DirectoryNotFoundException)
            {
                // A missing ControlThemes folder leaves no themes rather than failing composition.
                _controlDesignDirectories = new List<string>();
            }
        }
    }
}
