using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.Licensing;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Licensing
{
    /// <summary>
    /// LicenseDefinition Semantic Analysis Transform class
    /// </summary>
    internal class LicenseDefinitionSemanticAnalysisTransform : IDfirTransform
    {
        /// <summary>
        /// License Checks Failed Dfir message.
        /// </summary>
        internal static readonly DfirMessage LicenseChecksFailedDfirMessage =
            new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, CompilerServiceErrorMessages.LicenseRequirementsUnmet);
        /// <summary>
        /// This may be null; in that case every named license counts as not activated.
        /// </summary>
        private IApplicationFeatureSet _applicationFeatureSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseDefinitionSemanticAnalysisTransform"/> class..
        /// </summary>
        /// <param name="featureSet">Feature set.</param>
        internal LicenseDefinitionSemanticAnalysisTransform(IApplicationFeatureSet featureSet)
        {
            _applicationFeatureSet = featureSet;
        }

        void IDfirTransform.Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Clean up semantic errors.
            dfirRoot.MarkErrorCategoryChanged(BuiltInMessageCategory.Semantic);

            // Get the license feature info and validate it.
            FeatureInfo featureInfo = dfirRoot.GetLicensingFeatureInfo();
            // A missing record or a blank license name means no license is required, so no error
            // is reported.
            if (featureInfo != null && !string.IsNullOrEmpty(featureInfo.LicenseName))
            {
                bool featureActivated = false;
                if (_applicationFeatureSet != null)
                {
                    featureActivated = _applicationFeatureSet.IsFeatureActivated(featureInfo);
                }

                // An inactive feature, or having no feature set to ask, both report the same
                // semantic error.
                if (!featureActivated)
                {
                    dfirRoot.SetDfirMessage(LicenseChecksFailedDfirMessage);
                }
            }
        }
    }
}
