using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The base of the envoy services that cache the signature of a callable item (its method call target), with the
    /// link to its help.
    /// </summary>
    public abstract class FunctionSignatureCacheService : BasicCacheService, IMethodCallTarget
    {
        private readonly HashSet<IDependencyTargetExportChanged> _observers = new HashSet<IDependencyTargetExportChanged>();

        /// <summary>Gets or sets the link to the item's help, or null.</summary>
        public string MoreHelpLink { get; set; }

        /// <inheritdoc />
        public abstract bool Initialized { get; }

        /// <inheritdoc />
        public abstract ValriTor Signature { get; }

        /// <inheritdoc />
        public abstract NationalInstruments.SourceModel.Persistence.RecursionSupport Recursion { get; }

        /// <inheritdoc />
        public Envoy QualifiedTarget => AssociatedEnvoy;

        /// <inheritdoc />
        public abstract Icon IconModel { get; }

        /// <inheritdoc />
        public abstract void Initialize(InitializationToken token, Action<IMethodCallTarget, Exception> initializeComplete);

        /// <inheritdoc />
        public abstract PlatformImage GetIcon(ViewElementTemplate viewTemplate);

        /// <summary>
        /// Initializes the cache (see <see cref="Initialize"/>): completes when it is done, faulted with its error.
        /// </summary>
        /// <param name="progressToken">The state of the initialization this is part of, or null.</param>
        /// <returns>The initialization.</returns>
        public Task InitializeAsync(InitializationToken progressToken)
        {
            var completion = new TaskCompletionSource<bool>();
            Initialize(progressToken, (target, error) =>
            {
                if (error != null)
                {
                    completion.TrySetException(error);
                }
                else
                {
                    completion.TrySetResult(true);
                }
            });
            return completion.Task;
        }

        /// <summary>
        /// Registers an observer of the cached signature (<see cref="SignalCacheSignatureChanged"/> tells it of a change).
        /// </summary>
        /// <param name="observer">The observer.</param>
        /// <param name="propertyNames">The properties it observes (the signature is the only one the cache tells of).</param>
        public void AddObserver(IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames)
        {
            lock (_observers)
            {
                _observers.Add(observer);
            }
        }

        /// <inheritdoc />
        public void RemoveObserver(IDependencyTargetExportChanged observer)
        {
            lock (_observers)
            {
                _observers.Remove(observer);
            }
        }

        /// <summary>
        /// Tells the observers that the cached signature changed.
        /// </summary>
        protected void SignalCacheSignatureChanged()
        {
            IDependencyTargetExportChanged[] observers;
            lock (_observers)
            {
                observers = _observers.ToArray();
            }
            var data = ExportsChangedData.CreateForPropertyChange(new[] { nameof(Signature) });
            foreach (var observer in observers)
            {
                observer.OnExportsChangedAsync(AssociatedEnvoy, data).IgnoreAwait();
            }
        }
    }
}
