/*
 * Member-check step that adds a build error for each of the distribution's company, product and
 * name that cannot serve as a file-name part. All three values are checked in one run, so several
 * errors can be added together. An empty company or product gets its own message and skips the
 * character check.
 */
using System.Globalization;
using System.Threading.Tasks;

using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    internal class ValidateAddonPathDistributionBuildStep : DistributionBuildStep
    {
        public ValidateAddonPathDistributionBuildStep()
            : base(DistributionBuildPhases.MemberCheck)
        {
        }

        protected override Task ExecuteCoreAsync(DistributionBuildState state)
        {
            DistributionDefinition distributionDefinition = state.GetDistributionBuilder().DistributionDefinition;

            ValidateCompany(distributionDefinition.Company, state);
            ValidateProduct(distributionDefinition.Product, state);
            ValidateDistributionName(distributionDefinition.DistributionName, state);

            return Task.CompletedTask;
        }

        private void ValidateCompany(string company, DistributionBuildState state)
        {
            if (string.IsNullOrEmpty(company))
            {
                state.GetBuildErrorsProvider().AddError(LocalizedStrings.DistributionDocument_BuildError_EmptyCompany);
                return;
            }

            if (HasInvalidFileCharacters(company))
            {
                state.GetBuildErrorsProvider().AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidPathCharactersInCompany));
            }
        }

        private void ValidateProduct(string product, DistributionBuildState state)
        {
            if (string.IsNullOrEmpty(product))
            {
                state.GetBuildErrorsProvider().AddError(LocalizedStrings.DistributionDocument_BuildError_EmptyProduct);
                return;
            }

            if (HasInvalidFileCharacters(product))
            {
                state.GetBuildErrorsProvider().AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidPathCharactersInProduct));
            }
        }

        private void ValidateDistributionName(string distributionName, DistributionBuildState state)
        {
            // An empty name passes, because the only tests are for invalid characters and a
            // trailing period.
            if (HasInvalidFileCharacters(distributionName))
            {
                state.GetBuildErrorsProvider().AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidPathCharactersInDistributionName));
            }
        }

        /// <summary>
        /// A value fails when it contains any character that is invalid in a file name or ends with
        /// a period. Example: "Acme." fails and "Acme" passes.
        /// </summary>
        private static bool HasInvalidFileCharacters(string s) => s.IndexOfAny(LongPath.GetInvalidFileNameChars()) >= 0 || s.EndsWith(".");
    }
}
