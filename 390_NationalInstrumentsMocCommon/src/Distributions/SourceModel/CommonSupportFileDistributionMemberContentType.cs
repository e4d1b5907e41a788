using NationalInstruments.Composition;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// [CLA-MOC-INTERNAL] Represents a distribution member content that is copied to IXRIDEX specified file paths on machine the package is installed.
    /// </summary>
    public abstract class CommonSupportFileDistributionMemberContentType : EnvoyBackedDistributionMemberContentType
    {
        #region Build Steps
        /// <inheritdoc/>
        protected override IEnumerable<IDistributionBuildStep> GenerateBuildStepsForMember(DistributionMemberDependencySource member)
        {
            // Base steps come first, then the path check runs before the copy, so a bad path is
            // reported before files are copied.
            foreach (var step in base.GenerateBuildStepsForMember(member))
            {
                yield return step;
            }
            yield return new CheckMemberPathDistributionBuildStep(member);
            yield return new CopyMemberFilesDistributionBuildStep(member);
        }
        #endregion Build Steps
    }
}
