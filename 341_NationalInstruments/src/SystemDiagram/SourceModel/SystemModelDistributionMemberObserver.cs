/*
 * Tracks a distribution's build target and refreshes the hardware dependency status of its members
 * whenever that target changes. A factory binds one observer to each distribution definition when
 * its model loads. Load queues an initial update inside a non-user transaction that uses an empty
 * old target. An update marks every category as NoBuildTarget when the target is missing or cannot
 * be resolved. Otherwise, it maps the root system model members onto the resolved target's
 * hardware and sets statuses from that map. Closing the model clears the cached target so the next
 * load recomputes.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    [NationalInstruments.SourceModel.Envoys.BindsToModelDefinitionType("DistributionDefinition")]
    [NationalInstruments.SourceModel.Envoys.BindOnLoaded]
    [ExportEnvoyServiceFactory(typeof(SystemModelDistributionMemberObserver))]
    internal class SystemModelDistributionMemberObserverServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new SystemModelDistributionMemberObserver();
        }
    }

    internal class SystemModelDistributionMemberObserver : EnvoyService
    {
        /// <summary>
        /// Last target whose statuses were computed; null after close, so any target then counts as
        /// a change.
        /// </summary>
        private QualifiedName _cachedBuildTarget;

        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);
            // Queued through the host instead of run inline, so the update happens after loading
            // has finished.
            Host.BeginInvoke(InitializeBuildTarget, "OnModelLoaded");
		}

        protected override void OnModelClosed(Envoy associatedEnvoy)
        {
            base.OnModelClosed(associatedEnvoy);
            _cachedBuildTarget = null;
        }

        /// <summary>
        /// Null when no envoy is associated or its definition is not loaded.
        /// </summary>
        private DistributionDefinition Distribution => (DistributionDefinition)AssociatedEnvoy?.ReferenceDefinition;

        private void InitializeBuildTarget()
        {
            if (Distribution == null)
            {
                return;
            }

            // Status changes alter the model, so they run in a non-user transaction that is
            // committed and kept off the undo history.
            using (var transaction = Distribution.TransactionManager.BeginTransaction("Initialize hardware dependency error state.", TransactionPurpose.NonUser))
            {
                OnBuildTargetChanged(QualifiedName.Empty, Distribution.BuildTarget);
                transaction.Commit();
            }
        }

        public void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
            // Repeating the same target does nothing; only a real change, or the first call after
            // load or close, recomputes statuses.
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

            var distributionMembers = Distribution.GetRootSystemModelDistributionMembers();
            // Without root system model members, statuses are left untouched, including the
            // NoBuildTarget state.
            if (!distributionMembers.Any())
            {
                return;
            }

            Envoy buildTarget = null;
            if (!_cachedBuildTarget.IsEmpty)
            {
                // Resolution takes the first local match in the project; no match also leads to
                // the NoBuildTarget path.
                buildTarget = AssociatedEnvoy.Project.LocalResolve(_cachedBuildTarget).FirstOrDefault();
            }

            if (buildTarget == null)
            {
                AddNoBuildTargetErrorToAllMembers();
                return;
            }

            // The map is built from the current root members, and then each piece of target
            // hardware is paired with a member.
            var hardwareToDistributionMemberMap = new HardwareToDistributionMemberMap(distributionMembers);
            hardwareToDistributionMemberMap.MapHardware(buildTarget);
            UpdateMemberErrorsFromMap(hardwareToDistributionMemberMap);
        }

        private void AddNoBuildTargetErrorToAllMembers()
        {
            foreach (var group in Distribution.GetHardwareCategories())
            {
                group.UpdateStatusRecursive(SystemManagement.HardwareDistributionMemberStatus.NoBuildTarget);
            }
        }

        private static bool UpdateMemberErrorsFromMap(HardwareToDistributionMemberMap map)
        {
            var changed = false;
            foreach (var member in map.TopLevelDistributionContent)
            {
                // Uses |= so the result is true if any top-level member's status changed, and
                // every member is still visited.
                changed |= member.UpdateStatusRecursive(map);
            }

            return changed;
        }

        /// <summary>
        /// Wraps the update in its own non-user transaction for callers that are not already inside
        /// one, and returns whether anything changed.
        /// </summary>
        internal static bool UpdateMemberErrorsFromMapTransacted(DistributionDefinition distribution, HardwareToDistributionMemberMap map)
        {
            bool changed;
            using (var transaction = distribution.TransactionManager.BeginTransaction("Updating hardware dependencies with errors.", TransactionPurpose.NonUser))
            {
                changed = UpdateMemberErrorsFromMap(map);
                transaction.Commit();
            }

            return changed;
        }
    }
}
