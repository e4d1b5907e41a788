using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Contains extensions for the <see cref="ISystemFilterManager"/> type.
    /// </summary>
    internal static class SystemFilterManagerExtensions
    {
        /// <summary>
        /// Gets the local system option from the available system filters.
        /// </summary>
        public static SystemFilterOption GetLocalSystem(this ISystemFilterManager manager)
        {
            // This returns null if no entry has Id "localhost". The manager always lists a local
            // entry, so that case only arises for other implementations.
            return manager.AvailableSystemFilters.FirstOrDefault(s => s.IsLocalSystem);
        }

        /// <summary>
        /// Ensures a system with the given persistent ID is available and selected on the provided
        /// filter manager, or else throws if such a system cannot be found or selected.
        /// </summary>
        public static async Task EnsureSystemSelectedAsync(this ISystemFilterManager systemFilterManger, string persistentSystemId, ITransactionManager transactionManager, CancellationToken token = default)
        {
            // If the requested system is already selected, the method returns at once without
            // touching the list or any events.
            if (systemFilterManger.SelectedSystemFilter?.Id != persistentSystemId)
            {
                var completionSource = new NITaskCompletionSource<bool>(nameof(EnsureSystemSelectedAsync));

                // The handler is subscribed before the first lookup, so an entry added between the
                // lookup and the wait still completes the task.
                systemFilterManger.AvailableSystemFilters.CollectionChanged += UpdateDeploymentTargetSystemChanged;

                void UpdateDeploymentTargetSystemChanged(object sender, NotifyCollectionChangedEventArgs arguments)
                {
                    var newSystems = (arguments.NewItems ?? Array.Empty<SystemFilterOption>()).Cast<SystemFilterOption>();
                    if (newSystems.Any(x => x.Id == persistentSystemId))
                    {
                        completionSource.TrySetResult(true);
                    }
                }

                using (new DisposeAction(() => systemFilterManger.AvailableSystemFilters.CollectionChanged -= UpdateDeploymentTargetSystemChanged))
                {
                    var systemFilter = systemFilterManger.AvailableSystemFilters.FirstOrDefault(s => s.Id == persistentSystemId);

                    // Do not begin a discovery here. Only consider pre-registered systems.
                    if (systemFilter is null)
                    {
                        // This waits with no timeout until the system appears or the token is
                        // cancelled. Cancellation throws; otherwise the code falls through to the
                        // lookup.
                        await Task.WhenAny(completionSource.Task, Task.Delay(Timeout.Infinite, token));
                        token.ThrowIfCancellationRequested();
                        systemFilter = systemFilterManger.AvailableSystemFilters.FirstOrDefault(s => s.Id == persistentSystemId);
                    }

                    // If the system is still missing, the method throws.
                    if (systemFilter is not null)
                    {
                        await systemFilterManger.SetSelectedSystemFilterAsync(systemFilter);
                    }
                    else
                    {
                        throw new InvalidOperationException("The requested system is not available.");
                    }
                }
            }
        }
    }
}
