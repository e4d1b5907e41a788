/*
 * An envoy service factory, bound to live-system and system-diagram definitions, that builds a
 * per-envoy cache of hardware driver details. For each model content that has a hardware driver
 * service and is not in a remote system, the cache checks the driver packages it needs against the
 * locally installed packages and stores the result on the content as its HardwareDriverDetails
 * value. Every write goes through SafeTransactTopLevelAndDiscardAsync, which moves to the UI
 * thread and transacts only while a facade is set. Attaching subscribes to package changes and
 * either refreshes all contents or starts fetching the package list; detaching unsubscribes and
 * clears the facade. Remote targets are checked against the target's reported software, and those
 * results are not stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IHardwareDriverDetailsProvider))]
    [BindsToModelDefinitionType(LiveSystemDefinition.ModelDefinitionTypeString)]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [BindOnLoaded]
    internal class HardwareDriverDataCacheFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // The package manager may be absent; the cache then skips event handling, and
            // FindLocalDriverDetailsAsync reports status None.
            var packageManager = Host.GetSharedExportedValueOrDefault<PackageManagerWrapper>();
            var activityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
            // Only this scheduler's cancellation token is used, and it is passed to every
            // installed-package retrieval.
            var scheduler = Host.GetSharedExportedValue<TaskSchedulerManager>()
                .Manager.GetTaskScheduler(AsyncTaskPriorityToken.WorkerNormal, "CreateService");
            return new HardwareDriverDataCache(packageManager, activityManager, scheduler.CancellationToken);
        }

        // === HardwareDriverDataCache ==================================================

        private class HardwareDriverDataCache : EnvoyService, IHardwareDriverDetailsProvider
        {
            private readonly PackageManagerWrapper _packageManager;
            private readonly IScheduledActivityManager _activityManager;
            private readonly CancellationToken _cancellationToken;
            /// <summary>
            /// Set on attach and cleared on detach; it is also null when the envoy's definition is
            /// not a SystemDiagramDefinition, and every transaction checks it first.
            /// </summary>
            private IFacade _facade;

            public HardwareDriverDataCache(
                PackageManagerWrapper packageManager,
                IScheduledActivityManager activityManager,
                CancellationToken cancellationToken)
            {
                _packageManager = packageManager;
                _activityManager = activityManager;
                _cancellationToken = cancellationToken;
            }

            // === EnvoyService ==================================================

            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);

                // The as-cast gives a null facade for other definition types, so later
                // transactions do nothing.
                _facade = (associatedEnvoy.ReferenceDefinition as SystemDiagramDefinition)?.SystemModelFacade;

                if (_packageManager == null)
                {
                    return;
                }

                // handle events
                _packageManager.InstalledPackagesChanged += OnInstalledPackagesChanged;

                // When the package list is already known, every content is refreshed now;
                // otherwise retrieval is started without waiting for it.
                if (_packageManager.InstalledPackagesAreKnown)
                {
                    // we already have the list of installed packages, update the driver details now
                    SafeTransactTopLevelAndDiscardAsync(UpdateDriverDetailsForAllContents).IgnoreAwait();
                }
                else
                {
                    // start retrieving the list of installed packages
                    _packageManager.RetrieveAllInstalledPackagesAsync(_cancellationToken).IgnoreAwait();
                }
            }

            protected override void OnDetaching(Envoy associatedEnvoy)
            {
                // reset state
                _facade = null;

                // The same null check as in OnAttached, since the handler was never added without
                // a package manager.
                if (_packageManager != null)
                {
                    _packageManager.InstalledPackagesChanged -= OnInstalledPackagesChanged;
                }

                base.OnDetaching(associatedEnvoy);
            }

            // === Private Methods ==================================================

            private void OnInstalledPackagesChanged(object sender, EventArgs args)
            {
                SafeTransactTopLevelAndDiscardAsync(UpdateDriverDetailsForAllContents).IgnoreAwait();
            }

            private void UpdateDriverDetailsForAllContents()
            {
                // A stored error message means the last query failed, so the existing values are
                // left untouched.
                if (_packageManager.CachedQueryInstalledPackagesErrorMessage != null)
                {
                    // we tried to retrieve the list of installed packages but failed.
                    // Don't update the driver detail in this case since it might be wrong.
                    return;
                }

                // The list is already known here, so reading the retrieval result at once does not
                // wait; when it is not known, every relevant content is reset to its catalog value
                // instead.
                var packages = _packageManager.InstalledPackagesAreKnown
                    ? _packageManager.RetrieveAllInstalledPackagesAsync(_cancellationToken).GetImmediateResult()
                    : null;
                // Walks the whole tree from the facade's root, keeping local contents that have a
                // driver service.
                var relevantContents = ((ISystemModelContent)_facade.RootTree).SelfAndDescendantContent
                    .Where(DriverDetailsAreRelevant);
                foreach (var content in relevantContents)
                {
                    if (packages != null)
                    {
                        var details = GetDriverDetails(content, packages);
                        _facade.SetValue(content, SystemDiagramSymbols.HardwareDriverDetails, details);
                    }
                    else
                    {
                        _facade.ResetToCatalogValue(content, SystemDiagramSymbols.HardwareDriverDetails);
                    }
                }

                // Command states are requeried because the driver details they may depend on have
                // just changed.
                CommandExtensions.InvalidateRequerySuggested();
            }

            /// <summary>
            /// The effective platform is always the current machine's, whatever the content.
            /// </summary>
            public bool DriverDetailsAreRelevant(ISystemModelContent content, out PlatformSupportType effectiveType)
            {
                // Details of a part are those of the host it is used from: this machine's operating system.
                effectiveType = PlatformSupportTypeUtilities.Current;
                return DriverDetailsAreRelevant(content);
            }

            public bool DriverDetailsAreRelevant(ISystemModelContent content)
            {
                // No need to show package status info for parts in a remote system
                if (DiagramDiscoveryUtilities.IsInRemoteSystem(content))
                {
                    return false;
                }
                else
                {
                    // Only show the package status info if it has a driver service
                    return content.QueryService<IHardwareDriverService>().Any();
                }
            }

            public RequiredSoftwareStatus GetDriverStatus(ISystemModelContent content)
            {
                // A true DriverNotInstalled value returns NotInstalled at once; false or missing
                // falls through to the driver details.
                if (content.TryGetValue(DiscoverySymbols.DriverNotInstalled, out bool symbolValue))
                {
                    if (symbolValue)
                    {
                        return RequiredSoftwareStatus.NotInstalled;
                    }
                }

                // This does not wait. A cached value or a missing package manager completes the
                // task at once; otherwise None is returned now, and the task goes on to store the
                // details later.
                var detailsTask = FindLocalDriverDetailsAsync(content);

                return detailsTask.IsCompleted
                    ? detailsTask.Result.Status
                    : RequiredSoftwareStatus.None;
            }

            public async Task<HardwareDriverDetails> FindLocalDriverDetailsAsync(ISystemModelContent content)
            {
                // A value already stored on the content is returned without querying packages.
                if (content.TryGetValue(SystemDiagramSymbols.HardwareDriverDetails, out HardwareDriverDetails details))
                {
                    return details;
                }

                if (_packageManager == null)
                {
                    return new HardwareDriverDetails(RequiredSoftwareStatus.None);
                }

                var packages = await _packageManager.RetrieveAllInstalledPackagesAsync(_cancellationToken);

                // A failed query gives QueryFailed with a localized lead-in plus the manager's
                // error text, and this result is not stored on the content.
                if (_packageManager.CachedQueryInstalledPackagesErrorMessage != null)
                {
                    var message = new[]
                    {
                        Restricted.SystemDesigner.Resources.LocalizedStrings.QueryInstalledPackagesFailure,
                        _packageManager.CachedQueryInstalledPackagesErrorMessage
                    };
                    return new HardwareDriverDetails(RequiredSoftwareStatus.QueryFailed, message);
                }

                details = GetDriverDetails(content, packages);

                // The result is stored only if the content is still rooted after the awaits,
                // because it may have been removed in the meantime.
                await SafeTransactTopLevelAndDiscardAsync( () =>
                {
                    if (content.IsRooted())
                    {
                        _facade.SetValue(content, SystemDiagramSymbols.HardwareDriverDetails, details);
                    }
                });

                return details;
            }

            /// <summary>
            /// The part's driver packages for a remote target, checked against the software the target's system
            /// controller reports installed; null where the part's system is not a remote target or its installed
            /// software is not known (yet).
            /// </summary>
            public RequiredSoftwareDetails FindRemoteDriverDetails(ISystemModelContent content)
            {
                var discoveryContent = DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(content);
                var hardwareDriverService = content.QueryService<IHardwareDriverService>().FirstOrDefault();
                // Null when there is no driver service, when the discovery content is detached, or
                // when it is not in a remote system.
                if (hardwareDriverService == null || !discoveryContent.IsRooted() || !DiagramDiscoveryUtilities.IsInRemoteSystem(discoveryContent))
                {
                    return null;
                }
                var host = discoveryContent.Curator.Host;
                var persistentSystemId = DiscoveryUtilities.GetPersistentSystemIdForContentOrAncestor(discoveryContent);
                // Also null when the target's platform has no remote-target support or its
                // installed-software query has not completed.
                if (!host.GetPlatformType(persistentSystemId).SupportsRemoteTarget()
                    || host.GetInstalledSoftwareStatus(persistentSystemId) != InstalledSoftwareQueryStatus.Completed)
                {
                    return null;
                }

                // Only associated packages that support a remote target are checked.
                var remotePackages = GetAssociatedDriverPackages(content, hardwareDriverService)
                    .Where(p => p.SupportedPlatforms.SupportsRemoteTarget());
                // No support strings are given; the installed list is the set of packages the
                // target reports.
                var pkgManager = new HardwareDriverPackageManager(Enumerable.Empty<string>(), DiscoveryUtilities.GetPackagesInstalledOnSystem(discoveryContent).Values);
                pkgManager.AddAdditionalPackages(remotePackages);
                // Materialized so that the message overrides change the same detail objects handed
                // to RequiredSoftwareDetails.
                var packageDetails = pkgManager.GetPackageDetails().ToList();
                OverrideMessages(packageDetails, m => OverrideMessageWithDefault(content, hardwareDriverService, m));
                return new RequiredSoftwareDetails(packageDetails);
            }

            private async Task SafeTransactTopLevelAndDiscardAsync(Action action)
            {
                // Transactions must run on the UI thread, so every model write is marshalled there
                // first; the yield lets a transaction open on that thread (an attach inside one) end before this one
                // begins, as the write lock manager's top-level transactions do.
                await Task.Yield();
                await _activityManager.ContinueOnUI($"SafeTransactTopLevelAndDiscardAsync");

                // If _facade is null (two-way caused the DDR to be freed before the transaction
                // could run), don't even bother with the transaction.
                _facade?.TransactionManager.TransactTopLevelAndDiscard("Updating driver details", () =>
                {
                    // Checked again inside the delegate because detaching can clear the facade
                    // between the outer check and the point where the transaction runs the action.
                    if (_facade != null)
                    {
                        action();
                    }
                });
            }

            private HardwareDriverDetails GetDriverDetails(ISystemModelContent content,
                IEnumerable<Package> installedPackages)
            {
                // Only the first driver service is consulted; without one the status is None.
                var hardwareDriverService = content.QueryService<IHardwareDriverService>().FirstOrDefault();
                if (hardwareDriverService == null)
                {
                    return new HardwareDriverDetails(RequiredSoftwareStatus.None);
                }

                // The support strings come from the content and, with the installed packages, seed
                // the package manager before the associated packages are added.
                var supportStrings = PackageManagementUtilities.GetHardwareSupportStrings(content);

                var pkgManager = new HardwareDriverPackageManager(supportStrings, installedPackages);
                pkgManager.AddAdditionalPackages(GetAssociatedDriverPackages(content, hardwareDriverService));

                var packageDetails = pkgManager.GetPackageDetails();

                OverrideMessages(packageDetails, m => OverrideMessageWithDefault(content, hardwareDriverService, m));

                return new HardwareDriverDetails(packageDetails, installedPackages);
            }

            private static IEnumerable<HardwareDriverPackageInfo> GetAssociatedDriverPackages(
                ISystemModelContent content, IHardwareDriverService hardwareDriverService)
            {
                var associatedInfos = hardwareDriverService?.GetAssociatedDriverPackages(content);
                // A null service or a null result both become an empty sequence.
                return associatedInfos ?? Enumerable.Empty<HardwareDriverPackageInfo>();
            }

            private static void OverrideMessages(
                IEnumerable<RequiredSoftwarePackageDetails> packageDetails,
                Func<string, string> overrideMessageFunc)
            {
                foreach (var packageDetail in packageDetails)
                {
                    OverrideMessage(packageDetail, overrideMessageFunc);
                }
            }

            private static void OverrideMessage(RequiredSoftwarePackageDetails packageDetail,
                Func<string, string> overrideMessageFunc)
            {
                if (ShouldTryToOverrideMessage(packageDetail.Status))
                {
                    packageDetail.Message = overrideMessageFunc.Invoke(packageDetail.Message);
                }
            }

            private static bool ShouldTryToOverrideMessage(RequiredSoftwareStatus status)
            {
                // Every status except Installed gets a chance at a custom message.
                return !(status == RequiredSoftwareStatus.Installed);
            }

            private static string OverrideMessageWithDefault(ISystemModelContent content,
                IHardwareDriverService hardwareDriverService, string defaultMessage)
            {
                // The service may supply its own message for a missing support package; otherwise
                // the package manager's message is kept.
                return hardwareDriverService.OverrideMessageForMissingSupportPackage(content, out var customMessage)
                    ? customMessage
                    : defaultMessage;
            }
        }
    }
}
