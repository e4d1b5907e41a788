/*
 * Keeps the error and warning status messages of every distribution member up to date. The factory
 * gives each bound distribution definition envoy a service that subscribes to its transaction
 * manager when the model loads, runs one check at once, and reruns it after each successful
 * top-level transaction that it did not start itself. The check runs inside its own top-level
 * transaction, writes each member's messages, and tags that transaction so the handler ignores it.
 * When a needed component cache is not yet initialized, a UI activity initializes the caches and
 * then enlists a property change, which gives the handler a new transaction to react to.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    [ExportEnvoyServiceFactory]
    [BindsToModelDefinitionType("DistributionDefinition")]
    [BindOnLoaded]
    internal class DistributionEagerErrorAndWarningServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call builds a new service, so every bound envoy has its own retry state.
            return new DistributionEagerErrorAndWarningService();
        }

        private class DistributionEagerErrorAndWarningService : EnvoyService
        {
            // Sadly DataDependencyManager is unable to properly handle transition of conditions from unenabled to enabled. This means that updates have to be tracked manually.
            // Unfortunately our model also doesn't respond to changes in File System, so modifying disk isn't trackable.
            // Because of these shortcomings, we instead track when a successful transaction (no relevant status message changes) occurs in the model, and run the eager error check then.

            private Task _initializationTask;

            /// <summary>
            /// The handler is subscribed before the first check so that later transactions can
            /// trigger rechecks, and the initial call fills the messages for the freshly loaded
            /// model.
            /// </summary>
            protected override void OnModelLoaded(Envoy associatedEnvoy)
            {
                base.OnModelLoaded(associatedEnvoy);
                associatedEnvoy.ReferenceDefinition.TransactionManager.TransactionStateChanged += TransactionStateChangedHandler;
                UpdateMemberStatus();
            }

            /// <summary>
            /// Removes the handler added in OnModelLoaded so a closing model no longer drives
            /// status updates.
            /// </summary>
            protected override void OnModelClosing(Envoy associatedEnvoy)
            {
                associatedEnvoy.ReferenceDefinition.TransactionManager.TransactionStateChanged -= TransactionStateChangedHandler;
                base.OnModelClosing(associatedEnvoy);
            }

            /// <inheritdoc />
            protected override void OnDetaching(Envoy associatedEnvoy)
            {
                // The null checks let detaching go ahead when the reference definition or its
                // transaction manager is no longer available.
                if(associatedEnvoy.ReferenceDefinition?.TransactionManager != null)
                {
                    associatedEnvoy.ReferenceDefinition.TransactionManager.TransactionStateChanged -= TransactionStateChangedHandler;
                }
                base.OnDetaching(associatedEnvoy);
            }

            private void TransactionStateChangedHandler(object sender, TransactionEventArgs e)
            {
                if (IsCompleteNonErrorUpdateTransaction(e))
                {
                    UpdateMemberStatus();
                }
            }

            /// <summary>
            /// A transaction qualifies only if it is top-level, has a real reason that the
            /// transaction manager counts as successful, and lacks EagerErrorTransactionTag; the
            /// tag test stops the status writes made by UpdateMemberStatus from starting the check
            /// again.
            /// </summary>
            private static bool IsCompleteNonErrorUpdateTransaction(TransactionEventArgs e)
            {
                return e.Scope == TransactionScope.Transaction &&
                       e.Reason != TransactionChangeReason.None &&
                       TransactionManager.IsSuccessfulReason(e.Reason) &&
                       !e.TransactionInfo.HasTag(typeof(EagerErrorTransactionTag));
            }

            /// <summary>
            /// Does nothing when the envoy is not rooted or has no distribution definition;
            /// otherwise every member is checked inside one BulkVisual top-level transaction.
            /// </summary>
            private void UpdateMemberStatus()
            {
                if (!AssociatedEnvoy.Rooted)
                {
                    return;
                }

                var distributionDefinition = AssociatedEnvoy.GetAssociatedDistributionDefinition();
                if (distributionDefinition == null)
                {
                    return;
                }

                distributionDefinition.TransactionManager.TransactTopLevel("UpdateMemberStatus", TransactionPurpose.BulkVisual, () =>
                {
                    // Caches still initializing are gathered across all members so that one retry
                    // covers them all.
                    List<ComponentDefinitionCacheService> uninitializedComponentCaches = new List<ComponentDefinitionCacheService>();

                    foreach (var member in distributionDefinition.MemberItems.OfType<DistributionMemberDependencySource>())
                    {
                        // Fresh lists for each member mean old messages are replaced, and a member
                        // with no findings gets empty strings, which clears its status; two errors
                        // "A" and "B" become "A", a newline, then "B".
                        List<string> errors = new List<string>();
                        List<string> warnings = new List<string>();

                        CheckForUnresolvedEnvoy(member, errors);
                        CheckForIncompatibleAddonConfiguration(member, errors, warnings, uninitializedComponentCaches);

                        member.ErrorStatusMessage = string.Join(System.Environment.NewLine, errors);
                        member.WarningStatusMessage = string.Join(System.Environment.NewLine, warnings);
                    }

                    // Members whose cache was uninitialized got no add-on finding this pass; the
                    // retry gives them another check once the caches are ready.
                    if (uninitializedComponentCaches.Any())
                    {
                        InitializeServicesAndRetry(uninitializedComponentCaches);
                    }

                    // Tagging the active composite transaction is what lets
                    // IsCompleteNonErrorUpdateTransaction skip the transaction this method just
                    // made.
                    distributionDefinition.TransactionManager.ActiveCompositeTransaction.AddTag(new EagerErrorTransactionTag());
                });
            }

            /// <summary>
            /// A member whose qualified target could not be resolved gets the member's own
            /// unresolved error text.
            /// </summary>
            private static void CheckForUnresolvedEnvoy(DistributionMemberDependencySource member, List<string> errors)
            {
                if (member.SelectedQualifiedTarget == null)
                {
                    errors.Add(member.GetUnableToResolveErrorMessage());
                }
            }

            /// <summary>
            /// Checks run only with the relative-file-package toggle on and when the owning
            /// distribution is not a relative file package. An add-on member outside AddonsAllUsers
            /// is an error; a resolved source member inside AddonsAllUsers warns if its default
            /// subtype is a library; a resolved add-on member, which by then must be in
            /// AddonsAllUsers, is an error unless its default subtype is a library.
            /// </summary>
            private void CheckForIncompatibleAddonConfiguration(DistributionMemberDependencySource member, List<string> errors, List<string> warnings, List<ComponentDefinitionCacheService> uninitializedComponentCaches)
            {
                if (PackageManagementFeatureToggles.IsRelativeFilePackageEnabled && !IsRelativeFilePackage(member.GetOwningDistribution()))
                {
                    if (member.MemberContentTypeId == AddonComponentDistributionMemberContentType.Identifier && member.RootLocation != VelleviaRootLocation.AddonsAllUsers)
                    {
                        errors.Add(LocalizedStrings.DistributionDocument_ErrorAddonInstallDestinationNotAddons_FilesTable);
                    }
                    else if (member.MemberContentTypeId == SourceComponentDistributionMemberContentType.Identifier && member.RootLocation == VelleviaRootLocation.AddonsAllUsers && member.SelectedQualifiedTarget != null)
                    {
                        var cacheService = ComponentDefinitionCacheServiceFactory.GetCacheService(member.SelectedQualifiedTarget);
                        // An uninitialized cache defers the decision; with no cache at all the
                        // subtype test yields false, so no warning is added.
                        if (cacheService != null && !cacheService.Initialized)
                        {
                            uninitializedComponentCaches.Add(cacheService);
                        }
                        else if (cacheService?.GetDefaultComponentSubtype() is LibraryComponentSubtype)
                        {
                            warnings.Add(LocalizedStrings.DistributionDocument_WarningNonAddonLibraryInstalledToAddonLocation);
                        }
                    }
                    else if (member.MemberContentTypeId == AddonComponentDistributionMemberContentType.Identifier && member.SelectedQualifiedTarget != null)
                    {
                        var cacheService = ComponentDefinitionCacheServiceFactory.GetCacheService(member.SelectedQualifiedTarget);
                        // With no cache at all the negated subtype test yields true, so the add-on
                        // member gets the error.
                        if (cacheService != null && !cacheService.Initialized)
                        {
                            uninitializedComponentCaches.Add(cacheService);
                        }
                        else if (!(cacheService?.GetDefaultComponentSubtype() is LibraryComponentSubtype))
                        {
                            // The message names the last segment of the member's target.
                            string errorMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_CannotBuildMemberIntoAddonError, member.Target.Last);
                            errors.Add(errorMessage);
                        }
                    }
                }
            }

            /// <summary>
            /// While a retry is pending, later calls do nothing. The caller passes only a non-empty
            /// list, so First always finds a cache whose host supplies the activity manager.
            /// </summary>
            private void InitializeServicesAndRetry(IEnumerable<ComponentDefinitionCacheService> cacheServices)
            {
                if (_initializationTask == null)
                {
                    _initializationTask = cacheServices.First().Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync("Retry error and warning check", async () =>
                    {
                        // All caches try to initialize at the same time, and the recheck waits for
                        // every one of them.
                        await Task.WhenAll(cacheServices.Select(c => c.TryInitializeAsync()));
                        var definition = AssociatedEnvoy?.ReferenceDefinition;

                        // We need a TransactTopLevel because DataDependencyManager can't handle GetLatest completing normally
                        if (definition?.Rooted == true)
                        {
                            definition?.TransactionManager.TransactTopLevel("UpdateMemberStatus", TransactionPurpose.BulkVisual, () =>
                            {
                                // DataDependencyManager can't track enabled changes, so this will manually notify the DataDependencyManger that something happened
                                if (definition.Rooted)
                                {
                                    // This property change happens in a transaction without
                                    // EagerErrorTransactionTag, which the handler can take as a
                                    // new trigger to run UpdateMemberStatus again.
                                    definition.TransactionRecruiter.EnlistPropertyChanged(definition, "Retry error and warning check");
                                }
                            });
                        }

                        // Clearing the field lets a later pass schedule another retry.
                        _initializationTask = null;
                    });

                    // The task is not awaited, so the transaction in UpdateMemberStatus finishes
                    // without waiting for initialization.
                    _initializationTask?.IgnoreAwait();
                }
            }

            /// <summary>
            /// True only when the output type allows the relative-file-package attached property
            /// and that property is set.
            /// </summary>
            private static bool IsRelativeFilePackage(DistributionDefinition distributionDefinition)
            {
                return distributionDefinition.DistributionOutput.IsAttachedPropertyAllowed(VelleviaDistributionOutputType.RelativeFilePackagePropertySymbol) &&
                       distributionDefinition.DistributionOutput.GetIsRelativeFilePackage();
            }

            /// <summary>
            /// Used to track the transactions that happens when we change the same property we're listening to with a invoke on idle
            /// </summary>
            private class EagerErrorTransactionTag : ITag
            {
                public string TagName => "EagerErrorTransactionTag";
                /// <summary>
                /// The tag stays out of undo and redo and only marks the check's own transactions.
                /// </summary>
                public bool ParticipatesInUndoRedo => false;
            }
        }
    }
}
