using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Caches the ongoing operation banner alerts for an editor instance.
    /// </summary>
    [Export(typeof(OperationProgressAlertCache))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class OperationProgressAlertCache
    {
        /// <summary>
        /// Gets or sets the global composition host.
        /// </summary>
        [Import]
        // ReSharper disable once UnusedMember.Local
        private ICompositionHost Host { get; set; }

        /// <summary>
        /// Keyed by alert id, with at most one entry per id because RegisterOperation replaces
        /// rather than appends. Access is unsynchronized, so callers are expected to stay on one
        /// thread.
        /// </summary>
        private readonly List<(Guid id, OperationProgressInfo progressInfo)> _cache =
            new List<(Guid id, OperationProgressInfo progressInfo)>();

        /// <summary>
        /// Entries whose task has completed are skipped here but stay in the list until
        /// UnregisterOperation removes them.
        /// </summary>
        internal IEnumerable<(Guid id, OperationProgressInfo progressInfo)> InProgressOperations =>
            _cache.Where(x => !x.progressInfo.TrackingInfo.Task.IsCompleted);

        /// <summary>
        /// Registers an ongoing operation.
        /// </summary>
        /// <param name="alertId">The ID of the banner alert corresponding to the operation.</param>
        /// <param name="progressInfo">The ongoing operation's progress info.</param>
        public void RegisterOperation(Guid alertId, OperationProgressInfo progressInfo)
        {
            var item = (alertId, progressInfo);

            // Re-registering an existing alert id replaces its progress info in place, so no
            // duplicate entries build up for one alert.
            int existingIndex = _cache.FindIndex(item2 => item2.id == alertId);

            if (existingIndex < 0)
            {
                _cache.Add(item);
            }
            else
            {
                _cache[existingIndex] = item;
            }
        }

        /// <summary>
        /// Unregisters an ongoing operation.
        /// </summary>
        /// <param name="alertId">The ID of the banner alert corresponding to the operation.</param>
        public void UnregisterOperation(Guid alertId)
        {
            // Removing an id that is not present is a no-op. Guid.Empty can be registered and
            // removed like any other id.
            _cache.RemoveWhere(x => x.id == alertId);
        }
    }
}
