/*
 * Stands in for a distribution output type that cannot be built. It constructs no output and gives
 * no payload directory, and when the build is verified it records an error built from the output
 * type's cached display name and identifier. The constructor is private, so instances come only
 * from the static factory, which sets both fields together.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using System.Globalization;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Strategy for an unsupported output type.
    /// </summary>
    internal class UnsupportedDistributionOutputStrategy : DistributionOutputStrategyBase
    {
        /// <summary>
        /// This field and the next are used only to format the verification error message.
        /// </summary>
        private string _cachedDistributionOutputTypeDisplayName;
        private string _unsupportedDistributionOutputType;

        /// <summary>
        /// Default constructor
        /// </summary>
        private UnsupportedDistributionOutputStrategy()
        {
        }

        /// <summary>
        /// Use this static method to create an output strategy to use instead of trying to do construct some unknown distribution.
        /// </summary>
        public static UnsupportedDistributionOutputStrategy CreateOutputStrategy(string cachedDisplayName, string outputTypeIdentifier)
        {
            // An object initializer can assign these private fields because it runs inside the
            // class itself.
            return new UnsupportedDistributionOutputStrategy()
            {
                _cachedDistributionOutputTypeDisplayName = cachedDisplayName,
                _unsupportedDistributionOutputType = outputTypeIdentifier,
            };
        }

        /// <inheritdoc />
        public override async Task<string?> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder)
        {
            // Null is returned without any awaited work, so no output is produced.
            return null;
        }

        /// <inheritdoc />
        public override string? GetBasePayloadDirectory(DistributionBuilder distributionBuilder, IDistributionMemberContent distributionMember)
        {
            // The same null result is given for every member.
            return null;
        }

        /// <inheritdoc />
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // The display name is passed as the first format argument and the identifier as the
            // second.
            distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_UnsupportedOutputTypeFormat, _cachedDistributionOutputTypeDisplayName, _unsupportedDistributionOutputType));
        }
    }
}
