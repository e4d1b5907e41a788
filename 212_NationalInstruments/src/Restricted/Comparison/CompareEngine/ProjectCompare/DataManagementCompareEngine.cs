using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// Written new (no part holds it): the project compare's engine for the project's data captures, from its callers
// (ProjectCompareEngine builds its wrappers and runs it beside the files and package references engines, and gives its
// result groups to the envoy of each project's null target; the project properties show whether it found changes).
namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    /// <summary>
    /// Compare engine for a project's data captures: the items of the data depots under the project's null target. Data
    /// captures are paired only by qualified name, as package references are.
    /// </summary>
    public class DataManagementCompareEngine : CompareEngineBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataManagementCompareEngine"/> class.
        /// </summary>
        /// <param name="source">The wrappers of the source project's data captures.</param>
        /// <param name="target">The wrappers of the target project's data captures.</param>
        public DataManagementCompareEngine(IDictionary<Content, ContentWrapper> source, IDictionary<Content, ContentWrapper> target)
            : base(source, target)
        {
        }

        /// <summary>
        /// Every wrapper is treated as a leaf: a data capture is compared as one item.
        /// </summary>
        protected override Func<ContentWrapper, bool> IsLeaf => contentWrapper => true;

        /// <inheritdoc />
        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            var informationManager = new MatchInfoManager(ContentWrappersSource, ContentWrappersTarget);
            new MatchEnvoysByQualifiedNameStep(ContentWrappersSource, ContentWrappersTarget, informationManager).DoMatchStep(true);
            return informationManager.MatchResult;
        }

        /// <summary>
        /// Wraps a project's data captures: the envoys in the data depots under its null target (none when the project
        /// has no null target yet).
        /// </summary>
        /// <param name="builder">The wrapper hierarchy builder.</param>
        /// <param name="project">The project.</param>
        /// <returns>The wrappers of the data captures.</returns>
        internal static IDictionary<Content, ContentWrapper> BuildDataManagementContentWrappers(WrapperHierarchyBuilder builder, Project project)
        {
            var nullTargetEnvoy = (project.GetNullTarget() as IQualifiedScopeService)?.Envoy;
            var dataDepotScope = (BindingKeyword)DataDepotConstants.DataDepotScopeIdentifier;
            var dataCaptures = nullTargetEnvoy == null
                ? Enumerable.Empty<Envoy>()
                : nullTargetEnvoy.GetSelfAndDescendantsBreadthFirst()
                    .OfType<Envoy>()
                    .Where(envoy => envoy.ModelDefinitionType == dataDepotScope)
                    .SelectMany(dataDepot => dataDepot.Components.OfType<Envoy>())
                    .ToList();
            return builder.Build(dataCaptures, element => true);
        }
    }
}
