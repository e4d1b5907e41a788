using System.Globalization;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Strategy for an unsupported output type: it builds nothing and fails the build's verification with the
    /// unsupported-output-type error (the newer form, over <see cref="DistributionOutputStrategy"/>, of the package
    /// builder's strategy of the same name).
    /// </summary>
    internal class UnsupportedDistributionOutputStrategy : DistributionOutputStrategy
    {
        private string _cachedDistributionOutputTypeDisplayName;
        private string _unsupportedDistributionOutputType;

        private UnsupportedDistributionOutputStrategy()
        {
        }

        /// <summary>
        /// Use this static method to create an output strategy to use instead of trying to do construct some unknown distribution.
        /// </summary>
        public static UnsupportedDistributionOutputStrategy CreateOutputStrategy(string cachedDisplayName, string outputTypeIdentifier)
        {
            return new UnsupportedDistributionOutputStrategy()
            {
                _cachedDistributionOutputTypeDisplayName = cachedDisplayName,
                _unsupportedDistributionOutputType = outputTypeIdentifier,
            };
        }

        /// <inheritdoc />
        public override string GetBasePayloadDirectory(DistributionBuildState state, IDistributionMemberContent distributionMember)
        {
            // No payload directory exists for an unknown output type.
            return null;
        }

        /// <inheritdoc />
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            distributionBuilder.ErrorsProvider.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_UnsupportedOutputTypeFormat, _cachedDistributionOutputTypeDisplayName, _unsupportedDistributionOutputType));
        }
    }
}
