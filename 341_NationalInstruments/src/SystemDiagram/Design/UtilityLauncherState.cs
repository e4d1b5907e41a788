/*
 * Keeps a per-instance map from an identifier to an executable path, and wraps process start and
 * file-existence checks in virtual methods that a derived class can override. The export is
 * non-shared, so each importer gets its own instance and does not see paths registered through
 * another.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using NationalInstruments.Core.IO;

namespace NationalInstruments.SystemDiagram.Design
{
    [Export(typeof(UtilityLauncherState))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class UtilityLauncherState
    {
        public void AddPath(string uniqueID, string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Dictionary.Add throws if the identifier is already registered. Null or empty
                // paths are skipped, so ContainsPath stays false for those identifiers.
                _executablePaths.Add(uniqueID, path);
            }
        }

        public bool ContainsPath(string uniqueID)
        {
            return _executablePaths.ContainsKey(uniqueID);
        }
        
        public bool TryGetPath(string uniqueID, out string path)
        {
            return _executablePaths.TryGetValue(uniqueID, out path);
        }

        public virtual Process StartProcess(ProcessStartInfo startInfo)
        {
            return ExternalApplicationUtilities.StartProcess(startInfo);
        }

        public virtual bool ExecutableExists(string executablePath)
        {
            return LongPathFile.Exists(executablePath);
        }

        private readonly Dictionary<string, string> _executablePaths = new Dictionary<string, string>();
    }
}
