/*
 * Pairs package-reference wrappers from the source and target by qualified name, and builds the
 * wrapper hierarchy for a project's referenced packages. Match creates a fresh MatchInfoManager
 * over the two wrapper dictionaries, runs one qualified-name step against it, and returns that
 * manager's result. SetProjectPackageReferencesWrappers fills the wrappers that such a comparison
 * would read.
 */
using System.Collections.Generic;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    public class PackageReferencesCompareEngine : CompareEngineBase
    {
        public PackageReferencesCompareEngine(IDictionary<Content, ContentWrapper> source, IDictionary<Content, ContentWrapper> target) : base(source, target)
        {
        }

        /// <summary>
        /// Every wrapper is reported as a leaf, whatever content it holds.
        /// </summary>
        protected override System.Func<ContentWrapper, bool> IsLeaf => (contentWrapper) => true;

        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            // A new manager per call keeps scores and matches from earlier calls out of this
            // result.
            var informationManager = new MatchInfoManager(ContentWrappersSource, ContentWrappersTarget);

            MatchEnvoysByQualifiedNameStep packageMatchStep = new MatchEnvoysByQualifiedNameStep(ContentWrappersSource, ContentWrappersTarget, informationManager);

            packageMatchStep.DoMatchStep(true);

            return informationManager.MatchResult;
        }

        internal static void SetProjectPackageReferencesWrappers(
            Project project,
            WrapperHierarchyBuilder builder,
            ProjectFullContentInformation projectContentInformation)
        {
            var packageReferences = project.GetReferencedPackageEnvoys();

            // The filter accepts every referenced package envoy, so none is left out of the
            // hierarchy.
            projectContentInformation.PackageReferencesWrappers =
                builder.Build(packageReferences, (element) => true);
        }

    }
}
