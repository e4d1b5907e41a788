using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.MocCommon;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Both methods are lazy iterators, so nothing is loaded until they are enumerated. Each one
    /// then loads the file synchronously through FileLoader.GetFile.
    /// </summary>
    public class DependencyWalker : IDependencyWalker
    {
        private readonly ICompositionHost _host;

        public DependencyWalker(ICompositionHost host)
        {
            _host = host;
        }

        public SystemDiagramFile SystemDiagramFile
        {
            get;
            set;
        }

        public SharedResourceCollectionFile TargetResourceFile
        {
            get;
            set;
        }

        /// <summary>
        /// Gets all the targeted calls for the specified path.
        /// </summary>
        /// <param name="filePath">The path for which to get targeted calls.</param>
        /// <returns>All of the targeted calls for a given file path.</returns>
        public IEnumerable<TargetedDependency> GetTargetedCalls(LVPath filePath)
        {

            // This blocks until the file is loaded, or returns the cached file.
            var file = FileLoader.GetFile(filePath, _host);

            if (file == null)
                yield break;

            // Callees are checked against the caller's major version, not their own.
            int versionNumber = (int)file.Version.Major;

            // Files that failed or were not loaded yield no dependencies.
            if (file.LoadResult == LoadResult.Success)
            {
                // Only yield called VIs if we're actually converting the VI.  If we're not supposed to convert the
                // file then we don't want to figure out anything about its dependencies.
                if (!filePath.ShouldBeConverted(file.QualifiedName, versionNumber, _host))
                {
                    yield break;
                }

                foreach (var dependency in file.DependencySet.TargetedDependencies)
                {
                    LVPath resolvedCallee;
                    // Only callees whose path resolves from this file and that should themselves
                    // be converted are yielded. Unresolved callees are dropped without a message.
                    if (file.TryResolvePath(dependency.LogicalPath, out resolvedCallee) && dependency.LogicalPath.ShouldBeConverted(dependency.QualifiedName, versionNumber, _host))
                    {
                        yield return dependency;
                    }
                }
            }
        }

        /// <summary>
        /// Gets any file dependencies for the file that should be scheduled.
        /// </summary>
        /// <param name="filePath">The path of the file to look for scheduled file dependencies in.</param>
        /// <returns>Any <see cref="ScheduledDependency" />s for the file located at path.</returns>
        public IEnumerable<ScheduledDependency> GetScheduledDependencies(LVPath filePath)
        {
            var file = FileLoader.GetFile(filePath, _host);

            if (file == null)
                yield break;

            int versionNumber = (int)file.Version.Major;

            if (file.LoadResult == LoadResult.Success)
            {
                // Only yield called VIs if we're actually converting the VI.  If we're not supposed to convert the
                // file then we don't want to figure out anything about its dependencies.
                if (!filePath.ShouldBeConverted(file.QualifiedName, versionNumber, _host))
                {
                    yield break;
                }

                // Unlike targeted calls, scheduled dependencies are not filtered by
                // ShouldBeConverted or by path resolution.
                foreach (var dependency in file.DependencySet.FileDependencies.OfType<ScheduledDependency>())
                {
                    yield return dependency;
                }
            }
        }
    }
}
