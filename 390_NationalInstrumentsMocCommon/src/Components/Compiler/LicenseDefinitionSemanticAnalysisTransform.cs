/*
 * Semantic transform that warns when a license definition's feature is not activated. It reads the
 * FeatureInfo stored on the DfirRoot. If the license name is non-empty and the feature set does
 * not report the feature as activated, it sets one shared warning message, which
 * LicensingHelpers.HasInvalidLicenseError later looks for with Contains.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Licensing;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    internal class LicenseDefinitionSemanticAnalysisTransform : IDfirTransform
    {
        /// <summary>
        /// A single static instance, so the warning set here is the very object that
        /// HasInvalidLicenseError searches the root's messages for.
        /// </summary>
        internal static readonly DfirMessage LicenseChecksFailedDfirMessage = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Warning, BuiltInMessageCategory.Semantic, CompilerServiceErrorMessages.LicenseRequirementsUnmet);

        private readonly IApplicationFeatureSet _applicationFeatureSet;

        internal LicenseDefinitionSemanticAnalysisTransform(IApplicationFeatureSet featureSet)
        {
            _applicationFeatureSet = featureSet;
        }

        /// <inheritdoc/>
        void IDfirTransform.Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The semantic category is marked as changed on every run, even when no message is
            // set.
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, BuiltInMessageCategory.Semantic);

            var featureInfo = LicensingHelpers.GetLicensingFeatureInfo(dfirRoot);

            // A root without stored feature info gets no license check and no warning.
            if (featureInfo != null)
            {
                string licenseName = featureInfo.LicenseName;
                var isFeatureActive = false;

                // Check Activation for License
                if (!string.IsNullOrEmpty(licenseName) && _applicationFeatureSet != null)
                {
                    isFeatureActive = _applicationFeatureSet.IsFeatureActivated(featureInfo);
                }

                // Trigger GeneralErrorLinkableMessages
                if (!isFeatureActive && !string.IsNullOrEmpty(licenseName))
                {
                    dfirRoot.SetDfirMessage(LicenseChecksFailedDfirMessage);
                }
            }
        }
    }
}
