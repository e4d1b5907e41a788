using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The exports of a dependency target whose exports are known as soon as it is asked: initializing it sets up its
    /// exports once.
    /// </summary>
    public abstract class SimpleDependencyExportService : DependencyTargetExportService
    {
        private readonly Dictionary<object, KeyValuePair<Predicate<IDependencyTargetExport>, Action<IDependencyTargetExport>>> _fixups =
            new Dictionary<object, KeyValuePair<Predicate<IDependencyTargetExport>, Action<IDependencyTargetExport>>>();
        private bool _initialized;

        /// <inheritdoc />
        public override bool Initialized => _initialized;

        /// <inheritdoc />
        public override Task InitializeAsync(InitializationToken progressToken)
        {
            if (!_initialized)
            {
                InitExports();
                _initialized = true;
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override void RegisterFixupForFailedInitialization(object fixupRegistrant,
            Predicate<IDependencyTargetExport> canExecuteFixup, Action<IDependencyTargetExport> executeFixup)
        {
            // Initialization of these exports does not fail, so the fixups are only held until they are unregistered.
            _fixups[fixupRegistrant] = new KeyValuePair<Predicate<IDependencyTargetExport>, Action<IDependencyTargetExport>>(canExecuteFixup, executeFixup);
        }

        /// <inheritdoc />
        public override void UnregisterFixupForFailedInitialization(object fixupRegistrant)
        {
            _fixups.Remove(fixupRegistrant);
        }

        /// <summary>
        /// Sets up the exports.
        /// </summary>
        protected abstract void InitExports();
    }
}
