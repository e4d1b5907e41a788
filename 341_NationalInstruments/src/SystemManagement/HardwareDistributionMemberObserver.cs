/*
 * Keeps the error status of a distribution's hardware members in step with its build target. After
 * a model loads, an initial check is posted to the host and run in a dependent-update transaction.
 * Later changes arrive through OnBuildTargetChanged, and a check runs only when the new target
 * differs from the cached one. Each check resolves the target in the project. It then either marks
 * every hardware category with NoBuildTarget, or maps the hardware to the System Designer members
 * and sets their statuses from that map.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemManagement
{
    internal class SystemModelDistributionMemberObserver
        : EnvoyService
    {
        /// <summary>
        /// Holds the last build target that was checked. Closing the model resets it to empty, so
        /// if a reloaded distribution's target is also empty, the initial check compares equal and
        /// sets no statuses.
        /// </summary>
        private QualifiedName _cachedBuildTarget;

        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);
            // Posted to the host rather than run inline, so the status updates happen inside
            // InitializeBuildTarget's own transaction.
            Host.BeginInvoke(InitializeBuildTarget, nameof(OnModelLoaded));
        }

        protected override void OnModelClosed(Envoy associatedEnvoy)
        {
            base.OnModelClosed(associatedEnvoy);
            _cachedBuildTarget = QualifiedName.Empty;
        }

        /// <summary>
        /// Gets the definition being observed as a distribution definition
        /// </summary>
        private DistributionDefinition Distribution => (DistributionDefinition)AssociatedEnvoy?.ReferenceDefinition;

        private void InitializeBuildTarget()
        {
            if (Distribution == null)
            {
                return;
            }
            using (var transaction = Distribution.TransactionManager.BeginTransaction("Initialize hardware dependency error state.", TransactionPurpose.DependentUpdate))
            {
                // Only the new target is compared against the cache, so passing Empty as the old
                // target has no effect.
                OnBuildTargetChanged(QualifiedName.Empty, Distribution.BuildTarget);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Callback called when the build target changes
        /// </summary>
        public void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
            // Repeated notifications for the same target do no work, and the old target argument
            // is never read.
            if (_cachedBuildTarget != newBuildTarget)
            {
                _cachedBuildTarget = newBuildTarget;
                UpdateHardwareDependencyErrors();
            }
        }

        private void UpdateHardwareDependencyErrors()
        {
            if (Distribution == null)
            {
                return;
            }
            IEnumerable<SystemModelDistributionMember> rootMembers = Distribution.GetRootSystemModelDistributionMembers();
            // With no System Designer members there is nothing to validate, so existing statuses
            // are left unchanged.
            if (!rootMembers.Any())
            {
                return;
            }

            Envoy validationTarget = null;
            if (!_cachedBuildTarget.IsEmpty)
            {
                // Only the first envoy resolved for the name is used. A name that resolves to
                // nothing leaves validationTarget null.
                validationTarget = AssociatedEnvoy.Project.LocalResolve(_cachedBuildTarget).FirstOrDefault();
            }

            if (validationTarget == null)
            {
                // This marks members under every hardware category, including the non-project one,
                // not only the System Designer members.
                AddNoBuildTargetErrorToAllMembers();
                return;
            }

            var map = new HardwareToDistributionMemberMap(rootMembers);
            map.MapHardware(validationTarget);

            UpdateMemberErrorsFromMap(map);
        }

        private void AddNoBuildTargetErrorToAllMembers()
        {
            foreach (var category in Distribution.GetHardwareCategories())
            {
                // The category itself ignores status changes through its SetStatus override, so
                // only its descendants end up marked.
                category.UpdateStatusRecursive(HardwareDistributionMemberStatus.NoBuildTarget);
            }
        }

        private static bool UpdateMemberErrorsFromMap(HardwareToDistributionMemberMap map)
        {
            bool hasError = false;
            foreach (SystemModelDistributionMember topLevelMember in map.TopLevelDistributionContent)
            {
                // Using |= keeps the loop going after the first error, so every top-level member
                // still gets updated.
                hasError |= topLevelMember.UpdateStatusRecursive(map);
            }
            return hasError;
        }

        /// <summary>
        /// Updates the status of all the members in the specified hardware-distribution map to indicate
        /// hardware of that type does not exist in the build target specified in the distribution.
        /// Changes are performed via a transaction and an indicator of whether or not any of the processed
        /// distribution members have errors is returned.
        /// </summary>
        internal static bool UpdateMemberErrorsFromMapTransacted(DistributionDefinition distribution, HardwareToDistributionMemberMap map)
        {
            // Wraps the same update in a committed dependent-update transaction for callers that
            // are not already inside one.
            using (var transaction = distribution.TransactionManager.BeginTransaction("Updating hardware dependencies with errors.", TransactionPurpose.DependentUpdate))
            {
                bool result = UpdateMemberErrorsFromMap(map);
                transaction.Commit();
                return result;
            }
        }
    }

    /// <summary>
    /// Observes a distribution and pushes build target changes down into the tree of distribution members.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(SystemModelDistributionMemberObserver))]
    [BindsToModelDefinitionType("DistributionDefinition")]
    [BindOnLoaded]
    [PartMetadata("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.HardwareDistribution")]
    internal class SystemModelDistributionMemberObserverServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService() => new SystemModelDistributionMemberObserver();
    }
}
