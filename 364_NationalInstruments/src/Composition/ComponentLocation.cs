using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// A directory that composition searches for components: its settings, the files found in it by extension and
    /// the manifests of its directories, as they were when the location was made. The default value stands for no
    /// location: its RootPath is null and it holds no file.
    /// </summary>
    public struct ComponentLocation
    {
        private readonly ComponentLocationSettings _settings;
        private readonly Dictionary<string, List<string>> _pathsByExtension;
        private readonly Dictionary<string, NIManifest> _manifests;

        /// <summary>
        /// Makes a location that searches the given absolute directory, not recursively and without watching it.
        /// </summary>
        public ComponentLocation(string path)
            : this(new ComponentLocationSettings(path))
        {
        }

        /// <summary>
        /// Makes a location with the given settings and searches its directory.
        /// </summary>
        public ComponentLocation(ComponentLocationSettings settings)
        {
            _settings = settings;
            _pathsByExtension = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            _manifests = new Dictionary<string, NIManifest>(StringComparer.OrdinalIgnoreCase);
            if (LongPathDirectory.Exists(settings.RootPath))
            {
                AddDirectory(settings.RootPath);
            }
        }

        /// <summary>
        /// Builds the location of a directory relative to an installed assembly.
        /// </summary>
        public static ComponentLocation BuildLocation(Assembly location, string relativePath, bool recursive, bool watchChanges)
        {
            return new ComponentLocation(ComponentLocationSettings.BuildLocationSettings(location, relativePath, recursive, watchChanges));
        }

        /// <summary>
        /// The absolute path of the directory.
        /// </summary>
        public string RootPath => _settings?.RootPath;

        /// <summary>
        /// Whether the subdirectories are searched too.
        /// </summary>
        public bool Recursive => _settings?.Recursive ?? false;

        /// <summary>
        /// Whether changes to the directory are watched and recomposed.
        /// </summary>
        public bool WatchChanges => _settings?.WatchChanges ?? false;

        /// <summary>
        /// The manifest of each directory of the location that holds one, by directory path.
        /// </summary>
        public IEnumerable<KeyValuePair<string, NIManifest>> AllManifests =>
            _manifests ?? Enumerable.Empty<KeyValuePair<string, NIManifest>>();

        /// <summary>
        /// Gets the files of the location with the given extension (".dll", ".niaddon", ...).
        /// </summary>
        public bool TryGetPathsForExtension(string extension, out IReadOnlyList<string> paths)
        {
            paths = null;
            if (_pathsByExtension != null && _pathsByExtension.TryGetValue(extension, out var found))
            {
                paths = found;
            }
            return paths != null;
        }

        /// <summary>
        /// Searches the location's directory again and returns what it holds now.
        /// </summary>
        internal ComponentLocation Refresh()
        {
            return _settings == null ? this : new ComponentLocation(_settings);
        }

        private void AddDirectory(string directory)
        {
            NIManifest manifest = LongPathDirectory.EnumerateFiles(directory, "*" + NIManifest.Extension).Select(ReadManifest).FirstOrDefault();
            if (manifest != null)
            {
                // A directory that the filter excludes is left out with its subdirectories.
                if (_settings.DirectoryFilter != null && _settings.DirectoryFilter(directory, manifest) == FilterResult.Exclude)
                {
                    return;
                }
                _manifests[directory] = manifest;
            }

            foreach (var file in LongPathDirectory.EnumerateFiles(directory))
            {
                // ".cache.dll" files are composition caches, told apart from plain assemblies by their double extension.
                string extension = file.EndsWith(".cache.dll", StringComparison.OrdinalIgnoreCase) ? ".cache.dll" : LongPath.GetExtension(file);
                if (!_pathsByExtension.TryGetValue(extension, out var paths))
                {
                    _pathsByExtension[extension] = paths = new List<string>();
                }
                paths.Add(file);
            }

            if (_settings.Recursive)
            {
                foreach (var subdirectory in LongPathDirectory.EnumerateDirectories(directory))
                {
                    AddDirectory(subdirectory);
                }
            }
        }

        /// <summary>
        /// Reads a manifest file; its file path is the one the manifest reports.
        /// </summary>
        internal static NIManifest ReadManifest(string manifestFilePath)
        {
            var manifest = new NIManifest();
            using (XmlReader reader = XmlReader.Create(manifestFilePath))
            {
                reader.MoveToContent();
                manifest.ReadXml(reader);
            }
            return manifest;
        }
    }
}
