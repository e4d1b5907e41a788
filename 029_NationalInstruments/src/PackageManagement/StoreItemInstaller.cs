using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.PackageManagement;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Performs the install of a package from a store feed using the VELLEVIA GUI.
    /// </summary>
    [Export(typeof(StoreItemInstaller))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class StoreItemInstaller
    {
        private readonly PackageManagerWrapper _packageManager;
        private readonly IPackageManagerUserInterface _userInterfaceLauncher;
        private bool _isInstalling;
        private object _lock = new object();

        [ImportingConstructor]
        internal StoreItemInstaller(
            PackageManagerWrapper packageManager,
            IPackageManagerUserInterface userInterfaceLauncher)
        {
            _packageManager = packageManager;
            _userInterfaceLauncher = userInterfaceLauncher;
        }

        /// <summary>
        /// Runs the VELLEVIA GUI to perform and install of the specified store item.
        /// </summary>
        /// <remarks>
        /// This method registers any feed that has not previously been added to VELLEVIA.
        /// If the install is successful, those feeds remain registered.
        /// If no changes were actually applied by the VELLEVIA GUI, those feeds are
        /// unregistered in order to leave VELLEVIA in the state it was when this method
        /// was called.
        /// </remarks>
        /// <param name="storeItem">Query for the store item that is to be installed.</param>
        /// <param name="cancellationToken">The cancellation token to use when initializing the process.</param>
        /// <returns>A task that represents the asynchronous install operation.</returns>
        public async Task InstallStoreItemAsync(
            StoreQueryResults storeItem,
            CancellationToken cancellationToken)
        {
            // Only one install runs at a time; a second call made while the UI is open throws
            // instead of waiting.
            lock (_lock)
            {
                if (_isInstalling)
                {
                    throw new InvalidOperationException(
                        @"Cannot initiate an installation while the VELLEVIA UI has already been launched in command mode.");
                }

                _isInstalling = true;
            }

            var performedAnyTransaction = false;
            var newlyRegisteredFeedNames = new List<string>();
            Exception exception = null;
            try
            {
                // Need to register each feed on the store item before they appear in the VELLEVIA UI to be installed
                foreach (var feed in storeItem.Feeds)
                {
                    // Only feeds that this call added are recorded, so feeds registered earlier
                    // are never removed during rollback.
                    var wasAdded = await _packageManager.RegisterFeedIfNeededAsync(feed.RepositoryPath, feed.Name)
                        .ConfigureAwait(false);
                    if (wasAdded)
                    {
                        newlyRegisteredFeedNames.Add(feed.Name);
                    }
                }

                // Run the VELLEVIA GUI to install the virtual product
                var guiParams = VelleviaGuiInputParameters.CreateBuilder()
                    .WithDefaults()
                    .WithPackageToInstall(storeItem.VirtualProductPackageName)
                    .Build();

                var velleviaExitEventArgs = await _userInterfaceLauncher.RunApplicationInCommandModeAsync(guiParams, cancellationToken)
                    .ConfigureAwait(false);
                // Stays false if registration, the GUI launch or cancellation throws, and then the
                // rollback runs.
                performedAnyTransaction = velleviaExitEventArgs.PerformedAnyTransaction;
            }
            catch (Exception e)
            {
                // The exception is held back so that feed cleanup and the reset of _isInstalling
                // still run first.
                exception = e;
            }

            if (!performedAnyTransaction)
            {
                // Removes only the feeds this call added, so the package manager's feed list
                // returns to how it was before the call. If unregistering throws, that exception
                // is held back unless an earlier one is already held.
                try
                {
                    foreach (var feedName in newlyRegisteredFeedNames)
                    {
                        await _packageManager.UnregisterFeedAsync(feedName).ConfigureAwait(false);
                    }
                }
                catch (Exception e)
                {
                    if (exception == null)
                    {
                        exception = e;
                    }
                }
            }

            lock (_lock)
            {
                _isInstalling = false;
            }

            if (exception != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace.
                ExceptionDispatchInfo.Capture(exception).Throw();
            }
        }
    }
}
