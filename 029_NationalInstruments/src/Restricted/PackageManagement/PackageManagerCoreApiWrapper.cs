/*
 * Runs package manager core requests as awaitable tasks under a process-wide, single-slot critical
 * section. Each operation goes through RunBackgroundOperationAsync, which schedules a named
 * background activity, takes the semaphore, opens a session and runs a delegate. Most delegates
 * call WaitForPackageManagerRequestAsync, which starts one request and maps its completion event
 * to a result, a PackageManagerExecutionException or a cancellation. Query methods subscribe to
 * events on the session, collect what arrives into a list and convert it after the operation ends.
 * Deployment export and source-feed location follow the same path, the latter trying locator
 * strategies in a fixed order.
 */
namespace NationalInstruments.Restricted.PackageManagement
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Core.IO;
    using NationalInstruments.PackageManagement;
    using NationalInstruments.PackageManagement.Core;
    using NationalInstruments.PackageManagement.Deployment;
    using NationalInstruments.PackageManagement.Resources;
    using NationalInstruments.PackageManagement.Store;
    using RestrictedFeatureToggles = NationalInstruments.Restricted.FeatureToggles.PackageManagementFeatureToggles;

    /// <summary>
    /// Exported under three contracts with a shared creation policy, so importers in one container
    /// get one instance; the semaphore below is static, so serialization also reaches across
    /// instances.
    /// </summary>
    [Export(typeof(IPackageManagerExclusiveAccess))]
    [Export(typeof(IPackageManagerCoreApiWrapper))]
    [Export(typeof(PackageManagerCoreApiWrapper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class PackageManagerCoreApiWrapper : Disposable, IPackageManagerCoreApiWrapper, IPackageManagerExclusiveAccess
    {
        /// <summary>
        /// Single slot, so at most one session operation holds it at a time in the process.
        /// SemaphoreSlim is not reentrant, so code that already holds it and waits again blocks on
        /// itself.
        /// </summary>
        private static readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Owner recorded by OwnsCriticalSection, either the host or a task scheduler, paired with
        /// the stack trace taken when ownership was set; null while no owner is recorded.
        /// </summary>
        private Tuple<Object, System.Diagnostics.StackTrace> _mutexOwner;

        /// <summary>
        /// Completion source of the request currently awaited by WaitForPackageManagerRequestAsync.
        /// There is one per instance, so it depends on the critical section letting only one
        /// request be awaited at a time; it is reset to null after each wait.
        /// </summary>
        private TaskCompletionSource<NIPkgResult> _activeRequestTaskCompletionSource;

        /// <summary>
        /// Tried in list order by LocateSourceFeedsAsync.
        /// </summary>
        private readonly List<IPackageLocatorStrategy> _packageLocatorStrategies = new List<IPackageLocatorStrategy>();

        [ImportingConstructor]
        public PackageManagerCoreApiWrapper(ICompositionHost host)
        {
            Host = host;

            // Order matters.
            _packageLocatorStrategies.Add(new PackageFromAvailableStrategy());
            // LocateSourceFeedsAsync stops at the first strategy that yields any feed, so the
            // media-only original-source lookup runs before the store, and the unrestricted
            // original-source lookup runs only after the store found nothing.
            _packageLocatorStrategies.Add(new PackageFromOriginalSourceStrategy(isMediaOnly: true));
            _packageLocatorStrategies.Add(new PackageFromStoreStrategy());
            _packageLocatorStrategies.Add(new PackageFromOriginalSourceStrategy(isMediaOnly: false));
        }

        private ICompositionHost Host { get; }

        public async Task<IEnumerable<Package>> QueryInstalledPackagesAsync(CancellationToken cancellationToken)
        {
            // The handler is attached before the request starts, so metadata raised while it runs
            // is captured; the list is read only after the whole background operation, session
            // disposal included, has completed.
            var installedPackages = new List<PackageMetadata>();
            await RunBackgroundOperationAsync(packageManager =>
            {
                packageManager.InstalledPackageMetadataAvailable += (sender, args) => installedPackages.Add(args.PackageMetadata);

                return WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.GetInstalledPackages(NIPkgTransactionFlag.Default),
                    cancellationToken);
            })
            .ConfigureAwait(false);

            return PackageConverter.ToPackages(installedPackages);
        }

        public async Task<IEnumerable<Package>> QueryAvailablePackagesAsync(CancellationToken cancellationToken)
        {
            // Same collect-then-convert pattern as QueryInstalledPackagesAsync, with a null name
            // list passed to GetAvailablePackages.
            var packages = new List<PackageMetadata>();
            await RunBackgroundOperationAsync(packageManager =>
            {
                packageManager.PackageMetadataAvailable += (sender, args) => packages.Add(args.PackageMetadata);

                return WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.GetAvailablePackages(packageNames: null, flags: NIPkgTransactionFlag.Default),
                    cancellationToken);
            })
            .ConfigureAwait(false);

            return PackageConverter.ToPackages(packages);
        }

        public async Task<IEnumerable<Package>> QueryPackagesFromFeedsAsync(IEnumerable<string> feedDirectories, CancellationToken cancellationToken)
        {
            // Collects metadata raised for packages found in the given feed directories;
            // feedDirectories is not checked here and is passed through as given.
            var packages = new List<PackageMetadata>();
            await RunBackgroundOperationAsync(packageManager =>
            {
                packageManager.PackageMetadataAvailable += (sender, args) => packages.Add(args.PackageMetadata);

                return WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.GetPackagesFromFeed(feedDirectories, NIPkgTransactionFlag.Default),
                    cancellationToken);
            })
            .ConfigureAwait(false);

            return PackageConverter.ToPackages(packages);
        }

        public async Task<IEnumerable<Package>> QueryPackageDependenciesAsync(
            IEnumerable<string> packageNames,
            CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNullOrContainsNull(packageNames, nameof(packageNames));

            // Each transaction info raised while dependencies are resolved contributes its target
            // package, so the result lists the packages in the order the transactions report them.
            var dependencies = new List<PackageMetadata>();
            await RunBackgroundOperationAsync(packageManager =>
            {
                packageManager.PackageTransactionInfoAvailable += (sender, args) => dependencies.Add(args.TransactionInfo.TargetPackage);

                return WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.ListDependencies(
                        packageNames,
                        hiddenPackages: default,
                        ignoreImplicitlyInstalledPackages: default,
                        bitnessFilter: default,
                        flags: NIPkgTransactionFlag.ResolseForDownload),
                    cancellationToken);
            })
            .ConfigureAwait(false);

            return PackageConverter.ToPackages(dependencies);
        }

        public async Task<IEnumerable<Package>> QueryWhatProvidesAsync(string provides, CancellationToken cancellationToken)
        {
            // A null or empty name is rejected synchronously, before any background work is
            // scheduled.
            Verifier.VerifyArgumentIsNotNullOrEmpty(provides, nameof(provides));
            var providers = new List<PackageMetadata>();
            await RunBackgroundOperationAsync(packageManager =>
            {
                packageManager.PackageMetadataAvailable += (sender, args) => providers.Add(args.PackageMetadata);

                return WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.GetProviders(
                        provides: provides,
                        flags: NIPkgTransactionFlag.ResolseForDownload),
                    cancellationToken);
            })
            .ConfigureAwait(false);

            return PackageConverter.ToPackages(providers);
        }

        public async Task<IEnumerable<FeedConfiguration>> QueryFeedConfigurationsAsync(CancellationToken cancellationToken)
        {
            var feedConfigurations = new List<FeedConfiguration>();
            await RunBackgroundOperationAsync(packageManager =>
            {
                // Each raised configuration is wrapped directly, without going through
                // PackageConverter.
                packageManager.FeedConfigurationAvailable += (sender, args) => feedConfigurations.Add(
                        new FeedConfiguration(args.FeedConfiguration));

                return WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.GetFeedConfigurations(),
                    cancellationToken);
            })
            .ConfigureAwait(false);

            return feedConfigurations;
        }

        public Task PackPackageAsync(
            string packageStageDirectory,
            string destinationDirectory,
            CancellationToken cancellationToken)
        {
            // Arguments are validated synchronously, so a null or empty directory throws at the
            // call instead of through the returned task; an empty string goes as the third
            // PackPackage argument.
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageStageDirectory, nameof(packageStageDirectory));
            Verifier.VerifyArgumentIsNotNullOrEmpty(destinationDirectory, nameof(destinationDirectory));
            return RunBackgroundOperationAsync(
                packageManager => WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.PackPackage(
                        packageStageDirectory,
                        destinationDirectory,
                        string.Empty,
                        NIPkgTransactionFlag.Default),
                    cancellationToken));
        }

        internal Task InstallPackagesAsync(
            IEnumerable<string> packageNames,
            bool acceptLicenses = false)
        {
            Verifier.VerifyArgumentIsNotNullOrContainsNull(packageNames, nameof(packageNames));
            // Uses CancellationToken.None, so an install cannot be cancelled through this wrapper
            // once it is scheduled; acceptLicenses selects AcceptEULA instead of Default.
            return RunBackgroundOperationAsync(
                packageManager => WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.InstallPackages(
                        packageNames,
                        acceptLicenses ? NIPkgTransactionFlag.AcceptEULA : NIPkgTransactionFlag.Default),
                    CancellationToken.None));
        }

        public Task CreateFeedAsync(
            string feedDirectory,
            CancellationToken cancellationToken)
        {
            // An already cancelled token throws here, before the directory is validated or any
            // work is scheduled; CreateFeedCoreAsync itself skips this check.
            cancellationToken.ThrowIfCancellationRequested();

            return CreateFeedCoreAsync(feedDirectory, cancellationToken);
        }

        internal Task CreateFeedCoreAsync(
            string feedDirectory,
            CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(feedDirectory, nameof(feedDirectory));
            return RunBackgroundOperationAsync(
                packageManager => WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.CreateFeed(
                        feedDirectory,
                        NIPkgTransactionFlag.Default),
                    cancellationToken));
        }

        public Task AddPackagesToFeedAsync(
            string feedDirectory,
            IEnumerable<string> packagePaths,
            CancellationToken cancellationToken)
        {
            // Same early cancellation check as CreateFeedAsync; the core method validates only
            // feedDirectory and passes packagePaths through as given.
            cancellationToken.ThrowIfCancellationRequested();

            return AddPackagesToFeedCoreAsync(feedDirectory, packagePaths, cancellationToken);
        }

        internal Task AddPackagesToFeedCoreAsync(
            string feedDirectory,
            IEnumerable<string> packagePaths,
            CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(feedDirectory, nameof(feedDirectory));
            return RunBackgroundOperationAsync(
                packageManager => WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.AddPackagesToFeed(
                        feedDirectory,
                        packagePaths,
                        NIPkgTransactionFlag.Default),
                    cancellationToken));
        }

        internal Task RemovePackagesFromFeedAsync(FeedConfiguration feed, IEnumerable<string> packagePaths, CancellationToken cancellationToken)
        {
            // feed.Uri is read inside the background delegate, so it is evaluated only when the
            // operation runs under the critical section, not at the call.
            return RunBackgroundOperationAsync(
                packageManager => WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.RemovePackagesFromFeed(
                        feed.Uri,
                        packagePaths,
                        NIPkgTransactionFlag.Default),
                    cancellationToken));
        }

        public async Task<FeedConfiguration> RegisterFeedAsync(string feedDirectory, string feedName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(feedDirectory, nameof(feedDirectory));
            Verifier.VerifyArgumentIsNotNullOrEmpty(feedName, nameof(feedName));
            await RunBackgroundOperationAsync(
                packageManager => WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.AddFeedConfiguration(
                        feedDirectory,
                        feedName,
                        NIPkgTransactionFlag.Default),
                    CancellationToken.None))
                .ConfigureAwait(false);

            // The returned configuration is built from the arguments, not read back from the
            // package manager after registration.
            return new FeedConfiguration(feedName, feedDirectory);
        }

        internal Task UpdateFeedAsync(string feedName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(feedName, nameof(feedName));
            // Refreshes one named feed and runs without a cancellation token.
            return RunBackgroundOperationAsync(
                packageManager => WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.UpdateFeed(
                        feedName,
                        NIPkgTransactionFlag.Default),
                    CancellationToken.None));
        }

        public Task UpdateFeedsAsync(CancellationToken cancellationToken)
        {
            return RunBackgroundOperationAsync(
                packageManager => WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.UpdateFeed(default(IEnumerable<string>), NIPkgTransactionFlag.Default),
                    cancellationToken));
        }

        public Task UnregisterFeedAsync(string feedName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(feedName, nameof(feedName));
            // Removes the feed configuration by name; it cannot be cancelled once scheduled.
            return RunBackgroundOperationAsync(
                packageManager => WaitForPackageManagerRequestAsync(
                    packageManager,
                    pm => pm.RemoveFeedConfiguration(
                        feedName,
                        NIPkgTransactionFlag.Default),
                    CancellationToken.None));
        }

        public Task CreateDeploymentAsync(
            Package basePackage,
            IEnumerable<string> packageFilePaths,
            IEnumerable<Package> availablePackages,
            string exportSuiteDirectory,
            PackageDeploymentCreationOptions deploymentCreationOptions,
            CancellationToken cancellationToken)
        {
            // Every argument is used inside the background delegate, so even the output type check
            // fails through the returned task rather than at the call.
            return RunBackgroundOperationAsync(
                async packageManager =>
                {
                    try
                    {
                        SourceOutputType outputType;

                        switch (deploymentCreationOptions.OutputType)
                        {
                            case DeploymentOutputType.SelfContained:
                                outputType = SourceOutputType.SelfContained;
                                break;

                            case DeploymentOutputType.Partial:
                                outputType = SourceOutputType.Partial;
                                break;

                            case DeploymentOutputType.AbsolutePartial:
                                outputType = SourceOutputType.AbsolutePartial;
                                break;

                            default:
                                throw new ArgumentOutOfRangeException(nameof(deploymentCreationOptions));
                        }

                        // The cast in the next loop holds because only inline sources are in the
                        // list at this point; available-package sources are appended afterwards.
                        var sources = packageFilePaths.Select(basePackageFilePath => new InlinePackageDependenciesSource(basePackageFilePath, packageManager, outputType) { InstalledDependenciesOnly = true })
                            .ToList<DeploymentSource>();

                        foreach (var inlinePackageDependenciesSource in sources.Cast<InlinePackageDependenciesSource>())
                        {
                            // Each inline source gets every other inline source as a dependency
                            // handler: for paths A, B and C, A gets B and C, B gets A and C, and C
                            // gets A and B.
                            inlinePackageDependenciesSource.SourceDependenciesHandler.Add(sources.OfType<InlinePackageDependenciesSource>().Where(s => s != inlinePackageDependenciesSource));
                        }

                        foreach (var availablePackage in availablePackages)
                        {
                            // Architecture defaults to windows_x64 and is replaced by the first
                            // value of an Architecture attribute when the package has one; a null
                            // version becomes an empty string.
                            var architecture = "windows_x64";

                            if (availablePackage.Attributes.ContainsKey("Architecture"))
                            {
                                architecture = availablePackage.Attributes["Architecture"].First();
                            }

                            var packageId = new PackageId(
                                availablePackage.PackageName,
                                availablePackage.PackageVersion?.ToString() ?? String.Empty,
                                architecture);

                            sources.Add(
                                new AvailablePackageDependenciesSource(packageId, outputType));
                        }

                        // The base package id always uses windows_x64, whatever the base package's
                        // attributes hold.
                        var basePackageId = new PackageId(basePackage.PackageName, basePackage.PackageVersion.ToString(), "windows_x64");

                        DynamicProduct product = new DynamicProduct(
                            basePackage.DisplayName,
                            basePackage.LongDescription,
                            basePackage.DisplayVersion,
                            basePackageId,
                            sources)
                        {
                            ForceVersion = deploymentCreationOptions.ForceStrictVersions
                        };

                        // True only when the toggle is on and the output is Partial or
                        // AbsolutePartial; SelfContained never includes the package manager as
                        // partial.
                        bool shouldIncludePackageManagerAsPartial =
                            RestrictedFeatureToggles.IsIncludePackageManagerAsPartialEnabled
                            && ((outputType == SourceOutputType.Partial) || (outputType == SourceOutputType.AbsolutePartial));

                        var deploymentOptions = Host
                            .GetSharedExportedValue<IPackageDeploymentOptionsFactory>()
                            .Create(Host, shouldIncludePackageManagerAsPartial);

                        using (var deploymentBuilder = new PackageDeployment(basePackage.DisplayName, basePackage.ShortDescription, product, packageManager, deploymentOptions))
                        {
                            // The handler is detached in finally, so the builder drops it whether
                            // export succeeds, fails or is cancelled.
                            deploymentBuilder.ProxyAuthenticationRequired += OnAuthenticationRequired;

                            try
                            {
                                await deploymentBuilder.Export(
                                    LongPath.EnsureLongPathCompatible(exportSuiteDirectory),
                                    cancellationToken: cancellationToken).ConfigureAwait(false);
                            }
                            finally
                            {
                                deploymentBuilder.ProxyAuthenticationRequired -= OnAuthenticationRequired;
                            }
                        }
                    }
                    catch (NIPkgException nipkgException)
                    {
                        // Only NIPkgException and AggregateException are wrapped together with the
                        // session's package manager; other exceptions, including cancellation and
                        // the output type check, propagate unchanged.
                        throw new PackageManagerExecutionException("Deployment builder export resulted in an error. See InnerException for details.", nipkgException, packageManager);
                    }
                    catch (AggregateException aggregateException)
                    {
                        throw new PackageManagerExecutionException("Deployment builder export resulted in an error. See InnerException for details.", aggregateException, packageManager);
                    }
                });
        }

        public async Task<IEnumerable<FeedConfiguration>> LocateSourceFeedsAsync(Package package, CancellationToken cancellationToken)
        {
            // The first strategy that returns any feed ends the search, so the result comes from
            // exactly one strategy or is empty.
            var foundSourceFeeds = new List<FeedConfiguration>();
            var packageId = new PackageId(package.PackageName, package.PackageVersion.ToString(), package.Architecture);
            await RunBackgroundOperationAsync(
                async packageManager =>
                {
                    // Locator information is fetched once per call and shared by every strategy.
                    StoreApiWrapper storeHandler = Host.GetSharedExportedValue<StoreApiWrapper>();
                    // A RequestFailedException, whether raised while fetching locator information
                    // or by a strategy, ends the whole search and returns the list as it stands,
                    // which is then empty because feeds are added only right before the loop
                    // breaks.
                    try
                    {
                        IFeedLocatorInformation locatorInformation = await storeHandler.GetFeedLocatorInformationAsync(packageManager).ConfigureAwait(false);
                        foreach (var mediaSearchStrategy in _packageLocatorStrategies)
                        {
                            try
                            {
                                // Cancellation is checked before each strategy; the
                                // OperationCanceledException is caught by neither handler and
                                // fails the returned task.
                                cancellationToken.ThrowIfCancellationRequested();
                                var feedDefinitions = await mediaSearchStrategy.GetFeeds(packageId, locatorInformation).ConfigureAwait(false);
                                if (feedDefinitions.Any())
                                {
                                    foundSourceFeeds.AddRange(
                                        feedDefinitions.Select(feed => new FeedConfiguration(feed.Name, feed.Path)));
                                    break; // We prioritize available packages from each strategy, so we exit out as soon as possible
                                }
                            }
                            catch (NIPkgException)
                            {
                                // One of the locator strategies may fail to find the package in the specified feed.
                                // We should just move on to the next strategy and see if it will work instead of failing all together.
                                continue;
                            }
                        }
                    }
                    catch (RequestFailedException)
                    {
                        // Just don't do local location.
                    }
                }).ConfigureAwait(false);

            return foundSourceFeeds;
        }

        /// <summary>
        /// Raised by the deployment builder when a feed needs proxy credentials. With dialogs
        /// suppressed it throws at once, outside the try, so that exception is not rewrapped.
        /// Otherwise it prompts with the process main window as owner and marks the event handled
        /// only when the credentials worked.
        /// </summary>
        private static void OnAuthenticationRequired(object sender, ProxyAuthenticationRequiredEventArgs eventArgs)
        {
            if (AutomationState.SuppressDialogs)
            {
                throw new PackageManagerExecutionException(
                    "One of the registered feeds needed by this package installer required proxy authentication, but dialogs are suppressed.");
            }

            try
            {
                System.Diagnostics.Process.GetCurrentProcess().Refresh();
                IntPtr mainWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;

                bool credentialsWorked = ProxyCredentialsHelper.PromptForCredentials(
                    eventArgs.ProxyUrl,
                    LocalizedStrings.ProxyCredentialsDialog_CaptionTitle,
                    System.Globalization.CultureInfo.CurrentCulture,
                    mainWindowHandle);

                eventArgs.Handled = credentialsWorked;
            }
            catch (Exception exception) when (exception.ShouldExceptionBeCaught())
            {
                // Only exceptions accepted by ShouldExceptionBeCaught are wrapped; any other
                // exception leaves the handler as it is.
                throw new PackageManagerExecutionException("Unexpected error during proxy authentication to server.", exception);
            }
        }

        /// <summary>
        /// Runs a request on a session the caller already has. It neither schedules background work
        /// nor enters the critical section, and it cannot be cancelled.
        /// </summary>
        internal Task SetConfigurationAsync(PackageManager packageManager, string key, string value)
        {
            return WaitForPackageManagerRequestAsync(
                packageManager,
                pm => pm.SetConfiguration(key, value),
                CancellationToken.None);
        }

        /// <summary>
        /// Starts one request on the session and awaits its RequestCompleted event through the
        /// instance's completion source. Success returns normally, an error result faults with
        /// PackageManagerExecutionException, and a fired token becomes OperationCanceledException.
        /// Callers need to hold the critical section, because the completion source is a single
        /// instance field.
        /// </summary>
        internal async Task WaitForPackageManagerRequestAsync(
            PackageManager packageManager,
            Func<PackageManager, ClientLibraryRequest> requestDelegate,
            CancellationToken cancellationToken,
            [System.Runtime.CompilerServices.CallerMemberName]string callerMemberName = "")
        {
            // Passed as the completion source's async state, so the pending task carries the name
            // of the caller that started it.
            var wrapperCallIdentifier = $"  {nameof(PackageManagerCoreApiWrapper)}.{nameof(WaitForPackageManagerRequestAsync)}({callerMemberName})"; // indented for easier reading

            ClientLibraryRequest activeRequest = null;

            // Replaces the field for this call; the completion handler reads the field when the
            // event fires, not when the handler is created.
            _activeRequestTaskCompletionSource = new TaskCompletionSource<NIPkgResult>(wrapperCallIdentifier);

            EventHandler<NIPkgRequestCompletedEventArgs> requestCompleted = (sender, args) =>
            {
                PackageManagerEventSource.Log.CoreApiRequestCompleted(callerMemberName, args);

                // activeRequest is still null if the request completes before requestDelegate
                // returns, so any completion is accepted then; once it is assigned, completions of
                // other requests on the same session are ignored.
                if (activeRequest == null || activeRequest == args.Request)
                {
                    if (args.Result != NIPkgResult.CancelledError && args.Result != NIPkgResult.Success)
                    {
                        // Falls back to the event's own request for error info when activeRequest
                        // has not been assigned yet.
                        NIPkgException errorInfo = activeRequest?.GetErrorInfo() ?? args.Request.GetErrorInfo();
                        var exception = new PackageManagerExecutionException(
                            "VELLEVIA Core request resulted in an error. See InnerException for details.",
                            errorInfo,
                            packageManager);

                        // RequestCompleted can only be raised once for each nipkg request
                        _activeRequestTaskCompletionSource.TrySetException(exception);
                    }
                    else
                    {
                        // Both Success and CancelledError complete the task normally; cancellation
                        // is sorted out after the await.
                        _activeRequestTaskCompletionSource.TrySetResult(args.Result);
                    }
                }
            };

            EventHandler<NIPkgProgressEventArgs> requestMadeProgress = (sender, args) =>
            {
                PackageManagerEventSource.Log.CoreApiRequestMadeProgress(callerMemberName, args);
            };

            try
            {
                // Handlers are attached before the request is created, so a completion raised
                // during requestDelegate is not missed.
                packageManager.RequestCompleted += requestCompleted;
                packageManager.RequestMadeProgress += requestMadeProgress;

                activeRequest = requestDelegate(packageManager);

                // Starts at UnknownError so the finish log has a value if the await throws.
                var result = NIPkgResult.UnknownError;
                // If the token is already cancelled, Register runs Cancel at once; disposing the
                // registration after the await keeps a later cancellation from reaching the
                // finished request.
                using (cancellationToken.Register(() => activeRequest.Cancel()))
                {
                    try
                    {
                        PackageManagerEventSource.Log.CoreApiWaitForClientLibraryRequestStarting(callerMemberName, activeRequest);

                        result = await _activeRequestTaskCompletionSource.Task.ConfigureAwait(false);
                    }
                    finally
                    {
                        PackageManagerEventSource.Log.CoreApiWaitForClientLibraryRequestFinished(callerMemberName, activeRequest, result);
                    }
                }

                // There are two cancellation outcomes. If the token fired,
                // ThrowIfCancellationRequested raises OperationCanceledException, even when the
                // request itself returned Success. If the result is CancelledError but the token
                // did not fire, the next line reports an unexpected cancellation.
                if (result == NIPkgResult.CancelledError || cancellationToken.IsCancellationRequested)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    throw new PackageManagerExecutionException("Unexpected cancellation in VELLEVIA Core");
                }
            }
            catch (NIPkgException nipkgException)
            {
                // Wraps an NIPkgException thrown while starting or awaiting the request; the
                // PackageManagerExecutionException set on the completion source and
                // OperationCanceledException pass through unwrapped.
                throw new PackageManagerExecutionException("VELLEVIA Core request resulted in an error. See InnerException for details.", nipkgException, packageManager);
            }
            finally
            {
                // On every path the handlers are detached and the field is cleared, so the session
                // stops calling into a finished wait and the next call starts with a fresh
                // completion source.
                packageManager.RequestCompleted -= requestCompleted;
                packageManager.RequestMadeProgress -= requestMadeProgress;
                _activeRequestTaskCompletionSource = null;
            }
        }

        /// <summary>
        /// Every session operation passes through here: it logs the start, runs the delegate as a
        /// named background activity and logs the finish on any outcome.
        /// </summary>
        private async Task RunBackgroundOperationAsync(Func<PackageManager, Task> packageManagerOperation, [System.Runtime.CompilerServices.CallerMemberName]string callerMemberName = "")
        {
            var activityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();

            try
            {
                var activityName = $"{nameof(PackageManagerCoreApiWrapper)}.{nameof(RunBackgroundOperationAsync)}({callerMemberName})";

                PackageManagerEventSource.Log.CoreApiWrapperRequestStarting(callerMemberName);

                await activityManager.RunBackgroundActivityAsync(
                    activityName,
                    async () =>
                    {
                        PackageManagerEventSource.Log.CoreApiRequestExecuting(callerMemberName);

                        // The semaphore is taken before the session is opened and, by the using
                        // nesting, released only after the session is disposed, so operations
                        // started here never have overlapping sessions.
                        using (await EnterPackageManagerCriticalSectionAsync().ConfigureAwait(false))
                            using (var packageManager = await Host.GetSharedExportedValue<IVelleviaCoreSessionInitializer>().InitializeSessionAsync(this).ConfigureAwait(false))
                            {
                                await packageManagerOperation(packageManager).ConfigureAwait(false);
                            }
                    }).ConfigureAwait(false);
            }
            finally
            {
                PackageManagerEventSource.Log.CoreApiWrapperRequestFinished(callerMemberName);
            }
        }

        public async Task<IDisposable> EnterPackageManagerCriticalSectionAsync()
        {
            // Off the background scheduler it only reports an internal error and then still waits
            // for the semaphore.
            if (!(TaskScheduler.Current is PrioritizedTaskScheduler))
            {
                Log.ReportErrorInternal(4178121557u, "It is not valid to acquire critical section unless on background scheduler");
            }

            await _semaphore.WaitAsync().ConfigureAwait(false);
            // Disposing the returned handle releases the semaphore, so each acquisition needs
            // exactly one disposal.
            return new DisposeAction(ExitCriticalSection);
        }

        private void ExitCriticalSection()
        {
           // Releasing while the count is already one throws SemaphoreFullException, because the
           // maximum count is one.
           _semaphore.Release();
        }

        /// <summary>
        /// True when an owner is recorded and it matches the current context: the host when
        /// CheckAccess reports being on its thread, otherwise the current task scheduler. Ownership
        /// is therefore tracked per context, not per call chain.
        /// </summary>
        private bool OwnsCriticalSection
        {
            get
            {
                if (_mutexOwner == null)
                {
                    return false;
                }
                if (Host.CheckAccess())
                {
                    return _mutexOwner.Item1 == Host;
                }
                return _mutexOwner.Item1 == TaskScheduler.Current;
            }
            set
            {
                // The owner is recorded the way the getter compares it, with the stack trace of the acquisition.
                _mutexOwner = value
                    ? Tuple.Create(Host.CheckAccess() ? (object)Host : TaskScheduler.Current, new System.Diagnostics.StackTrace())
                    : null;
            }
        }

        /// <summary>
        /// The Conditional attribute drops calls to this method unless NONDISTRIBUTION is defined
        /// where they are compiled; it reports an internal error when a session is created without
        /// recorded ownership.
        /// </summary>
        [System.Diagnostics.Conditional("NONDISTRIBUTION")]
        private void VerifyVelleviaAccess()
        {
            if (!OwnsCriticalSection)
            {
                Log.ReportErrorInternal(3405834757u, FormattableString.Invariant($"Creating VELLEVIA session without owning mutex!"));
            }
        }

        /// <summary>
        /// Reports a reentrant acquisition along with the stack trace recorded when ownership was
        /// set; calls are dropped in the same way as VerifyVelleviaAccess.
        /// </summary>
        [System.Diagnostics.Conditional("NONDISTRIBUTION")]
        private void VerifyNoVelleviaAccess()
        {
            if (OwnsCriticalSection)
            {
                var stackTrace = _mutexOwner.Item2;
                Log.ReportErrorInternal(3846706492u, FormattableString.Invariant($"Trying to perform reentrant mutex acquisition in VELLEVIA session. {Environment.NewLine}Original acquisition StackTrace: {stackTrace}"));
            }
        }

        /// <summary>
        /// Passing true stores the current context and a fresh stack trace as owner; passing false
        /// clears the recorded owner.
        /// </summary>
        [System.Diagnostics.Conditional("NONDISTRIBUTION")]
        private void UpdateVelleviaAccess(bool hasAccess)
        {
            OwnsCriticalSection = hasAccess;
        }
    }
}
