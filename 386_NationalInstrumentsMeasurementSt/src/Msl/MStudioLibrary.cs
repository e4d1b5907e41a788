/*
 * Finds .msl files in the given directories and turns each one into a DotNETComponent through
 * XmlSerializer. Each component is paired with the .dll of the same name beside it, and target
 * framework versions are then resolved through AssemblyMetadataResolver. Results are cached in a
 * static list for the life of the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace NationalInstruments.MeasurementStudio.Msl
{
    /// <summary>
    /// This class is responsible for the routine processing of MSL files. 
    /// It searches for MSL files and deserializes them into component descriptions.
    /// </summary>
    public class MStudioLibrary
    {
        #region Internal Methods

        private const char WildCard = '*';

        private const string MSLExtension = ".msl";

        /// <summary>
        /// Search the file system for msl files
        /// </summary>
        /// <returns>List of msl files.</returns>
        public static List<string> Search(IEnumerable<string> paths)
        {
            var mslPaths = new List<string>();

            foreach (var path in paths)
            {
                // GetFiles searches only the top directory and throws if the directory does not
                // exist.
                mslPaths.AddRange(Directory.GetFiles(path, "*.msl"));
            }

            return mslPaths.Distinct().ToList();
        }

        // ReSharper disable once InconsistentNaming
        private static List<DotNETComponent> _dotNETComponents = new List<DotNETComponent>();

        // ReSharper disable once InconsistentNaming
        public static List<DotNETComponent> Deserialize(IEnumerable<string> paths)
        {
            if (paths == null)
            {
                return new List<DotNETComponent>();
            }

            // Once any component has been loaded, later calls return the same cached list and
            // ignore paths. If every file failed, the list stays empty and the next call tries
            // again.
            if(_dotNETComponents.Count > 0)
            {
              return _dotNETComponents;
            }

            foreach (var path in paths)
            {
                using (var iFile = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    var xmlSerializer = new XmlSerializer(typeof(DotNETComponent));

                    try
                    {
                        var component = xmlSerializer.Deserialize(iFile) as DotNETComponent;

                        if (component != null)
                        {
                            component.MslPath = path;
                            // For example, "C:\Lib\Foo.msl" gives "C:\Lib\Foo.dll".
                            component.Assembly.Path = Path.ChangeExtension(path, ".dll");
                            // Throws if the .dll is missing or unreadable. The catch below then
                            // skips that component, so it is never added.
                            component.Assembly.AssemblyName = AssemblyName.GetAssemblyName(component.Assembly.Path);
                            _dotNETComponents.Add(component);
                        }
                    }
                    catch
                    {
                        // Suppress invalid MSL files.
                    }
                }
            }

            // Metadata is resolved only on the call that fills the cache.
            AssemblyMetadataResolver.ProcessAssemblyMetadata(_dotNETComponents);

            return _dotNETComponents;
        }
        #endregion
    }
}
