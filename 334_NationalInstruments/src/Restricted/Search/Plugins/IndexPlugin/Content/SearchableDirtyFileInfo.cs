using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.Logging;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The files of the open project whose index is out of date: the envoy services of the search (the file status
    /// service and the project's envoy service) record the files loaded, modified, renamed and deleted, and each project
    /// content index plug-in takes the files recorded since it last looked.
    /// </summary>
    [Export(typeof(SearchableDirtyFileInfo))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SearchableDirtyFileInfo
    {
        private readonly object _lock = new object();
        private readonly List<NameAndDirtyFileStatus> _dirtyFiles = new List<NameAndDirtyFileStatus>();
        private readonly Dictionary<object, int> _readPositions = new Dictionary<object, int>();

        /// <summary>
        /// Records that the model of an envoy was loaded.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="reason">Why, for the log.</param>
        public void AddDirtyEnvoyAsLoaded(Envoy envoy, string reason)
        {
            Add(envoy, DirtyFileStatus.Loaded, reason);
        }

        /// <summary>
        /// Records that an envoy was added or modified (its model changed or was saved, or it was renamed).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="reason">Why, for the log.</param>
        public void AddDirtyEnvoyAsModified(Envoy envoy, string reason)
        {
            Add(envoy, DirtyFileStatus.AddedOrModified, reason);
        }

        /// <summary>
        /// Records that an envoy was removed from the project.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="reason">Why, for the log.</param>
        public void AddDirtyEnvoyAsDeleted(Envoy envoy, string reason)
        {
            Add(envoy, DirtyFileStatus.Removed, reason);
        }

        /// <summary>
        /// Takes the files recorded since <paramref name="consumer"/> last took them, one entry a file with its latest
        /// status.
        /// </summary>
        /// <param name="consumer">The index plug-in taking them.</param>
        /// <returns>The dirty files.</returns>
        public IList<NameAndDirtyFileStatus> TakeDirtyFiles(object consumer)
        {
            lock (_lock)
            {
                int position;
                _readPositions.TryGetValue(consumer, out position);
                var taken = _dirtyFiles.Skip(position)
                    .GroupBy(file => file.Name)
                    .Select(files => files.Last())
                    .ToList();
                _readPositions[consumer] = _dirtyFiles.Count;
                return taken;
            }
        }

        /// <summary>
        /// Forgets every file recorded (the project closed).
        /// </summary>
        public void ClearInformation()
        {
            lock (_lock)
            {
                _dirtyFiles.Clear();
                _readPositions.Clear();
            }
        }

        private void Add(Envoy envoy, DirtyFileStatus status, string reason)
        {
            var name = envoy.MakeAbsoluteQualifiedName();
            SearchEventSource.Log.MarkEnvoyDirty(name, reason);
            lock (_lock)
            {
                _dirtyFiles.Add(new NameAndDirtyFileStatus(name, status));
            }
        }
    }
}
