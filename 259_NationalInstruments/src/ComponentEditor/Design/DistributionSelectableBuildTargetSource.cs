using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This class is a selectable target source that controls what
    /// targets are available in the target selector.
    /// </summary>
    public class DistributionSelectableBuildTargetSource : SelectableTargetSource
    {
        /// <summary>
        /// Initializes a new instance of the DistributionSelectableBuildTargetSource class.
        /// </summary>
        public DistributionSelectableBuildTargetSource()
        {
        }

        /// <summary>
        /// Returns the available target envoys.
        /// </summary>
        public override IEnumerable<Envoy> GetTargetEnvoys()
        {
            // Only a distribution definition has targets here. Any other referenced definition, or
            // no targeted envoy, yields an empty sequence.
            var distributionDefinition = TargetedEnvoy?.ReferenceDefinition as DistributionDefinition;
            if (distributionDefinition == null)
            {
                yield break;
            }

            // Remote targets are included. A target must support component model definitions and
            // also support distributions (the newer schema has no content type).
            var distributionTargets = TargetedEnvoy.Project.GetTargets(GetTargetsOptions.IncludeRemoteTargets).
                Where(target => CreateItemsInScopeRulesHelper.SupportsModelDefinitionType(target, ComponentDefinition.ModelDefinitionTypeKeyword)).
                Where(target => PackageBuildHelpers.DoesTargetSupportDistributions(target.Envoy));

            foreach (var distributionTarget in distributionTargets)
            {
                // Null entries are skipped, as are targets that are the null target or lie under
                // it.
                if (distributionTarget != null && !distributionTarget.Envoy.IsNullTargetOrUnderNullTarget())
                {
                    // Only the first name-scoping provider is consulted. A target with no provider
                    // counts as visible.
                    var provideNameScopingInfo = distributionTarget.Envoy.QueryService<IProvideNameScopingInfo>().FirstOrDefault();
                    if (provideNameScopingInfo == null || !provideNameScopingInfo.IsTargetScopeHidden)
                    {
                        yield return distributionTarget.Envoy;
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether or not to show the target selector amongst other logic.
        /// </summary>
        /// <param name="numberOfTargets">The number of targets in the group.</param>
        /// <returns>True if the target selector should be shown.</returns>
        public override bool ShouldShowTargetSelector(int numberOfTargets)
        {
            // The selector is shown for any count, including zero or one target.
            return true;
        }
    }
}
