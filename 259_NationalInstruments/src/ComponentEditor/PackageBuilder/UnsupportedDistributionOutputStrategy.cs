/*
 * Handles a distribution whose output type is not supported. Validation adds an error naming the
 * cached display name and the type identifier, while construction returns no output and no payload
 * directory. Instances come only from CreateOutputStrategy, because the constructor is private.
 */
using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    internal class UnsupportedDistributionOutputStrategy : DistributionOutputStrategyBase
    {
        private UnsupportedDistributionOutputStrategy()
        {
        }
        
        public static UnsupportedDistributionOutputStrategy CreateOutputStrategy(string cachedDisplayName, string outputTypeIdentifier)
        {
            return new UnsupportedDistributionOutputStrategy
            {
                _cachedDistributionOutputTypeDisplayName = cachedDisplayName,
                _unsupportedDistributionOutputType = outputTypeIdentifier,
            };
        }
        /// <summary>
        /// Returns null without awaiting anything; async only wraps the null in a completed task.
        /// </summary>
        public override async Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder)
        {
            return null;
        }

        public override string GetBasePayloadDirectory(DistributionBuilder distributionBuilder, IDistributionMemberContent distributionMember)
        {
            return null;
        }

        /// <summary>
        /// Only records the error rather than throwing it.
        /// </summary>
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_UnsupportedOutputTypeFormat, _cachedDistributionOutputTypeDisplayName, _unsupportedDistributionOutputType));
        }

        /// <summary>
        /// Both fields are set once in CreateOutputStrategy and read only by OnVerifyBuildIsValid.
        /// </summary>
        private string _cachedDistributionOutputTypeDisplayName;
        private string _unsupportedDistributionOutputType;
    }
}
